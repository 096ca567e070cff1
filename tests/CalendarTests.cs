/*
 * Exercises calendar, lead, customer, contact and ledger endpoints under api/V1/Dashboard through
 * the shared fixture. Each test builds a URL from the Api prefix and sends it with app.Get or
 * app.Post. It then checks the JSON body, the HTTP status or a follow-up app.Sql query. The
 * expected values depend on database rows for company and user 400 and notification 401.
 * Add_SavesRowAndFile also writes new ContactLead rows and files.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using Xunit;

namespace CalriTor.Tests
{
    /// <summary>
    /// xUnit runs the classes of the "app" collection one after another, not in parallel, so their
    /// writes to the one database do not interleave.
    /// </summary>
    [Collection("app")]
    public class CalendarTests
    {
        const string Api = "api/V1/Dashboard/";
        readonly AppFixture app;

        public CalendarTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// The field parameter defaults to "Name". Cases name another key, such as TaskDate or
        /// LeadCount, when their rows carry a different column.
        /// </summary>
        [Theory]
        [InlineData("DashboardCalender?MonthId=12&YearId=2026", "2026-12-03,2026-12-09", "TaskDate")]
        [InlineData("DashboardCalenderTask?Date=2026-12-03", "Call,Visit", "Subject")]
        [InlineData("LeadDashboard?", "2,1", "LeadCount")]
        [InlineData("LeadDashboardList?LeadType=1", "Desai,Rao")]
        [InlineData("CustomerList?CustomerType=1&IsSalePerson=false", "Patel,Patil")]
        [InlineData("CustomerList?CustomerType=1&IsSalePerson=true", "Patel")]
        [InlineData("SalesPersonList?", "Amit,Kiran")]
        [InlineData("SourceList?", "Call,Web")]
        [InlineData("ProjectMasterList?", "Agra,Pune")]
        [InlineData("ContactLeadList?PageNumber=1", "Patil,Shah,Patil")]
        [InlineData("ContactLeadList?PageNumber=2", "")]
        [InlineData("SearchContactLeadList?Search=sh", "Shah")]
        [InlineData("ViewContactHistoryList?UniquId=400&PageNumber=1", "Order,Rates", "SubjectDescription")]
        [InlineData("GetSubject?CustomerName=Patil", "Order,Rates")]
        [InlineData("AccountLedgerNameList?masterName=pat", "Patel,Patil")]
        public void List_GivesRows(string url, string expected, string field = "Name")
        {
            // The suffix is appended to every URL, so each case ends with "?" or a parameter. For
            // example, "SourceList?" becomes "SourceList?&CompanyId=400&...". The list is the
            // body's single array-valued property, and Single throws if there is none or more than
            // one.
            JsonArray list = app.Get(Api + url + "&CompanyId=400&UserId=400&ContactType=1").Body.AsObject().Single(p => p.Value is JsonArray).Value.AsArray();
            // Rows are joined with commas in response order, so order is checked too. An empty
            // array gives "", as PageNumber=2 expects, and duplicates stay, as in
            // "Patil,Shah,Patil".
            Assert.Equal(expected, string.Join(",", list.Select(x => x[field].ToString())));
        }

        [Fact]
        public void Checks_KnowOnlyRealRows()
        {
            // AlertType goes last so one base URL covers both the found case (1) and the "Task Not
            // Found" case (2).
            string url = Api + "DashboardTaskDetail?CompanyId=400&NotificationId=400&AlertType=";
            Assert.Equal("Quote", (string)app.Get(url + "1").Body["Description"]);
            Assert.Equal("Task Not Found", (string)app.Get(url + "2").Body["Message"]);
            url = Api + "DashboardTaskDone?AlertType=1&NotificationId=";
            // Marking notification 401 done must return 200 and set its IsDone to 1, while the
            // unknown id 499 gets 400.
            Assert.Equal(HttpStatusCode.OK, app.Get(url + "401").Status);
            Assert.Equal("1", app.Sql("SELECT IsDone FROM Notification WHERE NotificationId = 401"));
            Assert.Equal(HttpStatusCode.BadRequest, app.Get(url + "499").Status);
            // CompanyId ends the URL, so the ledger name Steel is checked under company 400, where
            // it exists, and under company 1, where it does not.
            url = Api + "ValAccountLedgerName?UserId=400&masterName=Steel&CompanyId=";
            Assert.Equal(HttpStatusCode.OK, app.Get(url + "400").Status);
            Assert.Equal("Account Ledger Name Not Found", (string)app.Get(url + "1").Body["Message"]);
        }

        [Theory]
        [InlineData("AddContact", true, "UERG", "1")]
        [InlineData("AddContact", false, "UERG", "2")]
        [InlineData("AddNewLead", true, null, "2")]
        public void Add_SavesRowAndFile(string job, bool isContact, string file, string type)
        {
            // The name joins the job and the flag, e.g. "AddContactTrue", so each case can find
            // its own row by Name.
            string name = job + isContact;
            // Expected ContactType is 1 for a contact and 2 otherwise, and also 2 for AddNewLead
            // even though IsContact is true.
            app.Post(Api + job, new { Name = name, File = file, FileType = "pdf", CompanyId = 401, IsContact = isContact });
            // The query's columns come back tab-separated, so row[0] is ContactType and row[1] is
            // FilePath.
            string[] row = app.Sql($"SELECT ContactType, FilePath FROM ContactLead WHERE Name = '{name}'").Split('\t');
            Assert.Equal(type, row[0]);
            // With a file, the text stored at FilePath must read "PDF". AddNewLead sends no file,
            // so its path is not read.
            if (file != null)
                Assert.Equal("PDF", File.ReadAllText(AppFixture.SrcPath(row[1])));
        }
    }
}
