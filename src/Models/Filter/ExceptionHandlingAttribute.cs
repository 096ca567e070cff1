using System;
using System.Web.Http.Filters;
using System.Net.Http;
using System.IO;
using System.Web;

namespace CalriTor.Models.Filter
{
    public class ExceptionHandlingAttribute : ExceptionFilterAttribute
    {
        private static readonly object LogLock = new object();

        /// <summary>
        /// Appends one block for each unhandled action exception. context.Response is left unset,
        /// so the default error response still goes out.
        /// </summary>
        public override void OnException(HttpActionExecutedContext context)
        {
            // Get Action and Controller names from context
            string actionName = context.ActionContext.ActionDescriptor.ActionName;
            string controllerName = context.ActionContext.ControllerContext.ControllerDescriptor.ControllerName;

            // Create your own log string
            string logMessage = $@"DATE : {DateTime.Now}
-----------------------------
CONTROLLER: {controllerName} ==> ACTION: {actionName} 
ON EXCEPTION ==> {context.Exception.Message}	 ==> {context.Exception.Source}
Uri ==> {context.Request.RequestUri.AbsoluteUri}
===============================================================================================================
";

            // Write log to file
            string logPath = HttpContext.Current.Server.MapPath("~/files/ErrorLog/ExceptionLog.txt");
            // Relies on HttpContext.Current. The folder is made when missing, and one action writes at a time.
            Directory.CreateDirectory(Path.GetDirectoryName(logPath));
            lock (LogLock) File.AppendAllText(logPath, logMessage);
        }
    }

}
