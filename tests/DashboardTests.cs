/*
 * Checks the approval dashboard for company and user 300: pending counts and lists, the approve
 * action, PDF export, permission and master lists, the profile, and push-token storage. Small
 * helpers build URLs from A and U, return the numeric status, or read one field from each row of
 * the first array in the body. The assertions depend on transaction rows 301–306 and user 300's
 * permissions in the database.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace CalriTor.Tests
{
    [Collection("app")]
    public class DashboardTests(AppFixture app)
    {
        const string A = "api/V1/Dashboard/", U = "CompanyId=300&UserId=300";

        int Code(string query) => (int)app.Get(A + query).Status;

        /// <summary>
        /// Takes the first array-valued property, not a named one, so First throws when the body
        /// has no array. Each row's field is turned into text with ToString.
        /// </summary>
        string[] List(string query, string field = "Name") => app.Get(A + query).Body.AsObject()
            .Select(p => p.Value).OfType<JsonArray>().First().Select(x => x[field].ToString()).ToArray();

        /// <summary>
        /// Fixes transaction type 42, the company and user, and the page. For example,
        /// Nos("DashboardList?", 2) requests
        /// "DashboardList?&amp;TTypeId=42&amp;CompanyId=300&amp;UserId=300&amp;PageNumber=2" and
        /// reads each row's No.
        /// </summary>
        string[] Nos(string query, int page = 1) => List(query + "&TTypeId=42&" + U + "&PageNumber=" + page, "No");

        [Fact]
        public void Dashboard_CountsAndListsPending_ByYearAndFilter()
        {
            // Index 4 picks the fifth count row, so the position of rows in the response is part
            // of the check.
            Assert.Equal("3", List("DashboardDetail?" + U, "Count")[4]);
            Assert.Equal("1", List("OtherDashboardDetail?FYearId=301&" + U, "Count")[4]);
            // Pending numbers come newest first, and page 2 is empty, so all three fit on page 1.
            Assert.Equal(new[] { "Q-305", "Q-302", "Q-301" }, Nos("DashboardList?"));
            Assert.Empty(Nos("DashboardList?", 2));
            // CustomerName "acme" alone narrows to Q-301 while the empty No adds no filter. The
            // Other variant filters by the No prefix "Q-3" within year 301.
            Assert.Equal(new[] { "Q-301" }, Nos("DashboardListWithFilter?CustomerName=acme&No="));
            Assert.Equal(new[] { "Q-304" }, Nos("OtherDashboardListWithFilter?CustomerName=&No=Q-3&FYearId=301"));
        }

        [Fact]
        public void DashboardAppoval_DecidesAPendingTransactionOnce()
        {
            // Approve=0 with Remark "No" is expected to store Status 2, the remark, and approver
            // 300.
            string url = "DashboardAppoval?Approve=0&Remark=No&" + U + "&UniquId=";
            Assert.Equal(200, Code(url + 306));
            Assert.Equal("2\tNo\t300", app.Sql("SELECT Status, Remark, ApprovedBy FROM Trans1 WHERE Trans1Id = 306"));
            // A second decision on 306 is refused with 400, as is the unknown id 399.
            Assert.Equal(400, Code(url + 306));
            Assert.Equal(400, Code(url + 399));
        }

        [Fact]
        public void ViewAppoval_ExportsTheReportAsPdf()
        {
            // FilePath is returned relative, so SrcPath resolves it before the file is read as
            // text.
            string pdf = System.IO.File.ReadAllText(AppFixture.SrcPath(
                (string)app.Get(A + "ViewAppoval?UniquId=301&CompanyFlag=1").Body["FilePath"]));
            Assert.StartsWith("%PDF", pdf);
            // The PDF text must contain the selection formula for Trans1Id 301, which ties the
            // export to the requested id.
            Assert.Contains("{Rpt_QuotationList;1.Trans1Id} = 301", pdf);
            Assert.Equal(400, Code("ViewAppoval?UniquId=399&CompanyFlag=1"));
        }

        [Fact]
        public void Masters_Permissions_AndProfile()
        {
            // Whole arrays are compared, so both the names and their order are checked.
            Assert.Equal(new[] { "Sales", "Quotation" }, List("DashboardPermission?" + U));
            Assert.Equal(new[] { "PO", "POR" }, List("TransactionPermission?" + U));
            Assert.Equal(new[] { "Ledger", "Stock" }, List("ReportPermission?CompanyId=301&UserId=300"));
            Assert.Equal(new[] { "Works", "Exports" }, List("getCompanyList?UserId=300", "CompanyName"));
            Assert.Contains("Exports", List("getAllCompanyList", "CompanyName"));
            Assert.Equal(new[] { "Now", "Old" }, List("getFYList?CompanyId=300", "YearName"));
            Assert.Equal(new[] { "Omar", "Zara" }, List("getEmployeeList?CompanyId=300"));
            var body = app.Get(A + "GetProfileDetail?UserId=300").Body;
            // Company name and image path are read from the top level of the body; the unknown
            // user 399 gets 400.
            Assert.Equal("Works /File/z.jpg", $"{body["CompanyName"]} {body["ImagePath"]}");
            Assert.Equal(400, Code("GetProfileDetail?UserId=399"));
        }

        [Fact]
        public void PushNotification_StoresTheUsersToken()
        {
            // The status of this call is not checked; the stored token is checked instead, and an
            // empty token must get 400.
            Code("PushNotification?UserId=300&Token=t1");
            Assert.Equal("t1", app.Sql("SELECT Token FROM UserToken WHERE UserId = 300"));
            Assert.Equal(400, Code("PushNotification?UserId=300&Token="));
        }
    }
}
