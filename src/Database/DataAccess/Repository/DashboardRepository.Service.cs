using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        public Task<ServiceDashboardTab> ServiceDashboardTab(int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<ServiceDashboardV1> ServiceDashboardDetail(int TabID, int CompanyId, int UserId, int FinancialYearId) =>
            throw new NotImplementedException();

        public Task<ServiceDashboardListV1> ServiceDashboardList(string UniquId, string SearchText, string ServiceType, int UserId, int CompanyId, int FinancialYearId, int PageNumber, int PageSize) =>
            throw new NotImplementedException();

        public Task<ServiceDetail> ServiceDetails(int ServiceId, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<AutoCompleteList> getServiceStatusList() =>
            throw new NotImplementedException();

        public Task<AutoCompleteList> getPriorityList() =>
            throw new NotImplementedException();

        public Task<AutoCompleteList> getTypeList(int CompanyId) =>
            throw new NotImplementedException();

        public Task<AutoCompleteList> getSubTypeList(string masterName, int CompanyId) =>
            throw new NotImplementedException();

        public Task<AutoCompleteList> getServiceCoordinatorList(string masterName, int CompanyId) =>
            throw new NotImplementedException();

        public Task<AutoCompleteList> getServicePersonList(string masterName, int CompanyId) =>
            throw new NotImplementedException();

        public Task<ViewAssignVisits> ViewAssignVisits(string CalenderDate, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<ViewAssignVisits> ViewAssignVisitsFilter(int TabID, string SearchText, string FromDate, string ToDate, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<VisitDateList> AssignVisitDateList(int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> StartService(string Location, int ServiceId, int AMCVisitId, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> DoneAndCloseService(string Remark, string Location, bool isReceiveAmount, decimal Amount, string ModeofPayment, List<FileUpload> FileUploadList, int ServiceId, int AMCVisitId, bool QuotRequired, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> PendingAndCloseService(string Remark, string Location, List<FileUpload> FileUploadList, int ServiceId, int AMCVisitId, bool QuotRequired, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<ViewVisitScheduleReportListV1> ViewVisitScheduleReportList(string FromDate, string ToDate, string SalesPerson, int ViewType, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<ViewVisitScheduleReportListV1> ViewVisitScheduleReportViewList(string FromDate, string SalePersonId, int ViewType, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<ViewAssignCompanyWiseVisitListV1> ViewAssignCompanyWiseVisit(int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<ViewAssignCompanyWiseVisitListV1> ViewAssignCompanyWiseVisitReport(int TabID, string SearchText, string FromDate, string ToDate, int CompanyId, int UserId) =>
            throw new NotImplementedException();
    }
}
