/*
 * Checks behaviour shared by every request rather than one action: JSON replies, request and
 * exception logging, CORS, and the Swagger document and page. Each test sends a request through
 * the fixture and then inspects the status, headers or body. Some tests read log files written
 * under the app's source path.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace CalriTor.Tests
{
    [Collection("app")]
    public class PipelineTests
    {
        readonly AppFixture app;

        public PipelineTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void Responses_AreJson_EvenWhenXmlIsAsked()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "api/V1/Employee/CheckStatus?UserId=100");
            // Even with an XML Accept header, the body must parse as JSON with Message "Active".
            request.Headers.Add("Accept", "application/xml");
            var (status, body) = app.Send(request);
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Active", (string)body["Message"]);
        }

        [Fact]
        public void RequestLog_MasksPasswordsInBodiesAndQueries()
        {
            // One password sits in a nested object of a failing image request, and another in a
            // login query. Both must be hidden in DataLog.txt.
            app.Post("SaveEmployeeImage", new { EmployeeId = 0, ImageData = "", Login = new { UserPassword = "secret-77" } });
            app.Get("api/V1/Employee/UserLogin?UserName=asha&UserPassword=query-secret-55&DeviceId=phone-1");
            string log = File.ReadAllText(AppFixture.SrcPath("File/App_Requested_Data/Logs/DataLog.txt"));
            // The nested body field is written as "***", and neither secret value may appear
            // anywhere in the log.
            Assert.Contains("\"UserPassword\": \"***\"", log);
            Assert.DoesNotContain("secret-77", log);
            Assert.DoesNotContain("query-secret-55", log);
        }

        [Fact]
        public void ExceptionLog_GetsABlock_WhenAnActionThrows()
        {
            // An unparsable FromDate makes the action throw. The reply is 500, and
            // ExceptionLog.txt gains a block naming controller DashboardV1 and the action.
            var (status, _) = app.Get("api/V1/Dashboard/PressingInstructionReport?CompanyId=1&UserId=100&FromDate=not-a-date&ToDate=x&Type=1");
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            string log = File.ReadAllText(AppFixture.SrcPath("files/ErrorLog/ExceptionLog.txt"));
            Assert.Contains("CONTROLLER: DashboardV1 ==> ACTION: PressingInstructionReport", log);
        }

        [Fact]
        public void Cors_AnswersPreflight_AndMarksResponses()
        {
            var preflight = new HttpRequestMessage(HttpMethod.Options, "api/V1/Employee/CheckStatus?UserId=100");
            preflight.Headers.Add("Origin", "http://app.example");
            preflight.Headers.Add("Access-Control-Request-Method", "GET");
            // Raw returns the HttpResponseMessage itself, which is needed here to read the
            // response headers.
            HttpResponseMessage response = app.Raw(preflight);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The preflight carries Origin and the requested method, and it must get 200 with GET
            // among the allowed methods.
            Assert.Contains("GET", string.Join(",", response.Headers.GetValues("Access-Control-Allow-Methods")));

            var request = new HttpRequestMessage(HttpMethod.Get, "api/V1/Employee/CheckStatus?UserId=100");
            request.Headers.Add("Origin", "http://app.example");
            // GetValues throws if the header is absent, and the value must be the wildcard "*".
            Assert.Equal("*", string.Join(",", app.Raw(request).Headers.GetValues("Access-Control-Allow-Origin")));
        }

        [Fact]
        public void Swagger_DescribesTheActions_AndServesItsPage()
        {
            var (status, body) = app.Get("swagger/docs/v1");
            Assert.Equal(HttpStatusCode.OK, status);
            // The document's title must be CalriTor, and it must list GET operations for both
            // paths.
            Assert.Equal("CalriTor", (string)body["info"]["title"]);
            Assert.NotNull(body["paths"]["/api/V1/Employee/UserLogin"]["get"]);
            Assert.NotNull(body["paths"]["/api/V1/Dashboard/ViewAppoval"]["get"]);
            // The UI page's HTML must contain the UserLogin path.
            Assert.Contains("/api/V1/Employee/UserLogin", app.Raw(new HttpRequestMessage(HttpMethod.Get, "swagger/ui/index")).Content.ReadAsStringAsync().Result);
        }
    }
}
