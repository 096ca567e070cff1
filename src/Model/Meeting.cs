/*
 * Meeting shapes. Meeting builds on MeetingDetail, which derives from CommanResponse, so every
 * meeting in a list also has a Message property. Attachments can appear on each Meeting and as a
 * flat list on ViewMeetingListV1. AddMeeting and MeetingDetailReport are inputs, and
 * TempFileSaveReponse returns FileUpload names.
 */
using System.Collections.Generic;

namespace CalriTor.Model
{
    public class ViewMeetingListV1 : CommanResponse
    {
        public List<Meeting> MeetingList { get; set; }
        public List<MeetingAttachment> MeetingAttachmentList { get; set; }
    }

    public class Meeting : MeetingDetail
    {
        /// <summary>
        /// Starts as an empty list rather than null, so attachments can be added to a new meeting
        /// without a null check.
        /// </summary>
        public List<MeetingAttachment> MeetingAttachmentList { get; set; } = new List<MeetingAttachment>();
    }

    public class MeetingAttachment
    {
        public int Id { get; set; }
        public string FileName { get; set; }
    }

    public class MeetingDetail : CommanResponse
    {
        public int Id { get; set; }
        public string CustomerName { get; set; }
        public string ContactPerName { get; set; }
        public string ContactPerNo { get; set; }
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string Location { get; set; }
        public string Remark { get; set; }
        public string Status { get; set; }
        public string StartedOn { get; set; }
        public string StartLocation { get; set; }
        public string EndedOn { get; set; }
        public string EndLocation { get; set; }
        public string EndRemark { get; set; }
        public string Note { get; set; }
        public string SalesPerson { get; set; }
    }

    public class MeetingDetailReport
    {
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int CompanyId { get; set; }
        public int UserId { get; set; }
    }

    public class MeetingReportData : CommanResponse
    {
        public int TotalMeeting { get; set; }
        public int EndedMeeting { get; set; }
        public List<Meeting> MeetingList { get; set; }
    }

    public class ViewMeetingDetailReportListV1 : CommanResponse
    {
        public List<Meeting> MeetingList { get; set; }
    }

    public class AddMeeting
    {
        public int Id { get; set; }
        public string Location { get; set; }
        public string Remark { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// isFromService is an int, not a bool, so its value is not limited to two states.
        /// </summary>
        public int isFromService { get; set; }
        /// <summary>
        /// The same FileUpload item the service close calls send as JSON.
        /// </summary>
        public List<FileUpload> FileUploadList { get; set; }
    }

    public class TempFileSaveReponse : CommanResponse
    {
        public List<FileUpload> FileUploadList { get; set; }
    }
}
