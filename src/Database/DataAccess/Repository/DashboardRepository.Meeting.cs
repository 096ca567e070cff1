/*
 * Serves the meeting calls through the shared Run helper, and stores uploaded files on disk.
 * Meeting lists map returned tables into Meeting and MeetingAttachment rows, and the report
 * queries unpack a MeetingDetailReport into positional arguments. SaveTemporaryFiles writes
 * uploads under a company Temp folder and returns their paths as a FileUploadList, the same list
 * type SaveStartMeeting accepts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Web;
using CalriTor.Database.Helper;
using CalriTor.Model;
using Newtonsoft.Json;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        // The files go as JSON; StartMeeting sends none, EndMeeting at least an empty list.
        public Task<CommanResponse> SaveStartMeeting(string CustomerName, string Location, string StartDate, string StartTime, string Remark, string ContactPerName, string ContactPerNo, string NewCustomerName, int CompanyId, int UserId, int Id, int CustomerType, int isFromService, List<FileUpload> FileUploadList) =>
            Run<CommanResponse>("SaveStartMeeting", null, CustomerName, Location, StartDate, StartTime, Remark, ContactPerName, ContactPerNo, NewCustomerName, CompanyId, UserId, Id, CustomerType, isFromService,
                FileUploadList == null ? null : JsonConvert.SerializeObject(FileUploadList));

        /// <summary>
        /// Reads two tables: meetings from Tables[0] and attachments from Tables[1]. The returned
        /// data must carry both, and the two lists come back side by side rather than nested.
        /// </summary>
        public Task<ViewMeetingListV1> ViewMeetingList(string StartDate, int CompanyId, int UserId, int isFromService) =>
            Run<ViewMeetingListV1>("ViewMeetingList", (r, ds) => { r.MeetingList = ds.Tables[0].ToList<Meeting>(); r.MeetingAttachmentList = ds.Tables[1].ToList<MeetingAttachment>(); },
                StartDate, CompanyId, UserId, isFromService);

        public Task<MeetingDetail> ViewMeeting(int Id) =>
            Run<MeetingDetail>("ViewMeeting", null, Id);

        public Task<CommanResponse> CancelMeeting(int Id) =>
            Run<CommanResponse>("CancelMeeting", null, Id);

        public Task<CommanResponse> DeleteMeeting(int Id) =>
            Run<CommanResponse>("DeleteMeeting", null, Id);

        public Task<CommanResponse> RescheduledAddMeeting(string RescheduledDate, int MeetingId, int CompanyId, int UserId) =>
            Run<CommanResponse>("RescheduledAddMeeting", null, RescheduledDate, MeetingId, CompanyId, UserId);

        public Task<CommanResponse> UpdateNoteMeetingDetail(int UniquId, string Note, int UserId, int CompanyId) =>
            Run<CommanResponse>("UpdateNoteMeetingDetail", null, UniquId, Note, UserId, CompanyId);

        /// <summary>
        /// No table is mapped here, although this call passes the same four report fields as
        /// ViewMeetingDetailList below.
        /// </summary>
        public Task<MeetingReportData> MeetingReportDetail(MeetingDetailReport meetingDetail) =>
            Run<MeetingReportData>("MeetingReportDetail", null, meetingDetail.FromDate, meetingDetail.ToDate, meetingDetail.CompanyId, meetingDetail.UserId);

        public Task<MeetingReportData> ViewMeetingDetailList(MeetingDetailReport meetingDetail) =>
            Run<MeetingReportData>("ViewMeetingDetailList", (r, ds) => r.MeetingList = ds.Tables[0].ToList<Meeting>(),
                meetingDetail.FromDate, meetingDetail.ToDate, meetingDetail.CompanyId, meetingDetail.UserId);

        /// <summary>
        /// Takes a date range and SalesPerson, while the view variant below takes one FromDate and
        /// a SalePersonId. Both fill MeetingList from the first table.
        /// </summary>
        public Task<ViewMeetingDetailReportListV1> ViewMeetingDetailReportList(string FromDate, string ToDate, string SalesPerson, int ViewType, int CompanyId, int UserId) =>
            Run<ViewMeetingDetailReportListV1>("ViewMeetingDetailReportList", (r, ds) => r.MeetingList = ds.Tables[0].ToList<Meeting>(),
                FromDate, ToDate, SalesPerson, ViewType, CompanyId, UserId);

        public Task<ViewMeetingDetailReportListV1> ViewMeetingDetailReportViewList(string FromDate, string SalePersonId, int ViewType, int CompanyId, int UserId) =>
            Run<ViewMeetingDetailReportListV1>("ViewMeetingDetailReportViewList", (r, ds) => r.MeetingList = ds.Tables[0].ToList<Meeting>(),
                FromDate, SalePersonId, ViewType, CompanyId, UserId);

        /// <summary>
        /// Does its work synchronously and returns an already completed task.
        /// </summary>
        public Task<TempFileSaveReponse> SaveTemporaryFiles(string CompanyName, List<HttpPostedFile> files)
        {
            var response = new TempFileSaveReponse { Message = "Success", FileUploadList = new List<FileUpload>() };
            try
            {
                // A null files list throws inside the try, so it also ends with the exception text
                // as Message and an empty FileUploadList.
                foreach (HttpPostedFile file in files)
                {
                    // Example: CompanyName Demo and an upload named C:\docs\a.pdf give
                    // /File/Demo/Temp/ followed by 32 hex digits, an underscore and a.pdf. The
                    // N-format GUID keeps repeated names apart, and Path.GetFileName drops the
                    // client's folders.
                    string path = "/File/" + CompanyName + "/Temp/" + Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(file.FileName);
                    file.SaveAs(MapFile(path));
                    response.FileUploadList.Add(new FileUpload { FileName = path });
                }
            }
            catch (Exception ex)
            {
                // Files saved before the failure stay on disk and in FileUploadList, and Message
                // holds the exception text instead of Success.
                response.Message = ex.Message;
            }
            return Task.FromResult(response);
        }
    }
}
