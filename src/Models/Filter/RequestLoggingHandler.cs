using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;

namespace CalriTor.Models.Filter
{
    public class RequestLoggingHandler : DelegatingHandler
    {
        // The value of each query or form field whose name contains "password".
        private static readonly Regex PasswordValue = new Regex("(?<=password[^&=?]*=)[^&]*", RegexOptions.IgnoreCase);

        /// <summary>
        /// Logs the request body or query string to a file, then passes the request on once. Any
        /// logging failure is swallowed, so logging never stops a request.
        /// </summary>
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
        {
            bool passedOn = false;
            try
            {
                string requestData = string.Empty;
                object parsedRequestData = null;

                // Read request content for POST, PUT, PATCH
                if (request.Method == HttpMethod.Post ||
                    request.Method == HttpMethod.Put ||
                    request.Method.Method.Equals("PATCH", StringComparison.OrdinalIgnoreCase))
                {
                    // ReadAsStringAsync buffers the body, so the controller can still read it
                    // afterwards.
                    if (request.Content != null)
                        requestData = await request.Content.ReadAsStringAsync();
                }
                // Include GET, DELETE query strings
                else if (request.Method == HttpMethod.Get || request.Method == HttpMethod.Delete)
                {
                    requestData = request.RequestUri.Query;
                }
                // Skip logging if there's no data
                if (string.IsNullOrWhiteSpace(requestData) || requestData.Trim() == "?")
                {
                    // Empty bodies and a bare "?" query are passed on without logging, once.
                    passedOn = true;
                    return await base.SendAsync(request, cancellationToken);
                }

                // Try to parse JSON
                if (!string.IsNullOrWhiteSpace(requestData))
                {
                    try
                    {
                        parsedRequestData = JToken.Parse(requestData);
                    }
                    catch
                    {
                        // Data that is not JSON, such as a query string, is logged as raw text, its passwords masked.
                        parsedRequestData = PasswordValue.Replace(requestData, "***");
                    }
                }

                // Mask password values before they reach the log
                if (parsedRequestData is JContainer container)
                {
                    // ToList takes the matches before any value changes. Any property whose name
                    // contains "password", such as "NewPassword", is masked at any depth.
                    foreach (var property in container.Descendants().OfType<JProperty>()
                        .Where(p => p.Name.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0).ToList())
                    {
                        property.Value = "***";
                    }
                }
             
                string logFolder = HttpContext.Current.Server.MapPath("~/File/App_Requested_Data/Logs");
                if (!Directory.Exists(logFolder))
                    Directory.CreateDirectory(logFolder);

                string logFile = Path.Combine(logFolder, "DataLog.txt");

                if (File.Exists(logFile))
                {
                    DateTime lastWriteTime = File.GetLastWriteTime(logFile);
                    // A log last written more than 4 days ago is emptied, not rotated. Each write
                    // updates the time, so a log that is written often keeps growing.
                    if (lastWriteTime < DateTime.Now.AddDays(-4))
                    {
                        // Clear contents if file is older than 4 days
                        File.WriteAllText(logFile, string.Empty);
                    }
                }
                else
                {
                    // Create the file if it doesn't exist
                    using (File.Create(logFile)) { }
                }
                var logEntry = new
                {
                    RequestedUri = PasswordValue.Replace(request.RequestUri.ToString(), "***"),
                    RequestedMethodType = request.Method.Method,
                    RequestedData = parsedRequestData,
                    DateTime = DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt")
                };

                string jsonLog = JsonConvert.SerializeObject(logEntry, Formatting.Indented);
                File.AppendAllText(logFile, jsonLog + Environment.NewLine + "----------------------" + Environment.NewLine);
            }
           catch when (!passedOn)
            {
            }

            // Continue processing
            return await base.SendAsync(request, cancellationToken);
        }
    }

}
