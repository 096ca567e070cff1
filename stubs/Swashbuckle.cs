// Stand-in for Swashbuckle (Swashbuckle.Core), which no registry here serves: a Swagger 2.0
// document built from Web API's ApiExplorer at request time, and a plain page listing it.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Newtonsoft.Json.Linq;

namespace Swashbuckle.Application
{
    public static class HttpConfigurationExtensions
    {
        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration config, Action<SwaggerDocsConfig> configure)
        {
            var docsConfig = new SwaggerDocsConfig();
            configure(docsConfig);
            var swagger = new SwaggerEnabledConfiguration(config, docsConfig);
            config.Routes.MapHttpRoute("swagger_docs", "swagger/docs/{apiVersion}", null, null,
                new SwaggerHandler(request => swagger.DocsResponse(request)));
            return swagger;
        }
    }

    public class SwaggerDocsConfig
    {
        public string Version { get; private set; }

        public string Title { get; private set; }

        public void SingleApiVersion(string version, string title)
        {
            Version = version;
            Title = title;
        }
    }

    public class SwaggerUiConfig
    {
    }

    public class SwaggerEnabledConfiguration
    {
        private readonly HttpConfiguration config;
        private readonly SwaggerDocsConfig docsConfig;

        public SwaggerEnabledConfiguration(HttpConfiguration config, SwaggerDocsConfig docsConfig)
        {
            this.config = config;
            this.docsConfig = docsConfig;
        }

        public void EnableSwaggerUi(Action<SwaggerUiConfig> configure)
        {
            configure(new SwaggerUiConfig());
            config.Routes.MapHttpRoute("swagger_ui", "swagger/ui/{*assetPath}", null, null,
                new SwaggerHandler(UiResponse));
        }

        internal HttpResponseMessage DocsResponse(HttpRequestMessage request)
        {
            if ((string)request.GetRouteData().Values["apiVersion"] != docsConfig.Version)
            {
                return new HttpResponseMessage(HttpStatusCode.NotFound);
            }

            var paths = new JObject();
            foreach (ApiDescription api in config.Services.GetApiExplorer().ApiDescriptions)
            {
                string path = "/" + api.RelativePath.Split('?')[0];
                var parameters = new JArray();
                foreach (ApiParameterDescription p in api.ParameterDescriptions)
                {
                    var parameter = new JObject { ["name"] = p.Name };
                    if (p.Source == ApiParameterSource.FromBody)
                    {
                        parameter["in"] = "body";
                        parameter["required"] = true;
                        parameter["schema"] = new JObject { ["type"] = "object" };
                    }
                    else
                    {
                        bool inPath = path.Contains("{" + p.Name + "}");
                        parameter["in"] = inPath ? "path" : "query";
                        parameter["required"] = inPath || p.ParameterDescriptor?.IsOptional == false;
                        parameter["type"] = SwaggerType(p.ParameterDescriptor?.ParameterType ?? typeof(string));
                    }
                    parameters.Add(parameter);
                }

                var item = (JObject)paths[path] ?? new JObject();
                paths[path] = item;
                item[api.HttpMethod.Method.ToLowerInvariant()] = new JObject
                {
                    ["operationId"] = api.ActionDescriptor.ControllerDescriptor.ControllerName + "_" + api.ActionDescriptor.ActionName,
                    ["parameters"] = parameters,
                    ["responses"] = new JObject { ["200"] = new JObject { ["description"] = "OK" } },
                };
            }

            var document = new JObject
            {
                ["swagger"] = "2.0",
                ["info"] = new JObject { ["version"] = docsConfig.Version, ["title"] = docsConfig.Title },
                ["host"] = request.RequestUri.Authority,
                ["basePath"] = "/",
                ["paths"] = paths,
            };
            return new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(document.ToString(), Encoding.UTF8, "application/json"),
            };
        }

        private HttpResponseMessage UiResponse(HttpRequestMessage request)
        {
            if ((string)request.GetRouteData().Values["assetPath"] != "index")
            {
                return new HttpResponseMessage(HttpStatusCode.NotFound);
            }

            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>")
                .Append(WebUtility.HtmlEncode(docsConfig.Title)).Append("</title></head><body>\n<h1>")
                .Append(WebUtility.HtmlEncode(docsConfig.Title)).Append("</h1>\n<p><a href=\"../docs/")
                .Append(WebUtility.HtmlEncode(docsConfig.Version)).Append("\">Swagger document</a></p>\n<ul>\n");
            foreach (ApiDescription api in config.Services.GetApiExplorer().ApiDescriptions)
            {
                html.Append("<li>").Append(api.HttpMethod.Method).Append(" /")
                    .Append(WebUtility.HtmlEncode(api.RelativePath.Split('?')[0])).Append("</li>\n");
            }
            html.Append("</ul>\n</body></html>\n");
            return new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(html.ToString(), Encoding.UTF8, "text/html"),
            };
        }

        private static string SwaggerType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
            {
                return "integer";
            }
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
            {
                return "number";
            }
            return type == typeof(bool) ? "boolean" : "string";
        }
    }

    internal class SwaggerHandler : HttpMessageHandler
    {
        private readonly Func<HttpRequestMessage, HttpResponseMessage> respond;

        public SwaggerHandler(Func<HttpRequestMessage, HttpResponseMessage> respond)
        {
            this.respond = respond;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return Task.FromResult(respond(request));
        }
    }
}
