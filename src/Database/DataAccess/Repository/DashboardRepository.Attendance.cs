/*
 * Serves the attendance and HR-policy calls by handing each call's name and arguments to the
 * shared Run helper of DashboardRepository. List calls supply a callback that turns one table of
 * the returned data into typed rows. The others supply none and return Run's task directly. Day
 * and night variants differ only in the name they pass.
 */
using System.Threading.Tasks;
using CalriTor.Database.Helper;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        /// <summary>
        /// The callback reads the second table, Tables[1], into AttendanceList. The first table is
        /// not read here, so the returned data must hold at least two tables.
        /// </summary>
        public Task<AttendanceDetailReport> AttendanceReport(int Id, string Fromdate, string Todate, int PageNumber) =>
            Run<AttendanceDetailReport>("AttendanceReport", (r, ds) => r.AttendanceList = ds.Tables[1].ToList<AttendanceDetail>(), Id, Fromdate, Todate, PageNumber);

        public Task<AttendanceDetailReport> NightAttendanceReport(int Id, string Fromdate, string Todate, int PageNumber) =>
            Run<AttendanceDetailReport>("NightAttendanceReport", (r, ds) => r.AttendanceList = ds.Tables[1].ToList<AttendanceDetail>(), Id, Fromdate, Todate, PageNumber);

        /// <summary>
        /// No mapping callback is given, so the status comes back as whatever Run builds from the
        /// name and EmployeeId alone.
        /// </summary>
        public Task<AttendanceStatus> AttendanceStatus(int EmployeeId) =>
            Run<AttendanceStatus>("AttendanceStatus", null, EmployeeId);

        public Task<AttendanceStatus> NightAttendanceStatus(int EmployeeId) =>
            Run<AttendanceStatus>("NightAttendanceStatus", null, EmployeeId);

        public Task<YesterdayAttendance> GetYesterdayAttendance(int UserId, int CompanyId) =>
            Run<YesterdayAttendance>("GetYesterdayAttendance", null, UserId, CompanyId);

        public Task<YesterdayAttendance> GetYesterdayNightAttendance(int UserId, int CompanyId) =>
            Run<YesterdayAttendance>("GetYesterdayNightAttendance", null, UserId, CompanyId);

        public Task<EmployeeAttendanceSummary> EmployeeAttendanceSummary(int EmployeeId, string FromDate, string ToDate, int ComId) =>
            Run<EmployeeAttendanceSummary>("EmployeeAttendanceSummary", null, EmployeeId, FromDate, ToDate, ComId);

        /// <summary>
        /// Unlike the attendance reports, the file list is read from the first table.
        /// </summary>
        public Task<GetEmpFileAttachment> GetEmpFileAttachment(int FinancialYearID, int AccountId, int ComId) =>
            Run<GetEmpFileAttachment>("GetEmpFileAttachment", (r, ds) => r.FileList = ds.Tables[0].ToList<EmpFile>(), FinancialYearID, AccountId, ComId);

        public Task<GetHRPolicyFile> GetHRPolicyFile(int ComId, int AccountId, int UserId, int FinancialYearID) =>
            Run<GetHRPolicyFile>("GetHRPolicyFile", null, ComId, AccountId, UserId, FinancialYearID);

        public Task<CommanResponse> UpdateViewHrPolicyFile(int ComId, int AccountId) =>
            Run<CommanResponse>("UpdateViewHrPolicyFile", null, ComId, AccountId);

        public Task<CheckViewHrPolicyFileStatus> CheckViewHrPolicyFileStatus(int ComId, int AccountId) =>
            Run<CheckViewHrPolicyFileStatus>("CheckViewHrPolicyFileStatus", null, ComId, AccountId);
    }
}
