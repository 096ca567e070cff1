/*
 * Declares meeting contracts: a report query over a date range, and an add-meeting payload whose
 * attached file list is serialised with Newtonsoft.Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CalriTor.Contract
{
    public class MeetingDetailReport
    {
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int CompanyId { get; set; }
        public int UserId { get; set; }
    }

    public class ViewMeetingDetailReportListV1 { }

    public class AddMeeting
    {
        public int Id { get; set; }
        public string Location { get; set; }
        public string Remark { get; set; }
        public int UserId { get; set; }
        public int isFromService { get; set; }
        /// <summary>
        /// With NullValueHandling.Ignore, a null list is left out when writing JSON, and a JSON
        /// null is skipped when reading. That means the initialiser's empty list survives
        /// deserialisation.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FileUpload> FileUploadList { get; set; } = new List<FileUpload>();
    }
}
