/*
 * Declares the asynchronous data operations of a company-scoped business app, grouped as
 * dashboards and approvals, calendar and leads, meetings and uploads, attendance and HR policy,
 * leave forms, stock collections, and service visits. Many calls are scoped by a CompanyId and the
 * acting UserId, so callers supply both from the signed-in context. Paged lists take a PageNumber.
 * Several operations come in pairs where one variant adds filters, a financial year or a night
 * reading. The DashboardRepository partial class in this document has methods with these exact
 * signatures for the calendar, attendance, leave and meeting groups.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using CalriTor.Model;

namespace CalriTor.BussinessLogic.Interfaces.Repository
{
    /// <summary>
    /// Callers reach an instance through IDashboardUnitOfWork.DashboardRepository, which exposes
    /// exactly this interface.
    /// </summary>
    public interface IDashboardRepository
    {
        // Dashboard and approvals
        Task<DashboardV1> DashboardDetail(int CompanyId, int UserId);
        /// <summary>
        /// Returns the same result type as DashboardDetail, but FYearId narrows it to one financial
        /// year.
        /// </summary>
        Task<DashboardV1> OtherDashboardDetail(int CompanyId, int UserId, int FYearId);
        /// <summary>
        /// The list is paged by PageNumber and split by TTypeId. The WithFilter variants below
        /// return the same list type with extra CustomerName and No filters.
        /// </summary>
        Task<DashboardListV1> DashboardList(int UserId, int TTypeId, int CompanyId, int PageNumber);
        Task<DashboardListV1> DashboardListWithFilter(string CustomerName, string No, int UserId, int TTypeId, int CompanyId, int PageNumber);
        /// <summary>
        /// Adds FYearId to the filtered list, in the same way OtherDashboardDetail extends
        /// DashboardDetail.
        /// </summary>
        Task<DashboardListV1> OtherDashboardListWithFilter(string CustomerName, string No, int UserId, int TTypeId, int CompanyId, int PageNumber, int FYearId);
        Task<ViewApprovalV1> ViewAppoval(int UniquId);
        /// <summary>
        /// Takes the same UniquId that ViewAppoval reads, plus the Approve value and a Remark,
        /// scoped by company and user.
        /// </summary>
        Task<CommanResponse> DashboardAppoval(int UniquId, int Approve, string Remark, int CompanyId, int UserId);
        /// <summary>
        /// The three permission queries share one signature and result type and differ only in
        /// which set of rights they read.
        /// </summary>
        Task<DashboardPermissionList> DashboardPermission(int CompanyId, int UserId);
        Task<DashboardPermissionList> TransactionPermission(int CompanyId, int UserId);
        Task<DashboardPermissionList> ReportPermission(int CompanyId, int UserId);
        /// <summary>
        /// getCompanyList is keyed by UserId, while getAllCompanyList takes no key at all.
        /// </summary>
        Task<CompanyList> getCompanyList(int UserId);
        Task<CompanyList> getAllCompanyList();
        Task<FYList> getFYList(int CompanyId);
        Task<ProfileData> GetProfileDetail(int UserId);
        Task<EmployeeList> getEmployeeList(int CompanyId);
        Task<PushNotification> PushNotification(int UserId, string Token);

        // Calendar, tasks, leads and contacts
        Task<DashboardCalenderV1> DashboardCalender(int MonthId, int YearId, int CompanyId, int UserId);
        /// <summary>
        /// Date is a string, and DashboardRepository forwards it unchanged, so its format must
        /// match what the data layer parses.
        /// </summary>
        Task<DashboardCalenderTaskV1> DashboardCalenderTask(string Date, int CompanyId, int UserId);
        /// <summary>
        /// NotificationId and AlertType together identify a task, both when reading its detail and
        /// when DashboardTaskDone marks it.
        /// </summary>
        Task<DashboardTaskDetailV1> DashboardTaskDetail(int NotificationId, int AlertType, int CompanyId);
        Task<CommanResponse> DashboardTaskDone(int NotificationId, int AlertType);
        Task<LeadDashboardV1> LeadDashboard(int CompanyId, int UserId);
        Task<LeadDashboardListV1> LeadDashboardList(int CompanyId, int LeadType);
        Task<CustomerDetailV1> CustomerList(int CompanyId, int CustomerType, bool IsSalePerson, int UserId);
        /// <summary>
        /// In DashboardRepository, File holds base64 content that is written to disk with FileType
        /// as its extension before the call runs, and only the saved path travels on. An empty File
        /// stores nothing.
        /// </summary>
        Task<CommanResponse> AddContact(string Name, string Salesperson, string Source, string Project, string ContactPerson, string Email, string MobileNo, string File, string FileType, string SubjectDescription, int CompanyId, int UserId, bool IsContact);
        /// <summary>
        /// File handling is the same as in AddContact, but there is no Project or IsContact
        /// argument.
        /// </summary>
        Task<CommanResponse> AddNewLead(string Name, string Salesperson, string Source, string ContactPerson, string Email, string MobileNo, string File, string FileType, string SubjectDescription, int CompanyId, int UserId);
        Task<SalesPersonData> SalesPersonList(int CompanyId);
        Task<SourceData> SourceList(int CompanyId);
        Task<ProjectMasterData> ProjectMasterList(int CompanyId);
        /// <summary>
        /// All three contact-lead calls take ContactType and fill the same list type; only the
        /// search call has no PageNumber.
        /// </summary>
        Task<ContactLeadListV1> ContactLeadList(int CompanyId, int ContactType, int PageNumber);
        Task<ContactLeadListV1> SearchContactLeadList(string Search, int CompanyId, int ContactType);
        Task<ContactLeadListV1> ViewContactHistoryList(int UniquId, int CompanyId, int ContactType, int PageNumber);
        Task<GetLeadSubject> GetSubject(string CustomerName);
        Task<CustomerDetailV1> AccountLedgerNameList(string masterName, int CompanyId, int UserId);
        /// <summary>
        /// Takes the same three arguments as AccountLedgerNameList but answers with a
        /// CommanResponse instead of a list.
        /// </summary>
        Task<CommanResponse> ValAccountLedgerName(string masterName, int CompanyId, int UserId);

        // Meetings and uploads
        Task<CommanResponse> SaveStartMeeting(string CustomerName, string Location, string StartDate, string StartTime, string Remark, string ContactPerName, string ContactPerNo, string NewCustomerName, int CompanyId, int UserId, int Id, int CustomerType, int isFromService, List<FileUpload> FileUploadList);
        Task<ViewMeetingListV1> ViewMeetingList(string StartDate, int CompanyId, int UserId, int isFromService);
        Task<MeetingDetail> ViewMeeting(int Id);
        /// <summary>
        /// Cancel and delete take only the meeting Id, with no company or user scope.
        /// </summary>
        Task<CommanResponse> CancelMeeting(int Id);
        Task<CommanResponse> DeleteMeeting(int Id);
        Task<CommanResponse> RescheduledAddMeeting(string RescheduledDate, int MeetingId, int CompanyId, int UserId);
        Task<CommanResponse> UpdateNoteMeetingDetail(int UniquId, string Note, int UserId, int CompanyId);
        /// <summary>
        /// Both report calls unpack FromDate, ToDate, CompanyId and UserId from the
        /// MeetingDetailReport. Only ViewMeetingDetailList maps a meeting list.
        /// </summary>
        Task<MeetingReportData> MeetingReportDetail(MeetingDetailReport meetingDetail);
        Task<MeetingReportData> ViewMeetingDetailList(MeetingDetailReport meetingDetail);
        Task<ViewMeetingDetailReportListV1> ViewMeetingDetailReportList(string FromDate, string ToDate, string SalesPerson, int ViewType, int CompanyId, int UserId);
        /// <summary>
        /// The report variant takes a date range and SalesPerson; this view variant takes one
        /// FromDate and a SalePersonId instead.
        /// </summary>
        Task<ViewMeetingDetailReportListV1> ViewMeetingDetailReportViewList(string FromDate, string SalePersonId, int ViewType, int CompanyId, int UserId);
        /// <summary>
        /// Failures come back in the response Message rather than as a faulted task, and files
        /// saved before the failure stay listed.
        /// </summary>
        Task<TempFileSaveReponse> SaveTemporaryFiles(string CompanyName, List<HttpPostedFile> files);

        // Attendance and HR policy
        Task<AttendanceDetailReport> AttendanceReport(int Id, string Fromdate, string Todate, int PageNumber);
        /// <summary>
        /// Has the same date and paging arguments as AttendanceReport; both fill AttendanceList
        /// from the second result table.
        /// </summary>
        Task<AttendanceDetailReport> NightAttendanceReport(int Id, string Fromdate, string Todate, int PageNumber);
        /// <summary>
        /// Each attendance status and yesterday query has a Night twin with identical parameters.
        /// </summary>
        Task<AttendanceStatus> AttendanceStatus(int EmployeeId);
        Task<AttendanceStatus> NightAttendanceStatus(int EmployeeId);
        Task<YesterdayAttendance> GetYesterdayAttendance(int UserId, int CompanyId);
        Task<YesterdayAttendance> GetYesterdayNightAttendance(int UserId, int CompanyId);
        /// <summary>
        /// FromDate and ToDate are strings passed through unchanged.
        /// </summary>
        Task<EmployeeAttendanceSummary> EmployeeAttendanceSummary(int EmployeeId, string FromDate, string ToDate, int ComId);
        Task<GetEmpFileAttachment> GetEmpFileAttachment(int FinancialYearID, int AccountId, int ComId);
        Task<GetHRPolicyFile> GetHRPolicyFile(int ComId, int AccountId, int UserId, int FinancialYearID);
        /// <summary>
        /// Shares the ComId and AccountId key with CheckViewHrPolicyFileStatus, the call that reads
        /// the same file's status.
        /// </summary>
        Task<CommanResponse> UpdateViewHrPolicyFile(int ComId, int AccountId);
        Task<CheckViewHrPolicyFileStatus> CheckViewHrPolicyFileStatus(int ComId, int AccountId);

        // Leave and outdoor attendance
        Task<SingleResponse> GetMaxLeaveFormNo(string TransType, int CompanyId, int FinancialYearId);
        Task<AutoCompleteList> GetEmployeeAssignLeave(string EmployeeName, int CompanyId);
        Task<EmployeeLeaveDetail> GetEmployeeLeaveDetail(string LeaveType, string EmployeeName, int UniquId, int CompanyId, string LeaveToDt);
        Task<LeaveForm> GetPageLoadLeaveFormData(int EmployeeId, int CompanyId, int UserId);
        Task<LeaveTyp> CheckLeaveTypeFileReq(string LeaveType, int CompanyId);
        /// <summary>
        /// DashboardRepository passes the form's fields as positional arguments, so any new
        /// LeaveForm property must also be added to that call before it reaches the data layer.
        /// </summary>
        Task<CommanResponse> SaveLeaveForm(LeaveForm leaveForm);
        /// <summary>
        /// Returns the same type as OutdoorAttendanceList, so leave and outdoor entries share the
        /// ViewLeaveForm row shape.
        /// </summary>
        Task<LeaveFormList> LeaveFormList(int EmployeeId, int flag, string Month, string Year, int CompanyId);
        Task<ViewLeaveForm> EditLeaveForm(int UniquId);
        Task<CommanResponse> DeleteLeaveForm(int UniquId);
        Task<LeaveFormApprovalList> LeaveFormAppovalList(int CompanyId, int Approve);
        /// <summary>
        /// Takes the same UniquId that EditLeaveForm and DeleteLeaveForm use, plus the Approve
        /// value and a Remark.
        /// </summary>
        Task<CommanResponse> ChangeApproveLeaveForm(int UniquId, int Approve, string Remark, int UserId, int CompanyId, string ControllerName, string ActionName);
        Task<CommanResponse> SaveOutdoorAttendanceForm(OutdoorAttendance outdoorAttendance);
        Task<LeaveFormList> OutdoorAttendanceList(int EmployeeId, int flag, string Month, string Year, int CompanyId);
        Task<OutdoorAttendance> EditOutdoorAttendanceForm(int UniquId);
        Task<CommanResponse> DeleteOutdoorAttendanceForm(int UniquId);

        // Stock, collections and ledger reports
        Task<CommanResponse> SaveCollection(ItemCollection itemCollection);
        Task<CommanResponse> CheckCollection(int ProductId, int InOrOut);
        Task<CollectionList> CollectionList(int CompanyId, int CollectionType, string FromDate, string ToDate);
        Task<CommanResponse> RemoveCollection(int UniquId);
        Task<CommanResponse> SaveStockQRBased(StockQRBased stockQRBased);
        /// <summary>
        /// Checks a single UniqueID against a CollectionType, while SaveStockQRBased takes a whole
        /// StockQRBased batch.
        /// </summary>
        Task<ChkQRUniqueID> ChkQRUniqueID(string UniqueID, int CollectionType, int CompanyId, int UserId);
        Task<CommanResponse> UpdateRackSection(int ProductCollectionId, int RackSectionId, int UserId, int CompanyId);
        /// <summary>
        /// Paged by PageNumber and narrowed by PartCode and Type.
        /// </summary>
        Task<TallySheet> TallySheetList(int CompanyId, string PartCode, int Type, int PageNumber);
        Task<CustomerDetailV1> GetPartCode(int CompanyId, string MasterValue);

        // Service and visits
        Task<ServiceDashboardTab> ServiceDashboardTab(int CompanyId, int UserId);
        Task<ServiceDashboardV1> ServiceDashboardDetail(int TabID, int CompanyId, int UserId, int FinancialYearId);
        /// <summary>
        /// This is the only list here that takes both PageNumber and PageSize, and its UniquId is a
        /// string rather than an int.
        /// </summary>
        Task<ServiceDashboardListV1> ServiceDashboardList(string UniquId, string SearchText, string ServiceType, int UserId, int CompanyId, int FinancialYearId, int PageNumber, int PageSize);
        Task<ServiceDetail> ServiceDetails(int ServiceId, int CompanyId, int UserId);
        Task<AutoCompleteList> getServiceStatusList();
        Task<AutoCompleteList> getPriorityList();
        Task<AutoCompleteList> getTypeList(int CompanyId);
        /// <summary>
        /// The last three pickers filter by masterName within a company; the status and priority
        /// lists take no arguments.
        /// </summary>
        Task<AutoCompleteList> getSubTypeList(string masterName, int CompanyId);
        Task<AutoCompleteList> getServiceCoordinatorList(string masterName, int CompanyId);
        Task<AutoCompleteList> getServicePersonList(string masterName, int CompanyId);
        Task<ViewAssignVisits> ViewAssignVisits(string CalenderDate, int CompanyId, int UserId);
        /// <summary>
        /// The filter variant swaps the single CalenderDate for a TabID, search text and date
        /// range, with the same result type.
        /// </summary>
        Task<ViewAssignVisits> ViewAssignVisitsFilter(int TabID, string SearchText, string FromDate, string ToDate, int CompanyId, int UserId);
        Task<VisitDateList> AssignVisitDateList(int CompanyId, int UserId);
        Task<CommanResponse> StartService(string Location, int ServiceId, int AMCVisitId, int CompanyId, int UserId);
        /// <summary>
        /// Start, done and pending calls all key on ServiceId with AMCVisitId. Only this done
        /// variant carries the payment details isReceiveAmount, Amount and ModeofPayment.
        /// </summary>
        Task<CommanResponse> DoneAndCloseService(string Remark, string Location, bool isReceiveAmount, decimal Amount, string ModeofPayment, List<FileUpload> FileUploadList, int ServiceId, int AMCVisitId, bool QuotRequired, int CompanyId, int UserId);
        Task<CommanResponse> PendingAndCloseService(string Remark, string Location, List<FileUpload> FileUploadList, int ServiceId, int AMCVisitId, bool QuotRequired, int CompanyId, int UserId);
        Task<ViewVisitScheduleReportListV1> ViewVisitScheduleReportList(string FromDate, string ToDate, string SalesPerson, int ViewType, int CompanyId, int UserId);
        Task<ViewVisitScheduleReportListV1> ViewVisitScheduleReportViewList(string FromDate, string SalePersonId, int ViewType, int CompanyId, int UserId);
        Task<ViewAssignCompanyWiseVisitListV1> ViewAssignCompanyWiseVisit(int CompanyId, int UserId);
        /// <summary>
        /// Adds a TabID, search text and date range to ViewAssignCompanyWiseVisit, with the same
        /// result type.
        /// </summary>
        Task<ViewAssignCompanyWiseVisitListV1> ViewAssignCompanyWiseVisitReport(int TabID, string SearchText, string FromDate, string ToDate, int CompanyId, int UserId);
    }
}
