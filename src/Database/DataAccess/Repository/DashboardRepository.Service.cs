/*
 * Service-desk calls of the dashboard repository. Each public method hands its arguments, in the
 * order written, to the stored procedure of the same name through Run, which binds them as @p0,
 * @p1 and so on. The procedure reads them by position, so the order must match its parameter list;
 * the C# names play no part. Picker and VisitList wrap Run for the two recurring result shapes, an
 * Id/Name list and a visit list. When a result has a list, that list is built from every row of
 * the first result set, while the first row of that same set also fills the result's own
 * properties, Message included. File lists are sent as one JSON text argument.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalriTor.Database.Helper;
using CalriTor.Model;
using Newtonsoft.Json;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        /// <summary>
        /// Turns the procedure's first result set into Id/Name pairs, one AutoComplete per row,
        /// taking Id and Name from columns of those names. With no rows the list is empty and
        /// Message is "Success".
        /// </summary>
        Task<AutoCompleteList> Picker(string procedure, params object[] values) =>
            Run<AutoCompleteList>(procedure, (r, ds) => r.AutoCompleteData = ds.Tables[0].ToList<AutoComplete>(), values);

        /// <summary>
        /// Shared by the visit screens: T can be any VisitListV1 with a parameterless constructor,
        /// so each caller picks its own result type. Its VisitList is always filled with one Visit
        /// per row of the first result set.
        /// </summary>
        Task<T> VisitList<T>(string procedure, params object[] values) where T : VisitListV1, new() =>
            Run<T>(procedure, (r, ds) => r.VisitList = ds.Tables[0].ToList<Visit>(), values);

        /// <summary>
        /// Each row of the first result set becomes one tab in TabList.
        /// </summary>
        public Task<ServiceDashboardTab> ServiceDashboardTab(int CompanyId, int UserId) =>
            Run<ServiceDashboardTab>("ServiceDashboardTab", (r, ds) => r.TabList = ds.Tables[0].ToList<ServiceDashboardV1>(), CompanyId, UserId);

        /// <summary>
        /// A null fill means only the first row is read: its columns set the ServiceDashboardV1
        /// properties of the same name. With no rows those properties keep their defaults and
        /// Message is "Success".
        /// </summary>
        public Task<ServiceDashboardV1> ServiceDashboardDetail(int TabID, int CompanyId, int UserId, int FinancialYearId) =>
            Run<ServiceDashboardV1>("ServiceDashboardDetail", null, TabID, CompanyId, UserId, FinancialYearId);

        public Task<ServiceDashboardListV1> ServiceDashboardList(string UniquId, string SearchText, string ServiceType, int UserId, int CompanyId, int FinancialYearId, int PageNumber, int PageSize) =>
            Run<ServiceDashboardListV1>("ServiceDashboardList", (r, ds) => r.ServiceList = ds.Tables[0].ToList<ServiceDetail>(),
                UniquId, SearchText, ServiceType, UserId, CompanyId, FinancialYearId, PageNumber, PageSize);

        public Task<ServiceDetail> ServiceDetails(int ServiceId, int CompanyId, int UserId) =>
            Run<ServiceDetail>("ServiceDetails", null, ServiceId, CompanyId);

        /// <summary>
        /// No values are passed, so the call text is "CALL getServiceStatusList()".
        /// </summary>
        public Task<AutoCompleteList> getServiceStatusList() =>
            Picker("getServiceStatusList");

        public Task<AutoCompleteList> getPriorityList() =>
            Picker("getPriorityList");

        public Task<AutoCompleteList> getTypeList(int CompanyId) =>
            Picker("getTypeList", CompanyId);

        public Task<AutoCompleteList> getSubTypeList(string masterName, int CompanyId) =>
            Picker("getSubTypeList", masterName, CompanyId);

        public Task<AutoCompleteList> getServiceCoordinatorList(string masterName, int CompanyId) =>
            Picker("getServiceCoordinatorList", masterName, CompanyId);

        public Task<AutoCompleteList> getServicePersonList(string masterName, int CompanyId) =>
            Picker("getServicePersonList", masterName, CompanyId);

        /// <summary>
        /// CalenderDate is sent as text, so its format is whatever the procedure expects.
        /// </summary>
        public Task<ViewAssignVisits> ViewAssignVisits(string CalenderDate, int CompanyId, int UserId) =>
            VisitList<ViewAssignVisits>("ViewAssignVisits", CalenderDate, CompanyId, UserId);

        public Task<ViewAssignVisits> ViewAssignVisitsFilter(int TabID, string SearchText, string FromDate, string ToDate, int CompanyId, int UserId) =>
            VisitList<ViewAssignVisits>("ViewAssignVisitsFilter", TabID, SearchText, FromDate, ToDate, CompanyId, UserId);

        public Task<VisitDateList> AssignVisitDateList(int CompanyId, int UserId) =>
            Run<VisitDateList>("AssignVisitDateList", (r, ds) => r.DateList = ds.Tables[0].ToList<VisitDay>(), CompanyId, UserId);

        public Task<CommanResponse> StartService(string Location, int ServiceId, int AMCVisitId, int CompanyId, int UserId) =>
            Run<CommanResponse>("StartService", null, Location, ServiceId, AMCVisitId);

        // The files go as JSON.
        public Task<CommanResponse> DoneAndCloseService(string Remark, string Location, bool isReceiveAmount, decimal Amount, string ModeofPayment, List<FileUpload> FileUploadList, int ServiceId, int AMCVisitId, bool QuotRequired, int CompanyId, int UserId) =>
            Run<CommanResponse>("DoneAndCloseService", null, Remark, Location, isReceiveAmount, Amount, ModeofPayment, JsonConvert.SerializeObject(FileUploadList),
                ServiceId, AMCVisitId, QuotRequired);

        /// <summary>
        /// Json.NET turns a null FileUploadList into the text "null" and an empty one into "[]".
        /// Two files become [{"FileName":"a.jpg"},{"FileName":"b.jpg"}].
        /// </summary>
        public Task<CommanResponse> PendingAndCloseService(string Remark, string Location, List<FileUpload> FileUploadList, int ServiceId, int AMCVisitId, bool QuotRequired, int CompanyId, int UserId) =>
            Run<CommanResponse>("PendingAndCloseService", null, Remark, Location, JsonConvert.SerializeObject(FileUploadList), ServiceId, AMCVisitId, QuotRequired);

        public Task<ViewVisitScheduleReportListV1> ViewVisitScheduleReportList(string FromDate, string ToDate, string SalesPerson, int ViewType, int CompanyId, int UserId) =>
            VisitList<ViewVisitScheduleReportListV1>("ViewVisitScheduleReportList", FromDate, ToDate, SalesPerson, ViewType, CompanyId);

        public Task<ViewVisitScheduleReportListV1> ViewVisitScheduleReportViewList(string FromDate, string SalePersonId, int ViewType, int CompanyId, int UserId) =>
            VisitList<ViewVisitScheduleReportListV1>("ViewVisitScheduleReportViewList", FromDate, SalePersonId, ViewType, CompanyId);

        public Task<ViewAssignCompanyWiseVisitListV1> ViewAssignCompanyWiseVisit(int CompanyId, int UserId) =>
            VisitList<ViewAssignCompanyWiseVisitListV1>("ViewAssignCompanyWiseVisit", CompanyId);

        public Task<ViewAssignCompanyWiseVisitListV1> ViewAssignCompanyWiseVisitReport(int TabID, string SearchText, string FromDate, string ToDate, int CompanyId, int UserId) =>
            VisitList<ViewAssignCompanyWiseVisitListV1>("ViewAssignCompanyWiseVisitReport", TabID, SearchText, FromDate, ToDate, CompanyId);
    }
}
