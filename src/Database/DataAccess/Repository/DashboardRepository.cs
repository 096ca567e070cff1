using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using CalriTor.BussinessLogic.Interfaces.Repository;
using CalriTor.Database.Helper;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository : RepositoryBase, IDashboardRepository
    {
        public DashboardRepository(IBusinessDataAccess dataAccess) : base(dataAccess) { }

        public Task<DashboardV1> DashboardDetail(int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<DashboardV1> OtherDashboardDetail(int CompanyId, int UserId, int FYearId) =>
            throw new NotImplementedException();

        public Task<DashboardListV1> DashboardList(int UserId, int TTypeId, int CompanyId, int PageNumber) =>
            throw new NotImplementedException();

        public Task<DashboardListV1> DashboardListWithFilter(string CustomerName, string No, int UserId, int TTypeId, int CompanyId, int PageNumber) =>
            throw new NotImplementedException();

        public Task<DashboardListV1> OtherDashboardListWithFilter(string CustomerName, string No, int UserId, int TTypeId, int CompanyId, int PageNumber, int FYearId) =>
            throw new NotImplementedException();

        public Task<ViewApprovalV1> ViewAppoval(int UniquId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> DashboardAppoval(int UniquId, int Approve, string Remark, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<DashboardPermissionList> DashboardPermission(int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<DashboardPermissionList> TransactionPermission(int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<DashboardPermissionList> ReportPermission(int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<CompanyList> getCompanyList(int UserId) =>
            throw new NotImplementedException();

        public Task<CompanyList> getAllCompanyList() =>
            throw new NotImplementedException();

        public Task<FYList> getFYList(int CompanyId) =>
            throw new NotImplementedException();

        public Task<ProfileData> GetProfileDetail(int UserId) =>
            throw new NotImplementedException();

        public Task<EmployeeList> getEmployeeList(int CompanyId) =>
            throw new NotImplementedException();

        public Task<PushNotification> PushNotification(int UserId, string Token) =>
            throw new NotImplementedException();
    }
}
