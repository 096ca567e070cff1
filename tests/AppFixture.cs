using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace CalriTor.Tests
{
    /// <summary>
    /// Resets the database from db/ and tests/data/, starts the program with start.sh on free ports,
    /// and stops it when the tests are done.
    /// </summary>
    public class AppFixture : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Database;
        readonly Process server;
        readonly HttpClient client;

        public AppFixture()
        {
            Database = Regex.Match(File.ReadAllText(Path.Combine(Root, "src/Web.config")), @"Database=(\w+)").Groups[1].Value;
            Run("bash", "db/setup.sh " + Database);
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "tests/data"), "*.sql").OrderBy(f => f))
                Run("bash", $"-c \"mysql -uroot {Database} < '{file}'\"");

            int port = FreePort();
            var start = new ProcessStartInfo("bash", "start.sh " + port) { WorkingDirectory = Root, RedirectStandardOutput = true };
            start.Environment["FCGI_PORT"] = FreePort().ToString();
            server = Process.Start(start);
            client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/"), Timeout = TimeSpan.FromSeconds(120) };
            for (int i = 0; ; i++)
            {
                try
                {
                    if (client.GetAsync("swagger/docs/v1").Result.StatusCode == HttpStatusCode.OK)
                        break;
                }
                catch (Exception) when (i < 120) { }
                Thread.Sleep(1000);
            }
        }

        public (HttpStatusCode Status, JsonNode Body) Get(string url) => Send(new HttpRequestMessage(HttpMethod.Get, url));

        public (HttpStatusCode Status, JsonNode Body) Post(string url, object json = null) =>
            Send(new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(json == null ? "" : System.Text.Json.JsonSerializer.Serialize(json), Encoding.UTF8, "application/json")
            });

        public HttpResponseMessage Raw(HttpRequestMessage request) => client.SendAsync(request).Result;

        public (HttpStatusCode Status, JsonNode Body) Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = Raw(request);
            string text = response.Content.ReadAsStringAsync().Result;
            return (response.StatusCode, text.Length == 0 ? null : JsonNode.Parse(text));
        }

        /// <summary>Runs SQL against the test database and gives back its output, tab-separated.</summary>
        public string Sql(string sql) => Run("mysql", $"-uroot -N {Database} -e \"{sql}\"").Trim();

        public static string SrcPath(string path) => Path.Combine(Root, "src", path.TrimStart('/'));

        static string Run(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { WorkingDirectory = Root, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"{file} {arguments}: {error}");
                return output;
            }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public void Dispose()
        {
            server.Kill(true);
            client.Dispose();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture> { }
}
