/*
 * Runs AutofacConfig.Configure, then hands WebApiConfig.Register to GlobalConfiguration, in that
 * order, when the application starts.
 */
using CalriTor.App_Start;
using System.Web.Http;

namespace CalriTor
{
    public class WebApiApplication : System.Web.HttpApplication
    {
 
        protected void Application_Start()
        {
            AutofacConfig.Configure();                
            GlobalConfiguration.Configure(WebApiConfig.Register);

        }
    }
}
