using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        public Task<AttendanceDetailReport> AttendanceReport(int Id, string Fromdate, string Todate, int PageNumber) =>
            throw new NotImplementedException();

        public Task<AttendanceDetailReport> NightAttendanceReport(int Id, string Fromdate, string Todate, int PageNumber) =>
            throw new NotImplementedException();

        public Task<AttendanceStatus> AttendanceStatus(int EmployeeId) =>
            throw new NotImplementedException();

        public Task<AttendanceStatus> NightAttendanceStatus(int EmployeeId) =>
            throw new NotImplementedException();

        public Task<YesterdayAttendance> GetYesterdayAttendance(int UserId, int CompanyId) =>
            throw new NotImplementedException();

        public Task<YesterdayAttendance> GetYesterdayNightAttendance(int UserId, int CompanyId) =>
            throw new NotImplementedException();

        public Task<EmployeeAttendanceSummary> EmployeeAttendanceSummary(int EmployeeId, string FromDate, string ToDate, int ComId) =>
            throw new NotImplementedException();

        public Task<GetEmpFileAttachment> GetEmpFileAttachment(int FinancialYearID, int AccountId, int ComId) =>
            throw new NotImplementedException();

        public Task<GetHRPolicyFile> GetHRPolicyFile(int ComId, int AccountId, int UserId, int FinancialYearID) =>
            throw new NotImplementedException();

        public Task<CommanResponse> UpdateViewHrPolicyFile(int ComId, int AccountId) =>
            throw new NotImplementedException();

        public Task<CheckViewHrPolicyFileStatus> CheckViewHrPolicyFileStatus(int ComId, int AccountId) =>
            throw new NotImplementedException();
    }
}
