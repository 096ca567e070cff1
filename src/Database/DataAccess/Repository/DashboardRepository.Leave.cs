using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        public Task<SingleResponse> GetMaxLeaveFormNo(string TransType, int CompanyId, int FinancialYearId) =>
            throw new NotImplementedException();

        public Task<AutoCompleteList> GetEmployeeAssignLeave(string EmployeeName, int CompanyId) =>
            throw new NotImplementedException();

        public Task<EmployeeLeaveDetail> GetEmployeeLeaveDetail(string LeaveType, string EmployeeName, int UniquId, int CompanyId, string LeaveToDt) =>
            throw new NotImplementedException();

        public Task<LeaveForm> GetPageLoadLeaveFormData(int EmployeeId, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<LeaveTyp> CheckLeaveTypeFileReq(string LeaveType, int CompanyId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> SaveLeaveForm(LeaveForm leaveForm) =>
            throw new NotImplementedException();

        public Task<LeaveFormList> LeaveFormList(int EmployeeId, int flag, string Month, string Year, int CompanyId) =>
            throw new NotImplementedException();

        public Task<ViewLeaveForm> EditLeaveForm(int UniquId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> DeleteLeaveForm(int UniquId) =>
            throw new NotImplementedException();

        public Task<LeaveFormApprovalList> LeaveFormAppovalList(int CompanyId, int Approve) =>
            throw new NotImplementedException();

        public Task<CommanResponse> ChangeApproveLeaveForm(int UniquId, int Approve, string Remark, int UserId, int CompanyId, string ControllerName, string ActionName) =>
            throw new NotImplementedException();

        public Task<CommanResponse> SaveOutdoorAttendanceForm(OutdoorAttendance outdoorAttendance) =>
            throw new NotImplementedException();

        public Task<LeaveFormList> OutdoorAttendanceList(int EmployeeId, int flag, string Month, string Year, int CompanyId) =>
            throw new NotImplementedException();

        public Task<OutdoorAttendance> EditOutdoorAttendanceForm(int UniquId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> DeleteOutdoorAttendanceForm(int UniquId) =>
            throw new NotImplementedException();
    }
}
