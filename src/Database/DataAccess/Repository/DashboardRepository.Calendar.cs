using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        public Task<DashboardCalenderV1> DashboardCalender(int MonthId, int YearId, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<DashboardCalenderTaskV1> DashboardCalenderTask(string Date, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<DashboardTaskDetailV1> DashboardTaskDetail(int NotificationId, int AlertType, int CompanyId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> DashboardTaskDone(int NotificationId, int AlertType) =>
            throw new NotImplementedException();

        public Task<LeadDashboardV1> LeadDashboard(int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<LeadDashboardListV1> LeadDashboardList(int CompanyId, int LeadType) =>
            throw new NotImplementedException();

        public Task<CustomerDetailV1> CustomerList(int CompanyId, int CustomerType, bool IsSalePerson, int UserId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> AddContact(string Name, string Salesperson, string Source, string Project, string ContactPerson, string Email, string MobileNo, string File, string FileType, string SubjectDescription, int CompanyId, int UserId, bool IsContact) =>
            throw new NotImplementedException();

        public Task<CommanResponse> AddNewLead(string Name, string Salesperson, string Source, string ContactPerson, string Email, string MobileNo, string File, string FileType, string SubjectDescription, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<SalesPersonData> SalesPersonList(int CompanyId) =>
            throw new NotImplementedException();

        public Task<SourceData> SourceList(int CompanyId) =>
            throw new NotImplementedException();

        public Task<ProjectMasterData> ProjectMasterList(int CompanyId) =>
            throw new NotImplementedException();

        public Task<ContactLeadListV1> ContactLeadList(int CompanyId, int ContactType, int PageNumber) =>
            throw new NotImplementedException();

        public Task<ContactLeadListV1> SearchContactLeadList(string Search, int CompanyId, int ContactType) =>
            throw new NotImplementedException();

        public Task<ContactLeadListV1> ViewContactHistoryList(int UniquId, int CompanyId, int ContactType, int PageNumber) =>
            throw new NotImplementedException();

        public Task<GetLeadSubject> GetSubject(string CustomerName) =>
            throw new NotImplementedException();

        public Task<CustomerDetailV1> AccountLedgerNameList(string masterName, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> ValAccountLedgerName(string masterName, int CompanyId, int UserId) =>
            throw new NotImplementedException();
    }
}
