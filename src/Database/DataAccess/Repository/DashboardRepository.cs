/*
 * Main dashboard calls: counts, paged transaction lists, approvals, permissions and lookup lists.
 * Each is one Run call to the procedure of the same name, with its arguments bound in order as
 * @p0, @p1 and so on. This part of the partial class holds three static fill helpers that are
 * shared by methods returning the same type. Like the inline lambdas, each helper turns every row
 * of the first result set into list items. Run catches any failure and reports it in Message
 * instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Web;
using CalriTor.BussinessLogic.Interfaces.Repository;
using CalriTor.Database.Helper;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository : RepositoryBase, IDashboardRepository
    {
        /// <summary>
        /// The data access goes to RepositoryBase, which keeps it for every Run call made from any
        /// part of this partial class.
        /// </summary>
        public DashboardRepository(IBusinessDataAccess dataAccess) : base(dataAccess) { }

        /// <summary>
        /// A static method converts to Run's Action&lt;T, DataSet&gt; parameter, so the three
        /// DashboardListV1 methods below share one filler.
        /// </summary>
        static void FillDashboardList(DashboardListV1 r, DataSet ds) => r.DashboardList = ds.Tables[0].ToList<DashboardListDetail>();

        static void FillPermissionList(DashboardPermissionList r, DataSet ds) => r.PermissionList = ds.Tables[0].ToList<AutoComplete>();

        static void FillCompanyList(CompanyList r, DataSet ds) => r.CompanyData = ds.Tables[0].ToList<CompanyDetail>();

        /// <summary>
        /// OtherDashboardDetail below adds FYearId as a third argument; otherwise the two methods
        /// read their rows the same way.
        /// </summary>
        public Task<DashboardV1> DashboardDetail(int CompanyId, int UserId) =>
            Run<DashboardV1>("DashboardDetail", (r, ds) => r.DashboardDetail = ds.Tables[0].ToList<DashboardDetailV1>(), CompanyId, UserId);

        public Task<DashboardV1> OtherDashboardDetail(int CompanyId, int UserId, int FYearId) =>
            Run<DashboardV1>("OtherDashboardDetail", (r, ds) => r.DashboardDetail = ds.Tables[0].ToList<DashboardDetailV1>(), CompanyId, UserId, FYearId);

        public Task<DashboardListV1> DashboardList(int UserId, int TTypeId, int CompanyId, int PageNumber) =>
            Run<DashboardListV1>("DashboardList", FillDashboardList, UserId, TTypeId, CompanyId, PageNumber);

        public Task<DashboardListV1> DashboardListWithFilter(string CustomerName, string No, int UserId, int TTypeId, int CompanyId, int PageNumber) =>
            Run<DashboardListV1>("DashboardListWithFilter", FillDashboardList, CustomerName, No, UserId, TTypeId, CompanyId, PageNumber);

        public Task<DashboardListV1> OtherDashboardListWithFilter(string CustomerName, string No, int UserId, int TTypeId, int CompanyId, int PageNumber, int FYearId) =>
            Run<DashboardListV1>("OtherDashboardListWithFilter", FillDashboardList, CustomerName, No, UserId, TTypeId, CompanyId, PageNumber, FYearId);

        public Task<ViewApprovalV1> ViewAppoval(int UniquId) =>
            Run<ViewApprovalV1>("ViewAppoval", null, UniquId);

        /// <summary>
        /// Approve is an int passed on as it is; what each value means is up to the procedure.
        /// </summary>
        public Task<CommanResponse> DashboardAppoval(int UniquId, int Approve, string Remark, int CompanyId, int UserId) =>
            Run<CommanResponse>("DashboardAppoval", null, UniquId, Approve, Remark, CompanyId, UserId);

        /// <summary>
        /// The three permission calls share one result type and one filler, and differ only in the
        /// procedure name.
        /// </summary>
        public Task<DashboardPermissionList> DashboardPermission(int CompanyId, int UserId) =>
            Run<DashboardPermissionList>("DashboardPermission", FillPermissionList, CompanyId, UserId);

        public Task<DashboardPermissionList> TransactionPermission(int CompanyId, int UserId) =>
            Run<DashboardPermissionList>("TransactionPermission", FillPermissionList, CompanyId, UserId);

        public Task<DashboardPermissionList> ReportPermission(int CompanyId, int UserId) =>
            Run<DashboardPermissionList>("ReportPermission", FillPermissionList, CompanyId, UserId);

        public Task<CompanyList> getCompanyList(int UserId) =>
            Run<CompanyList>("getCompanyList", FillCompanyList, UserId);

        /// <summary>
        /// With no values, joining the empty parameter list gives an empty string, so the call text
        /// is "CALL getAllCompanyList()".
        /// </summary>
        public Task<CompanyList> getAllCompanyList() =>
            Run<CompanyList>("getAllCompanyList", FillCompanyList);

        public Task<FYList> getFYList(int CompanyId) =>
            Run<FYList>("getFYList", (r, ds) => r.FYData = ds.Tables[0].ToList<FinancialYearDetail>(), CompanyId);

        public Task<ProfileData> GetProfileDetail(int UserId) =>
            Run<ProfileData>("GetProfileDetail", null, UserId);

        public Task<EmployeeList> getEmployeeList(int CompanyId) =>
            Run<EmployeeList>("getEmployeeList", (r, ds) => r.EmployeeData = ds.Tables[0].ToList<AutoComplete>(), CompanyId);

        /// <summary>
        /// The returned UserId and Token are whatever the procedure's first row holds; if it
        /// selects no row they stay 0 and null.
        /// </summary>
        public Task<PushNotification> PushNotification(int UserId, string Token) =>
            Run<PushNotification>("PushNotification", null, UserId, Token);
    }
}
