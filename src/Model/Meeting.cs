using System.Collections.Generic;

namespace CalriTor.Model
{
    public class ViewMeetingListV1 : CommanResponse
    {
        public List<Meeting> MeetingList { get; set; }
        public List<MeetingAttachment> MeetingAttachmentList { get; set; }
    }

    public class Meeting
    {
        public int Id { get; set; }
        public List<MeetingAttachment> MeetingAttachmentList { get; set; } = new List<MeetingAttachment>();
    }

    public class MeetingAttachment
    {
        public int Id { get; set; }
    }

    public class MeetingDetail : CommanResponse { }

    public class MeetingDetailReport { }

    public class MeetingReportData : CommanResponse { }

    public class ViewMeetingDetailReportListV1 : CommanResponse { }

    public class AddMeeting
    {
        public int Id { get; set; }
        public string Location { get; set; }
        public string Remark { get; set; }
        public int UserId { get; set; }
        public int isFromService { get; set; }
        public List<FileUpload> FileUploadList { get; set; }
    }

    public class TempFileSaveReponse : CommanResponse { }
}
