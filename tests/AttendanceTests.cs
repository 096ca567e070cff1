using System.Net;
using Xunit;

namespace CalriTor.Tests
{
    [Collection("app")]
    public class AttendanceTests
    {
        const string D = "api/V1/Dashboard/";
        readonly AppFixture app;

        public AttendanceTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void Status_FollowsTodaysCheckIn()
        {
            Assert.False((bool)app.Get(D + "AttendanceStatus?EmployeeId=600").Body["IsCheckIn"]);
            app.Get("api/V1/Employee/GetEmployeeDetail?EmployeeId=600&UserId=600&Location=Gate&QRCode=QR-GATE-1&CheckInOut=1&Latitude=1&Longitude=2");
            var (status, body) = app.Get(D + "AttendanceStatus?EmployeeId=600");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.True((bool)body["IsCheckIn"]);
            Assert.False((bool)body["IsCheckOut"]);
            Assert.False((bool)app.Get(D + "NightAttendanceStatus?EmployeeId=600").Body["IsCheckIn"]);
            Assert.True((bool)app.Get(D + "NightAttendanceStatus?EmployeeId=601").Body["IsCheckIn"]);
        }

        [Fact]
        public void Reports_PageOverTheRange()
        {
            var (_, body) = app.Get(D + "AttendanceReport?Id=601&Fromdate=2025-11-01&Todate=2025-11-30&PageNumber=2");
            Assert.Equal(12, (int)body["TotalRecords"]);
            Assert.Equal("02-11-2025", (string)body["AttendanceList"][0]["AttendanceDate"]);
            Assert.Equal(2, body["AttendanceList"].AsArray().Count);
            (_, body) = app.Get(D + "NightAttendanceReport?Id=601&Fromdate=2025-11-01&Todate=2025-11-30&PageNumber=1");
            Assert.Equal(2, body["AttendanceList"].AsArray().Count);
        }

        [Fact]
        public void Yesterday_IsTheUsersRecordOfTheDayBefore()
        {
            Assert.Null(app.Get(D + "GetYesterdayAttendance?UserId=601&CompanyId=1").Body["CheckIn"]);
            Assert.NotNull(app.Get(D + "GetYesterdayNightAttendance?UserId=601&CompanyId=1").Body["CheckIn"]);
        }

        [Fact]
        public void Summary_CountsDaysAndNightShifts()
        {
            var (_, body) = app.Get(D + "GetEmployeeAttendanceSummary?EmployeeId=601&FromDate=2025-11-01&ToDate=2025-11-30&ComId=1");
            Assert.Equal("30 14 2", $"{body["TotalDays"]} {body["PresentDays"]} {body["NightShifts"]}");
        }

        [Fact]
        public void GetEmpFileAttachment_ListsTheYearsFiles()
        {
            var (_, body) = app.Get(D + "GetEmpFileAttachment?FinancialYearID=1&AccountId=601&ComId=1");
            Assert.Equal("A B", $"{body["FileList"][0]["FileName"]} {body["FileList"][1]["FileName"]}");
        }

        [Fact]
        public void HrPolicy_IsGiven_AndItsReadingRecorded()
        {
            Assert.Equal("/File/HR/1.pdf", (string)app.Get(D + "GetHRPolicyFile?ComId=1&AccountId=600").Body["FilePath"]);
            Assert.Equal("No HR Policy Found!!!", (string)app.Get(D + "GetHRPolicyFile?ComId=2&AccountId=600").Body["Message"]);
            string check = D + "CheckViewHrPolicyFileStatus?ComId=1&AccountId=600";
            Assert.False((bool)app.Get(check).Body["IsViewed"]);
            Assert.Equal(HttpStatusCode.OK, app.Post(D + "UpdateViewHrPolicyFile?ComId=1&AccountId=600").Status);
            Assert.True((bool)app.Get(check).Body["IsViewed"]);
            Assert.Equal(HttpStatusCode.BadRequest, app.Post(D + "UpdateViewHrPolicyFile?ComId=2&AccountId=600").Status);
        }
    }
}
