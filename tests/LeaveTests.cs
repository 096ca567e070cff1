/*
 * Covers leave and outdoor-attendance forms under api/V1/Dashboard: form numbers, employee
 * lookups, leave balance, saving, listing, approval and deletion. Get and Post pass each reply to
 * Check, which asserts whether the status is 200 and then returns the body. Each call therefore
 * states its expected outcome through ok. Ids joins the UniquId of every LeaveFormData row, so
 * list order is checked too. The tests edit and delete forms 700–705 of company 1.
 */
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using Xunit;

namespace CalriTor.Tests
{
    [Collection("app")]
    public class LeaveTests
    {
        const string D = "api/V1/Dashboard/";
        readonly AppFixture app;

        public LeaveTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Get always appends "&amp;CompanyId=1", so every URL it is given already has a query
        /// string. Post adds nothing, so its URL and body carry their own fields.
        /// </summary>
        JsonNode Get(string url, bool ok = true) => Check(app.Get(D + url + "&CompanyId=1"), ok);
        JsonNode Post(string url, object body = null, bool ok = true) => Check(app.Post(D + url, body), ok);
        string Ids(string url) => string.Join(",", Get(url)["LeaveFormData"].AsArray().Select(r => r["UniquId"]));

        /// <summary>
        /// With ok=true the status must be 200. With ok=false any other status passes, whether 400
        /// or 500.
        /// </summary>
        static JsonNode Check((HttpStatusCode Status, JsonNode Body) reply, bool ok)
        {
            Assert.Equal(ok, reply.Status == HttpStatusCode.OK);
            return reply.Body;
        }

        [Fact]
        public void NewForm_GetsNumberNameAndBalance()
        {
            // The next form number for financial year 1 comes back as the string "8".
            Assert.Equal("8", (string)Get("GetMaxLeaveFormNo?FinancialYearId=1")["Value"]);
            Assert.Equal("Leela Vaz", (string)Get("GetPageLoadLeaveFormData?EmployeeId=700&UserId=1")["EmployeeName"]);
            // The name fragment "Vaz" is expected to match two employees.
            Assert.Equal(2, Get("GetEmployeeAssignLeave?EmployeeName=Vaz")["AutoCompleteData"].AsArray().Count);
            // For Leela Vaz, the Sick leave balance up to the end of 2026 is 7.
            Assert.Equal(7m, (decimal)Get("GetEmployeeLeaveDetail?LeaveType=Sick&EmployeeName=Leela%20Vaz&LeaveToDt=2026-12-31&UniquId=0")["Balance"]);
            Assert.True((bool)Get("CheckLeaveTypeFileReq?LeaveType=Sick")["FileReq"]);
            // These lookups fail for the unknown employee 799, the unknown name x, and the leave
            // type Paid.
            Get("GetPageLoadLeaveFormData?EmployeeId=799&UserId=1", false);
            Get("GetEmployeeLeaveDetail?LeaveType=Paid&EmployeeName=x&LeaveToDt=2026-12-31&UniquId=0", false);
            Get("CheckLeaveTypeFileReq?LeaveType=Paid", false);
        }

        [Fact]
        public void LeaveForms_AreSavedListedAndRead()
        {
            // `with` on this anonymous type copies it with the named members changed, so every
            // variant keeps EmployeeId 701 and FileName "c".
            var form = new { UniquId = 0, EmployeeId = 701, Reason = "Flu", FileName = "c" };
            // UniquId 0 saves a new form, and 705 overwrites an existing one, which the query
            // confirms.
            Post("SaveLeaveForm", form);
            Post("SaveLeaveForm", form with { UniquId = 705, Reason = "Cold" });
            Assert.Equal("Cold\tc", app.Sql("SELECT Reason, FileName FROM LeaveForm WHERE UniquId = 705"));
            // Saving over form 700 must be refused.
            Post("SaveLeaveForm", form with { UniquId = 700 }, false);
            // With flag 0 the list gives 702,701,700 in that order, and flag 1 narrows it to 701.
            Assert.Equal("702,701,700", Ids("LeaveFormList?EmployeeId=700&flag=0"));
            Assert.Equal("701", Ids("LeaveFormList?EmployeeId=700&flag=1"));
            // EditLeaveForm is a POST that returns the form, with Approve 1 for form 700, while
            // the unknown 799 fails.
            Assert.Equal(1, (int)Post("EditLeaveForm?UniquId=700")["Approve"]);
            Post("EditLeaveForm?UniquId=799", null, false);
        }

        [Fact]
        public void PendingForms_AreDecidedOrDeletedOnce()
        {
            // Form 703 can be deleted but 700 cannot.
            Post("DeleteLeaveForm?UniquId=703");
            Post("DeleteLeaveForm?UniquId=700", null, false);
            // Empty ControllerName and ActionName are still sent. The same approval succeeds once
            // and fails when repeated.
            string url = "ChangeApproveLeaveForm?UniquId=704&Approve=1&Remark=Fine&UserId=1&ControllerName=&ActionName=";
            Get(url);
            Get(url, false);
            // After approving 704, the approved list holds 700 and 704.
            Assert.Equal("700,704", Ids("LeaveFormAppovalList?Approve=1"));
        }

        [Fact]
        public void OutdoorForms_AreSavedListedReadDeleted()
        {
            // CompanyId rides in the body because Post appends nothing to the URL.
            var form = new { UniquId = 0, EmployeeId = 700, FromDate = "2026-12-07", Reason = "C", CompanyId = 1 };
            Post("SaveOutdoorAttendanceForm", form);
            Post("SaveOutdoorAttendanceForm", form with { UniquId = 701, Reason = "D" });
            // Updating the unknown outdoor form 799 fails.
            Post("SaveOutdoorAttendanceForm", form with { UniquId = 799 }, false);
            Assert.Equal("702,701,700", Ids("OutdoorAttendanceList?EmployeeId=700&flag=0"));
            Assert.Equal("D", (string)Get("EditOutdoorAttendanceForm?UniquId=701")["Reason"]);
            // Deleting 700 works once. Afterwards both deleting and editing it fail.
            Get("DeleteOutdoorAttendanceForm?UniquId=700");
            Get("DeleteOutdoorAttendanceForm?UniquId=700", false);
            Get("EditOutdoorAttendanceForm?UniquId=700", false);
        }
    }
}
