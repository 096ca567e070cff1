/*
 * Tests stock-collection endpoints under api/V1/Dashboard: inward and outward saves, stock checks,
 * lists, rack assignment and removal, QR-label use, part-code search and PDF reports. Msg folds a
 * reply into one "status message" string, e.g. "400 Product Not In Stock", so one assertion checks
 * both. The tests share company 1's ProductCollection rows. RackAndRemove removes collection 803,
 * and QRLabels_AreUsedOnce uses up label Q1, so those checks rely on the rows being present before
 * they run.
 */
using System.Net;
using Xunit;

namespace CalriTor.Tests
{
    [Collection("app")]
    public class StockTests
    {
        readonly AppFixture app;
        const string D = "api/V1/Dashboard/";

        public StockTests(AppFixture app)
        {
            this.app = app;
        }

        string Msg(string url)
        {
            var (status, body) = app.Get(D + url);
            // The status is cast to int so 200 reads as "200". A body without Message leaves
            // nothing after the space.
            return (int)status + " " + body["Message"];
        }

        [Fact]
        public void Collections_Save()
        {
            // The same body, quantity 4 of product 801, is saved once as inward and once as
            // outward.
            var body = new { CompanyId = 1, CollectionDate = "2026-12-01", Products = new[] { new { ProductId = 801, Qty = 4 } } };
            app.Post(D + "InwardCollection", body);
            app.Post(D + "OutwardCollection", body);
            // The two rows with Qty 4 must be InOrOut 1 and 2, one inward and one outward.
            Assert.Equal("1\n2", app.Sql("SELECT InOrOut FROM ProductCollection WHERE Qty = 4 ORDER BY 1"));
        }

        [Theory]
        [InlineData("In", 899, "200 Success")]
        [InlineData("In", 800, "400 Product Already In Stock")]
        [InlineData("Out", 800, "200 Success")]
        [InlineData("Out", 899, "400 Product Not In Stock")]
        public void Checks_FollowStock(string way, int id, string message)
        {
            // way + "wardCollectionCheck" yields InwardCollectionCheck or OutwardCollectionCheck.
            // Product 800 is in stock and 899 is not, so each is refused on one side only.
            Assert.Equal(message, Msg(way + "wardCollectionCheck?ProductId=" + id));
        }

        [Fact]
        public void Lists_FilterRows()
        {
            // Collection type 1 in January 2025 lists two rows, and part EC-800's tally sheet page
            // 1 also has two.
            Assert.Equal(2, app.Get(D + "CollectionList?CompanyId=1&CollectionType=1&FromDate=2025-01-01&ToDate=2025-01-31").Body["CollectionData"].AsArray().Count);
            Assert.Equal(2, app.Get(D + "TallySheetList?CompanyId=1&PartCode=EC-800&Type=1&PageNumber=1").Body["TallySheetData"].AsArray().Count);
        }

        [Fact]
        public void RackAndRemove()
        {
            // The rack update succeeds first. After collection 803 is removed, the same update
            // gets 400 and a second removal answers "Collection Not Found".
            string rack = D + "UpdateRackSection?ProductCollectionId=803&RackSectionId=7&UserId=1&CompanyId=1";
            app.Post(rack);
            Assert.Equal("7", app.Sql("SELECT RackSectionId FROM ProductCollection WHERE ProductCollectionId = 803"));
            app.Post(D + "RemoveCollection?UniquId=803");
            Assert.Equal("Collection Not Found", (string)app.Post(D + "RemoveCollection?UniquId=803").Body["Message"]);
            Assert.Equal(HttpStatusCode.BadRequest, app.Post(rack).Status);
        }

        [Fact]
        public void QRLabels_AreUsedOnce()
        {
            // UniqueID goes last. An unused label first returns its part code.
            string chk = "ChkQRUniqueID?CollectionType=2&CompanyId=1&UserId=1&UniqueID=";
            Assert.Equal("EC-801", (string)app.Get(D + chk + "Q1").Body["PartCode"]);
            app.Post(D + "SaveStockQRBased", new { CompanyId = 1, CollectionType = 2, qrList = new[] { new { UniqueID = "Q1" } } });
            // Q1 is saved as product 801 with quantity 3, although the request sends only the
            // label.
            Assert.Equal("801\t3", app.Sql("SELECT ProductId, Qty FROM ProductCollection WHERE UniqueID = 'Q1'"));
            // After saving, Q1 is "QR Code Already Used", and the unknown Q9 is "Invalid QR Code".
            Assert.Equal("400 QR Code Already Used", Msg(chk + "Q1"));
            Assert.Equal("400 Invalid QR Code", Msg(chk + "Q9"));
        }

        [Fact]
        public void GetPartCode_Finds()
        {
            // The prefix EC-80 matches more than one part, and the second row is EC-801.
            Assert.Equal("EC-801", (string)app.Get(D + "GetPartCode?CompanyId=1&MasterValue=EC-80").Body["CustomerList"][1]["Name"]);
            // No match still returns 200, with "No Records Found".
            Assert.Equal("200 No Records Found", Msg("GetPartCode?CompanyId=1&MasterValue=ZZ"));
        }

        [Theory]
        [InlineData("TallySheetDetailReport?PartCode=EC-800&Type=1", "TallyProductWiseReport.rpt", "@PartCode = EC-800")]
        [InlineData("PressingInstructionReport?UserId=1&FromDate=2026-12-01&ToDate=2026-12-31&Type=1", "PressingInstructionReport.rpt", "@ToDate = 31/Dec/2026")]
        [InlineData("AccPreviewReport?Name=Cash&DateFrom=2026-04-01&DateTo=2026-12-31&UserId=1", "AccLedger.rpt", "@AccountName = Cash")]
        public void Reports_WritePdfs(string url, string report, string parameter)
        {
            // Each PDF must name its .rpt layout and one parameter value. The date 2026-12-31
            // appears as 31/Dec/2026.
            string pdf = System.IO.File.ReadAllText(AppFixture.SrcPath((string)app.Get(D + url + "&CompanyId=1").Body["FilePath"]));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains(report, pdf);
            Assert.Contains(parameter, pdf);
            // Appending CompanyId=0 after the other parameters is refused with 400 and "Please
            // Select CompanyId".
            Assert.Equal("400 Please Select CompanyId", Msg(url + "&CompanyId=0"));
        }
    }
}
