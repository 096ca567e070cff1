/*
 * Sets up Web API with JSON-only formatting, attribute routes plus two convention routes, the
 * exception filter, the request logging handler and open CORS.
 */
using CalriTor.Models.Filter;
using System.Web.Http;

namespace CalriTor
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Clearing first removes the default XML formatter, so responses are written as JSON
            // whatever the Accept header asks for.
            config.Formatters.Clear();
            config.Formatters.Add(new System.Net.Http.Formatting.JsonMediaTypeFormatter());

            // Web API routes
            config.MapHttpAttributeRoutes();
            config.Filters.Add(new ExceptionHandlingAttribute());
            config.MessageHandlers.Add(new RequestLoggingHandler());

            // Both routes fix the controller in their defaults, so api/V1/Employee/X calls action
            // X on EmployeeController and api/V1/Dashboard/X calls it on DashboardV1Controller.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/V1/Employee/{action}/{id}",
                defaults: new { id = RouteParameter.Optional, Controller = "Employee" }
               
            );
            config.Routes.MapHttpRoute(
              name: "VersionV1",
              routeTemplate: "api/V1/Dashboard/{action}/{id}",
              defaults: new { id = RouteParameter.Optional, Controller = "DashboardV1" }
             
          );
            var cors = new System.Web.Http.Cors.EnableCorsAttribute("*", "*", "*");
            config.EnableCors(cors);

        }
    }
}
