/*
 * Serves the calendar, lead and contact calls through the shared Run helper, mapping list results
 * from the first returned table into typed rows. AddContact and AddNewLead first turn base64 file
 * content into a file on disk through SaveContactFile, and pass only the stored path on. That
 * helper runs while the arguments are being evaluated, so the file is written before Run starts.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using CalriTor.Database.Helper;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        public Task<DashboardCalenderV1> DashboardCalender(int MonthId, int YearId, int CompanyId, int UserId) =>
            Run<DashboardCalenderV1>("DashboardCalender", (r, ds) => r.CalenderList = ds.Tables[0].ToList<CalenderDay>(), MonthId, YearId, CompanyId, UserId);

        public Task<DashboardCalenderTaskV1> DashboardCalenderTask(string Date, int CompanyId, int UserId) =>
            Run<DashboardCalenderTaskV1>("DashboardCalenderTask", (r, ds) => r.TaskList = ds.Tables[0].ToList<CalenderTask>(), Date, CompanyId, UserId);

        public Task<DashboardTaskDetailV1> DashboardTaskDetail(int NotificationId, int AlertType, int CompanyId) =>
            Run<DashboardTaskDetailV1>("DashboardTaskDetail", null, NotificationId, AlertType, CompanyId);

        public Task<CommanResponse> DashboardTaskDone(int NotificationId, int AlertType) =>
            Run<CommanResponse>("DashboardTaskDone", null, NotificationId, AlertType);

        public Task<LeadDashboardV1> LeadDashboard(int CompanyId, int UserId) =>
            Run<LeadDashboardV1>("LeadDashboard", (r, ds) => r.LeadTypeList = ds.Tables[0].ToList<LeadTypeCount>(), CompanyId, UserId);

        public Task<LeadDashboardListV1> LeadDashboardList(int CompanyId, int LeadType) =>
            Run<LeadDashboardListV1>("LeadDashboardList", (r, ds) => r.LeadList = ds.Tables[0].ToList<ContactLead>(), CompanyId, LeadType);

        public Task<CustomerDetailV1> CustomerList(int CompanyId, int CustomerType, bool IsSalePerson, int UserId) =>
            Run<CustomerDetailV1>("CustomerList", (r, ds) => r.CustomerList = ds.Tables[0].ToList<AutoComplete>(), CompanyId, CustomerType, IsSalePerson, UserId);

        /// <summary>
        /// SaveContactFile replaces the File argument with a path, or with null when File is empty,
        /// so the call still goes ahead without an attachment.
        /// </summary>
        public Task<CommanResponse> AddContact(string Name, string Salesperson, string Source, string Project, string ContactPerson, string Email, string MobileNo, string File, string FileType, string SubjectDescription, int CompanyId, int UserId, bool IsContact) =>
            Run<CommanResponse>("AddContact", null, Name, Salesperson, Source, Project, ContactPerson, Email, MobileNo, SaveContactFile(File, FileType, UserId), SubjectDescription, CompanyId, UserId, IsContact);

        public Task<CommanResponse> AddNewLead(string Name, string Salesperson, string Source, string ContactPerson, string Email, string MobileNo, string File, string FileType, string SubjectDescription, int CompanyId, int UserId) =>
            Run<CommanResponse>("AddNewLead", null, Name, Salesperson, Source, ContactPerson, Email, MobileNo, SaveContactFile(File, FileType, UserId), SubjectDescription, CompanyId, UserId);

        /// <summary>
        /// Returns the site-relative path of the written file, or null when there is no data.
        /// Example: userId 7 and fileType pdf give /File/ContactLead/7_ followed by a 17-digit
        /// timestamp and .pdf. MapFile's result for that path is where the bytes are written.
        /// </summary>
        static string SaveContactFile(string data, string fileType, int userId)
        {
            if (string.IsNullOrEmpty(data))
                return null;
            // Path.GetFileName strips any directory part from fileType, so a value such as
            // ../x/pdf still becomes the bare extension pdf.
            string path = "/File/ContactLead/" + userId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "." + Path.GetFileName(fileType);
            // Convert.FromBase64String throws FormatException on malformed data. The exception
            // then leaves AddContact or AddNewLead before Run is ever called.
            File.WriteAllBytes(MapFile(path), Convert.FromBase64String(data));
            return path;
        }

        public Task<SalesPersonData> SalesPersonList(int CompanyId) =>
            Run<SalesPersonData>("SalesPersonList", (r, ds) => r.SalesPersonList = ds.Tables[0].ToList<AutoComplete>(), CompanyId);

        public Task<SourceData> SourceList(int CompanyId) =>
            Run<SourceData>("SourceList", (r, ds) => r.SourceList = ds.Tables[0].ToList<AutoComplete>(), CompanyId);

        public Task<ProjectMasterData> ProjectMasterList(int CompanyId) =>
            Run<ProjectMasterData>("ProjectMasterList", (r, ds) => r.ProjectList = ds.Tables[0].ToList<AutoComplete>(), CompanyId);

        /// <summary>
        /// All three contact-lead queries fill ContactLeadList from the first table; only the
        /// search query has no PageNumber.
        /// </summary>
        public Task<ContactLeadListV1> ContactLeadList(int CompanyId, int ContactType, int PageNumber) =>
            Run<ContactLeadListV1>("ContactLeadList", (r, ds) => r.ContactLeadList = ds.Tables[0].ToList<ContactLead>(), CompanyId, ContactType, PageNumber);

        public Task<ContactLeadListV1> SearchContactLeadList(string Search, int CompanyId, int ContactType) =>
            Run<ContactLeadListV1>("SearchContactLeadList", (r, ds) => r.ContactLeadList = ds.Tables[0].ToList<ContactLead>(), Search, CompanyId, ContactType);

        public Task<ContactLeadListV1> ViewContactHistoryList(int UniquId, int CompanyId, int ContactType, int PageNumber) =>
            Run<ContactLeadListV1>("ViewContactHistoryList", (r, ds) => r.ContactLeadList = ds.Tables[0].ToList<ContactLead>(), UniquId, CompanyId, ContactType, PageNumber);

        public Task<GetLeadSubject> GetSubject(string CustomerName) =>
            Run<GetLeadSubject>("GetSubject", (r, ds) => r.SubjectList = ds.Tables[0].ToList<AutoComplete>(), CustomerName);

        /// <summary>
        /// Reuses CustomerDetailV1, the same result type as CustomerList, and fills its
        /// CustomerList from the first table.
        /// </summary>
        public Task<CustomerDetailV1> AccountLedgerNameList(string masterName, int CompanyId, int UserId) =>
            Run<CustomerDetailV1>("AccountLedgerNameList", (r, ds) => r.CustomerList = ds.Tables[0].ToList<AutoComplete>(), masterName, CompanyId, UserId);

        public Task<CommanResponse> ValAccountLedgerName(string masterName, int CompanyId, int UserId) =>
            Run<CommanResponse>("ValAccountLedgerName", null, masterName, CompanyId, UserId);
    }
}
