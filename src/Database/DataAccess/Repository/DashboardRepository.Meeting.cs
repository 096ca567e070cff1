using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        public Task<CommanResponse> SaveStartMeeting(string CustomerName, string Location, string StartDate, string StartTime, string Remark, string ContactPerName, string ContactPerNo, string NewCustomerName, int CompanyId, int UserId, int Id, int CustomerType, int isFromService, List<FileUpload> FileUploadList) =>
            throw new NotImplementedException();

        public Task<ViewMeetingListV1> ViewMeetingList(string StartDate, int CompanyId, int UserId, int isFromService) =>
            throw new NotImplementedException();

        public Task<MeetingDetail> ViewMeeting(int Id) =>
            throw new NotImplementedException();

        public Task<CommanResponse> CancelMeeting(int Id) =>
            throw new NotImplementedException();

        public Task<CommanResponse> DeleteMeeting(int Id) =>
            throw new NotImplementedException();

        public Task<CommanResponse> RescheduledAddMeeting(string RescheduledDate, int MeetingId, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> UpdateNoteMeetingDetail(int UniquId, string Note, int UserId, int CompanyId) =>
            throw new NotImplementedException();

        public Task<MeetingReportData> MeetingReportDetail(MeetingDetailReport meetingDetail) =>
            throw new NotImplementedException();

        public Task<MeetingReportData> ViewMeetingDetailList(MeetingDetailReport meetingDetail) =>
            throw new NotImplementedException();

        public Task<ViewMeetingDetailReportListV1> ViewMeetingDetailReportList(string FromDate, string ToDate, string SalesPerson, int ViewType, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<ViewMeetingDetailReportListV1> ViewMeetingDetailReportViewList(string FromDate, string SalePersonId, int ViewType, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<TempFileSaveReponse> SaveTemporaryFiles(string CompanyName, List<HttpPostedFile> files) =>
            throw new NotImplementedException();
    }
}
