using System.Web.Http;
using WebActivatorEx;
using CalriTor;
using Swashbuckle.Application;

[assembly: PreApplicationStartMethod(typeof(SwaggerConfig), "Register")]


namespace CalriTor
{
    public class SwaggerConfig
    {
        public static void Register()
        {
            var thisAssembly = typeof(SwaggerConfig).Assembly;

            // Exposes a single API version, "v1", titled CalriTor; the UI lambda is empty, so the
            // default UI settings apply.
            GlobalConfiguration.Configuration
                .EnableSwagger(c => c.SingleApiVersion("v1", "CalriTor"))
                .EnableSwaggerUi(c =>
                {

                });
        }
    }
}
