/*
 * Tests meeting endpoints under api/V1/Dashboard: adding a meeting for a known or new customer,
 * uploading a file, starting and ending, viewing, changing one meeting, and reports. Post and Get
 * return only the JSON body, so outcomes are judged by Message fields and by Meeting, Account and
 * MeetingAttachment rows read through app.Sql. UploadThenStartAndEndMeeting chains its steps, and
 * the file name from the upload is attached when meeting 502 ends.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using Xunit;

namespace CalriTor.Tests
{
    [Collection("app")]
    public class MeetingTests
    {
        readonly AppFixture app;

        public MeetingTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// The HTTP status is dropped, so a failed call shows only through its message or the
        /// database.
        /// </summary>
        JsonNode Post(string url, object body = null) => app.Post("api/V1/Dashboard/" + url, body).Body;
        JsonNode Get(string url) => app.Get("api/V1/Dashboard/" + url).Body;

        [Fact]
        public void AddMeeting_ForAKnownOrNewCustomer()
        {
            // CustomerName ends the URL, so each call appends a name and then the NewCustomerName
            // parameter.
            string url = "AddMeeting?Location=&StartDate=2027-01-05&StartTime=&Remark=&ContactPerName=&ContactPerNo=&CompanyId=1&UserId=102&CustomerType=1&CustomerName=";
            // A known name links the meeting to that account. With CustomerName empty,
            // NewCustomerName "Jain Steel" is expected to appear as the meeting's account.
            Post(url + "Patil%20Traders&NewCustomerName=");
            Post(url + "&NewCustomerName=Jain%20Steel");
            // Rows are ordered by Id and joined with newlines, so the known customer's meeting has
            // to be added first.
            Assert.Equal("Patil Traders\nJain Steel", app.Sql("SELECT AccountName FROM Meeting JOIN Account USING (AccountId) WHERE MeetingDate = '2027-01-05' ORDER BY Id"));
            // An unknown name with no new name answers "Customer Not Found".
            Assert.Equal("Customer Not Found", (string)Post(url + "Nobody&NewCustomerName=")["Message"]);
        }

        [Fact]
        public void UploadThenStartAndEndMeeting()
        {
            // One multipart part named "f", with file name a.jpg and a two-byte body.
            var form = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 1, 2 }), "f", "a.jpg" } };
            // The first FileUploadList entry gives the stored relative name, which must hold the
            // uploaded bytes.
            string file = (string)app.Send(new HttpRequestMessage(HttpMethod.Post, "api/V1/Dashboard/SaveTemporaryFiles?CompanyName=Union") { Content = form }).Body["FileUploadList"][0]["FileName"];
            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(AppFixture.SrcPath(file)));

            string start = "StartMeeting?Id=502&Location=Office&UserId=102";
            Post(start);
            // Starting the same meeting again is refused with a message.
            Assert.Equal("Meeting Already Started", (string)Post(start)["Message"]);
            Post("EndMeeting", new { Id = 502, Location = "Gate", UserId = 102, FileUploadList = new[] { new { FileName = file } } });
            // The join needs an attachment row for 502, so this checks status, both locations and
            // the attached file at once.
            Assert.Equal("Ended\tOffice\tGate\t" + file, app.Sql("SELECT Status, StartLocation, EndLocation, FileName FROM Meeting JOIN MeetingAttachment USING (Id) WHERE Id = 502"));
            Post("StartMeeting?Id=505&Location=Office&UserId=102");
            // The null is cast to object because an anonymous-type member cannot be untyped null.
            // Ending with no files still sets Ended and the end location.
            Post("EndMeeting", new { Id = 505, Location = "Site B", UserId = 102, FileUploadList = (object)null });
            Assert.Equal("Ended\tSite B", app.Sql("SELECT Status, EndLocation FROM Meeting WHERE Id = 505"));
        }

        [Fact]
        public void ViewMeetingList_AndViewMeeting()
        {
            var list = Get("ViewMeetingList?StartDate=2026-12-01&CompanyId=1&UserId=100")["MeetingList"];
            // Each meeting shows its id and attachment count, so 500 has none and 501 has two.
            Assert.Equal("500 0, 501 2", string.Join(", ", list.AsArray().Select(m => m["Id"] + " " + m["MeetingAttachmentList"].AsArray().Count)));

            var m = Get("ViewMeeting?Id=501");
            // StartDate comes back in day-month-year form.
            Assert.Equal("Patil Traders 01-12-2026 Asha Rao", $"{m["CustomerName"]} {m["StartDate"]} {m["SalesPerson"]}");
            Assert.Equal("Meeting Not Found", (string)Get("ViewMeeting?Id=599")["Message"]);
        }

        [Fact]
        public void ChangeOneMeeting()
        {
            // Meeting 503 is rescheduled, noted and cancelled, and 504 is deleted. One query
            // checks all four effects, with the subquery giving 0 once 504 is gone.
            Post("RescheduledAddMeeting?RescheduledDate=2026-12-20&MeetingId=503&CompanyId=1&UserId=102");
            Post("UpdateNoteMeetingDetail?UniquId=503&Note=Hi&UserId=102&CompanyId=1");
            Post("CancelMeeting?Id=503");
            Post("DeleteMeeting?Id=504");
            Assert.Equal("Cancelled\t2026-12-20\tHi\t0", app.Sql("SELECT Status, MeetingDate, Note, (SELECT COUNT(*) FROM Meeting WHERE Id = 504) FROM Meeting WHERE Id = 503"));
        }

        [Fact]
        public void MeetingReports()
        {
            var filter = new { FromDate = "2026-12-01", ToDate = "2026-12-31", CompanyId = 1, UserId = 100 };
            var r = Post("MeetingDetailReport", filter);
            // Of the two meetings in December, one has ended.
            Assert.Equal("2 1", $"{r["TotalMeeting"]} {r["EndedMeeting"]}");
            Assert.Equal(2, Post("ViewMeetingDetailList", filter)["MeetingList"].AsArray().Count);
            string q = "FromDate=2026-12-01&CompanyId=1&UserId=100&";
            // SalesPerson takes a comma-separated list of user ids.
            Assert.Equal(2, Get("ViewMeetingDetailReportList?ToDate=2026-12-31&SalesPerson=100,101&ViewType=0&" + q)["MeetingList"].AsArray().Count);
            Assert.Equal(501, (int)Get("ViewMeetingDetailReportViewList?SalePersonId=100&ViewType=3&" + q)["MeetingList"][0]["Id"]);
        }
    }
}
