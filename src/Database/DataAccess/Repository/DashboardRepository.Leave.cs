/*
 * Serves the leave and outdoor-attendance forms through the shared Run helper: loaders, save,
 * edit, delete, approval and list calls, each passing a name and its arguments. The save methods
 * unpack a form object into positional arguments. The list calls map the first returned table into
 * ViewLeaveForm rows, so leave and outdoor entries share one row shape.
 */
using System.Threading.Tasks;
using CalriTor.Database.Helper;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        public Task<SingleResponse> GetMaxLeaveFormNo(string TransType, int CompanyId, int FinancialYearId) =>
            Run<SingleResponse>("GetMaxLeaveFormNo", null, CompanyId, FinancialYearId);

        public Task<AutoCompleteList> GetEmployeeAssignLeave(string EmployeeName, int CompanyId) =>
            Run<AutoCompleteList>("GetEmployeeAssignLeave", (r, ds) => r.AutoCompleteData = ds.Tables[0].ToList<AutoComplete>(), EmployeeName, CompanyId);

        public Task<EmployeeLeaveDetail> GetEmployeeLeaveDetail(string LeaveType, string EmployeeName, int UniquId, int CompanyId, string LeaveToDt) =>
            Run<EmployeeLeaveDetail>("GetEmployeeLeaveDetail", null, LeaveType, EmployeeName, UniquId, CompanyId, LeaveToDt);

        public Task<LeaveForm> GetPageLoadLeaveFormData(int EmployeeId, int CompanyId, int UserId) =>
            Run<LeaveForm>("GetPageLoadLeaveFormData", null, EmployeeId, CompanyId);

        public Task<LeaveTyp> CheckLeaveTypeFileReq(string LeaveType, int CompanyId) =>
            Run<LeaveTyp>("CheckLeaveTypeFileReq", null, LeaveType, CompanyId);

        /// <summary>
        /// Arguments go in the form's property order, from UniquId through FinancialYearId. A new
        /// LeaveForm property has no effect until it is also passed here.
        /// </summary>
        public Task<CommanResponse> SaveLeaveForm(LeaveForm f) =>
            Run<CommanResponse>("SaveLeaveForm", null, f.UniquId, f.FormNo, f.EmployeeId, f.LeaveType, f.FromDate, f.ToDate, f.Days, f.Reason, f.FileName, f.CompanyId, f.FinancialYearId);

        public Task<LeaveFormList> LeaveFormList(int EmployeeId, int flag, string Month, string Year, int CompanyId) =>
            Run<LeaveFormList>("LeaveFormList", (r, ds) => r.LeaveFormData = ds.Tables[0].ToList<ViewLeaveForm>(), EmployeeId, flag, CompanyId);

        /// <summary>
        /// Edit loaders return the stored form keyed by UniquId, the same key the delete calls
        /// take.
        /// </summary>
        public Task<ViewLeaveForm> EditLeaveForm(int UniquId) =>
            Run<ViewLeaveForm>("EditLeaveForm", null, UniquId);

        public Task<CommanResponse> DeleteLeaveForm(int UniquId) =>
            Run<CommanResponse>("DeleteLeaveForm", null, UniquId);

        /// <summary>
        /// Reuses ViewLeaveForm rows but returns them inside a LeaveFormApprovalList.
        /// </summary>
        public Task<LeaveFormApprovalList> LeaveFormAppovalList(int CompanyId, int Approve) =>
            Run<LeaveFormApprovalList>("LeaveFormAppovalList", (r, ds) => r.LeaveFormData = ds.Tables[0].ToList<ViewLeaveForm>(), CompanyId, Approve);

        public Task<CommanResponse> ChangeApproveLeaveForm(int UniquId, int Approve, string Remark, int UserId, int CompanyId, string ControllerName, string ActionName) =>
            Run<CommanResponse>("ChangeApproveLeaveForm", null, UniquId, Approve, Remark, CompanyId);

        /// <summary>
        /// Passes exactly six values, with UniquId first, followed by employee, dates, reason and
        /// company.
        /// </summary>
        public Task<CommanResponse> SaveOutdoorAttendanceForm(OutdoorAttendance o) =>
            Run<CommanResponse>("SaveOutdoorAttendanceForm", null, o.UniquId, o.EmployeeId, o.FromDate, o.ToDate, o.Reason, o.CompanyId);

        /// <summary>
        /// Returns a LeaveFormList like the leave list, so callers read outdoor entries from
        /// LeaveFormData as well.
        /// </summary>
        public Task<LeaveFormList> OutdoorAttendanceList(int EmployeeId, int flag, string Month, string Year, int CompanyId) =>
            Run<LeaveFormList>("OutdoorAttendanceList", (r, ds) => r.LeaveFormData = ds.Tables[0].ToList<ViewLeaveForm>(), EmployeeId, CompanyId);

        public Task<OutdoorAttendance> EditOutdoorAttendanceForm(int UniquId) =>
            Run<OutdoorAttendance>("EditOutdoorAttendanceForm", null, UniquId);

        public Task<CommanResponse> DeleteOutdoorAttendanceForm(int UniquId) =>
            Run<CommanResponse>("DeleteOutdoorAttendanceForm", null, UniquId);
    }
}
