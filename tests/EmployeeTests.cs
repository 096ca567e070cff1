/*
 * Drives the Employee endpoints for login, password change, QR check-in and check-out, image
 * upload, status and salary slip. Each test takes the (status, body) tuple from app.Get or
 * app.Post, so both the HTTP status and the JSON message are asserted, and it reads the database
 * through app.Sql. The tests write state. Login stores user 100's device id, and ChangePassword
 * sets ravi's password to new2. Attendance rows are added for employees 11 and 12, and employee
 * 10's ImagePath is replaced.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace CalriTor.Tests
{
    [Collection("app")]
    public class EmployeeTests
    {
        readonly AppFixture app;

        public EmployeeTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void UserLogin_AnswersTheUser_AndRefusesAWrongPassword()
        {
            // A successful login returns the employee's name and stores the DeviceId on the user
            // row, here user 100.
            var (status, body) = app.Get("api/V1/Employee/UserLogin?UserName=asha&UserPassword=pass1&DeviceId=phone-1");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Asha Rao", (string)body["EmployeeName"]);
            Assert.Equal("phone-1", app.Sql("SELECT DeviceId FROM Users WHERE UserId = 100"));

            (status, body) = app.Get("api/V1/Employee/UserLogin?UserName=asha&UserPassword=wrong&DeviceId=phone-1");
            Assert.Equal(HttpStatusCode.BadRequest, status);
            // Upper-case PASS1 is refused, so password matching is case-sensitive. An unknown user
            // name is refused with 400 the same way.
            Assert.Equal(HttpStatusCode.BadRequest, app.Get("api/V1/Employee/UserLogin?UserName=asha&UserPassword=PASS1&DeviceId=phone-1").Status);
            (status, _) = app.Get("api/V1/Employee/UserLogin?UserName=nobody&UserPassword=pass1&DeviceId=phone-1");
            Assert.Equal(HttpStatusCode.BadRequest, status);
        }

        [Fact]
        public void ChangePassword_NeedsTheOldPassword()
        {
            // A wrong old password gives 400 and any message other than "Success".
            var (status, body) = app.Get("api/V1/Employee/ChangePassword?UserName=ravi&OldPassword=wrong&UserPassword=new2");
            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.NotEqual("Success", (string)body["Message"]);
            // The old password is also matched case-sensitively, so PASS2 fails.
            Assert.Equal(HttpStatusCode.BadRequest, app.Get("api/V1/Employee/ChangePassword?UserName=ravi&OldPassword=PASS2&UserPassword=new2").Status);

            (status, _) = app.Get("api/V1/Employee/ChangePassword?UserName=ravi&OldPassword=pass2&UserPassword=new2");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal(HttpStatusCode.OK, app.Get("api/V1/Employee/UserLogin?UserName=ravi&UserPassword=new2&DeviceId=d").Status);
        }

        [Fact]
        public void GetEmployeeDetail_ChecksInAndOut_AtAKnownQrCode()
        {
            // QRCode goes last so each call appends the code and the CheckInOut flag. %20 decodes
            // to the space stored as "Main Gate".
            string url = "api/V1/Employee/GetEmployeeDetail?EmployeeId=11&UserId=101&Location=Main%20Gate&Latitude=18.52&Longitude=73.85&QRCode=";
            // Checking out (0) before any check-in is refused, so this call must come before the
            // check-in below.
            Assert.Equal(HttpStatusCode.BadRequest, app.Get(url + "QR-GATE-1&CheckInOut=0").Status);

            // Check-in returns a CheckIn time and, as yet, no CheckOut.
            var (status, body) = app.Get(url + "QR-GATE-1&CheckInOut=1");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.NotNull((string)body["CheckIn"]);
            Assert.Null((string)body["CheckOut"]);

            (status, body) = app.Get(url + "QR-GATE-1&CheckInOut=0");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.NotNull((string)body["CheckOut"]);
            // The expected string is a single row for employee 11. Its columns are IsNight 0, the
            // QR code, the check-in location and coordinates, and 1 for a filled CheckOut.
            Assert.Equal("0\tQR-GATE-1\tMain Gate\t18.52\t73.85\t1", app.Sql(
                "SELECT IsNight, QRCode, InLocation, InLatitude, InLongitude, CheckOut IS NOT NULL FROM Attendance WHERE EmployeeId = 11"));

            (status, body) = app.Get(url + "UNKNOWN&CheckInOut=1");
            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.Equal("Invalid QR Code", (string)body["Message"]);
        }

        [Fact]
        public void GetNightEmployeeDetail_ClosesYesterdaysNightShift()
        {
            // The night row is inserted directly, dated yesterday with IsNight 1 and a check-in
            // ten hours ago, so the night check-out has an open shift to close. The SQL uses MySQL
            // date syntax.
            app.Sql("INSERT INTO Attendance (EmployeeId, AttendanceDate, IsNight, QRCode, CheckIn) VALUES (12, CURDATE() - INTERVAL 1 DAY, 1, 'QR-GATE-1', NOW() - INTERVAL 10 HOUR)");
            var (status, body) = app.Get("api/V1/Employee/GetNightEmployeeDetail?EmployeeId=12&UserId=102&Location=Gate&QRCode=QR-GATE-1&CheckInOut=0&Latitude=1&Longitude=2");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.NotNull((string)body["CheckOut"]);
            // Exactly one closed night row is expected for employee 12.
            Assert.Equal("1", app.Sql("SELECT COUNT(*) FROM Attendance WHERE EmployeeId = 12 AND IsNight = 1 AND CheckOut IS NOT NULL"));
        }

        [Fact]
        public void SaveEmployeeImage_WritesTheImage_AndChecksItsFields()
        {
            // The saved file must hold exactly these bytes after the base64 round trip.
            byte[] image = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };
            // SaveEmployeeImage is posted at the root path, not under api/V1/Employee.
            var (status, body) = app.Post("SaveEmployeeImage", new { EmployeeId = 10, ImageData = Convert.ToBase64String(image) });
            Assert.Equal(HttpStatusCode.OK, status);
            // Data carries the file's relative path, and that same path must be stored as employee
            // 10's ImagePath.
            string path = (string)body["Data"];
            Assert.Equal(image, File.ReadAllBytes(AppFixture.SrcPath(path)));
            Assert.Equal(path, app.Sql("SELECT ImagePath FROM Employee WHERE EmployeeId = 10"));

            (status, body) = app.Post("SaveEmployeeImage", new { EmployeeId = 0, ImageData = "AQID" });
            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.Equal("Please Provide Employee Id !!", (string)body["Message"]);
            (status, body) = app.Post("SaveEmployeeImage", new { EmployeeId = 10, ImageData = "" });
            Assert.Equal("Please Provide Image Data !!", (string)body["Message"]);
        }

        [Fact]
        public void CheckStatus_AnswersKnownUsersOnly()
        {
            // Known user 100 is reported "Active", while the unknown user 999 gets 400.
            var (status, body) = app.Get("api/V1/Employee/CheckStatus?UserId=100");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Active", (string)body["Message"]);
            Assert.Equal(HttpStatusCode.BadRequest, app.Get("api/V1/Employee/CheckStatus?UserId=999").Status);
        }

        [Fact]
        public void GetEmployeeSalarySlip_GivesThatMonthsSlip()
        {
            // November 2026 has a slip with NetSalary 33000. October has none and answers "No
            // Salary Slip Found".
            var (status, body) = app.Get("api/V1/Employee/GetEmployeeSalarySlip?AccountId=10&Month=11&Year=2026&CompanyId=1&FinancialYearId=1");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal(33000m, (decimal)body["NetSalary"]);
            (_, body) = app.Get("api/V1/Employee/GetEmployeeSalarySlip?AccountId=10&Month=10&Year=2026&CompanyId=1&FinancialYearId=1");
            Assert.Equal("No Salary Slip Found", (string)body["Message"]);
        }
    }
}
