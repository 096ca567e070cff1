/*
 * Tests service-call and AMC visit endpoints under api/V1/Dashboard: lookup lists, dashboard tabs,
 * call details, and the start, done and pending steps of a visit. Get returns the body and Post
 * returns only its Message. Visit reads a visit's status, amount, file count and the call's
 * StatusId in one joined query. StartDoneAndPending takes visit 904 through start and close, then
 * marks visit 905 of the same call pending.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace CalriTor.Tests
{
    [Collection("app")]
    public class ServiceTests
    {
        /// <summary>
        /// U ends with "UserId=" so callers append the user id. Dec puts the December 2026 range in
        /// front of it, so Dec + "101" ends with "&amp;CompanyId=1&amp;UserId=101".
        /// </summary>
        const string U = "CompanyId=1&UserId=", Dec = "FromDate=2026-12-01&ToDate=2026-12-31&" + U;
        readonly AppFixture app;

        public ServiceTests(AppFixture app)
        {
            this.app = app;
        }

        JsonNode Get(string url) => app.Get("api/V1/Dashboard/" + url).Body;

        string Post(string url, object body = null) => (string)app.Post("api/V1/Dashboard/" + url, body).Body["Message"];

        /// <summary>
        /// The LEFT JOIN keeps a visit that has no files, and COUNT(FileName) then gives 0.
        /// </summary>
        string Visit(int id) => app.Sql("SELECT Status, Amount, COUNT(FileName), StatusId FROM AMCVisit JOIN ServiceCall USING (ServiceId) " +
            "LEFT JOIN VisitFile USING (AMCVisitId) WHERE AMCVisitId = " + id);

        // Each row's first value.
        [Theory]
        [InlineData("getServiceStatusList", "1,2,3")]
        [InlineData("getPriorityList", "4,5,6")]
        [InlineData("getTypeList?CompanyId=1", "900,901")]
        [InlineData("getSubTypeList?CompanyId=1&masterName=AMC", "902,903")]
        [InlineData("getServiceCoordinatorList?CompanyId=1&masterName=", "100,102")]
        [InlineData("getServicePersonList?CompanyId=1&masterName=a", "102,101")]
        [InlineData("ServiceDashboardList?UniquId=&SearchText=&ServiceType=&FinancialYearId=1&PageNumber=1&PageSize=2&" + U + "101", "900,901")]
        [InlineData("AssignVisitDateList?" + U + "101", "2026-12-05,2026-12-06")]
        [InlineData("ViewAssignVisits?CalenderDate=2026-12-05&" + U + "101", "900,901")]
        [InlineData("ViewAssignVisitsFilter?TabID=0&SearchText=Apex&" + Dec + "101", "900,902")]
        [InlineData("ViewVisitScheduleReportList?SalesPerson=101,102&ViewType=0&" + Dec + "1", "900,901,903,902")]
        [InlineData("ViewVisitScheduleReportViewList?FromDate=2026-12-05&SalePersonId=101&ViewType=0&" + U + "1", "900,901")]
        [InlineData("ViewAssignCompanyWiseVisit?" + U + "1", "900,901,903,902")]
        [InlineData("ViewAssignCompanyWiseVisitReport?TabID=1&SearchText=&" + Dec + "1", "900,903")]
        public void Lists_GiveTheirRows(string url, string rows) =>
            Assert.Equal(rows, string.Join(",", Get(url).AsObject().First(p => p.Value is JsonArray).Value.AsArray().Select(r => r.AsObject().First().Value)));

        [Fact]
        public void ServiceDashboardAndDetails_GiveTabsAndCalls()
        {
            // Tab counts are 2, 0 and 1, in tab order.
            Assert.Equal("2,0,1", string.Join(",", Get("ServiceDashboardTab?" + U + "101")["TabList"].AsArray().Select(t => t["Count"])));
            string tab = "ServiceDashboardDetail?FinancialYearId=1&" + U + "101&TabID=", call = "ServiceDetails?" + U + "1&ServiceId=";
            // TabID ends the string, so 1 and 9 are appended. Tab 1 counts 2 calls.
            Assert.Equal(2, (int)Get(tab + 1)["Count"]);
            Assert.Equal("Tab Not Found", (string)Get(tab + 9));
            // Call 900's customer, subtype and coordinator are read from the top level of the
            // body.
            JsonNode detail = Get(call + 900);
            Assert.Equal("Apex Qtr Asha Rao", $"{detail["CustomerName"]} {detail["SubTypeName"]} {detail["Coordinator"]}");
            Assert.Equal("Service Not Found", (string)Get(call + 999)["Message"]);
        }

        [Fact]
        public void StartDoneAndPending_CloseOnlyStartedVisits()
        {
            // The same body, with amount 15.5 and two file names, is posted both before and after
            // the start.
            var done = new { isReceiveAmount = true, Amount = 15.5m, FileUploadList = new[] { new { FileName = "a" }, new { FileName = "b" } },
                ServiceId = 904, AMCVisitId = 904 };
            // Closing a visit that has not started is refused.
            Assert.Equal("Visit Not Started", Post("DoneAndCloseService", done));
            string start = "StartService?Location=Gate&ServiceId=904&AMCVisitId=904&CompanyId=2&UserId=102";
            Assert.Equal("Success", Post(start));
            // A second start is refused with one message that covers both an unknown visit and one
            // already started.
            Assert.Equal("Visit Not Found or Already Started", Post(start));
            Assert.Equal("Success", Post("DoneAndCloseService", done));
            // The expected row is Done with amount 15.50, two files, and call StatusId 3.
            Assert.Equal("Done\t15.50\t2\t3", Visit(904));
            Assert.Equal("Success", Post("PendingAndCloseService", new { ServiceId = 904, AMCVisitId = 905 }));
            // The pending visit keeps a NULL amount and no files, and the call's StatusId becomes
            // 2.
            Assert.Equal("Pending\tNULL\t0\t2", Visit(905));
        }
    }
}
