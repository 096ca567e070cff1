/*
 * Exposes dashboard, meeting, lead, attendance, leave, collection, service-visit and report
 * operations as Web API actions. Most actions pass their arguments to the dashboard repository on
 * the injected unit of work and turn the returned Message into the status: exactly "Success" gives
 * 200 with the model, anything else gives 400 with the model or only its message text. POST
 * actions that take contract objects first map them to model types with the injected AutoMapper.
 * Four report actions render Crystal Reports templates against the configured SQL Server database
 * and return the site path of a PDF written under ~/File.
 */
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using AutoMapper;
using CalriTor.BussinessLogic.Interfaces.UnitOfWork;
using CalriTor.Contract;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using System.IO;
using CalriTor.Model;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System;
using System.Collections.Generic;
using CrystalDecisions.Shared;
using DashboardV1 = CalriTor.Model.DashboardV1;
using CommanResponse = CalriTor.Model.CommanResponse;
using AttendanceStatus = CalriTor.Model.AttendanceStatus;
using ServiceDetail = CalriTor.Model.ServiceDetail;
using ViewMeetingDetailReportListV1 = CalriTor.Model.ViewMeetingDetailReportListV1;

namespace CalriTor.Controllers
{
    /// <summary>
    /// Both fields are readonly and set only in the constructor, so no per-request data lives on
    /// the instance. The report actions and SaveTemporaryFiles still read and write
    /// HttpContext.Current, so they only work inside a live ASP.NET request.
    /// </summary>
    public class DashboardV1Controller : ApiController
    {
        /// <summary>
        /// Turns posted contract objects into the model types the repository takes. It is used only
        /// by the actions that receive a body object, such as EndMeeting, AddContact, the
        /// collection saves and the service-closing calls.
        /// </summary>
        private readonly IMapper mappingService;
        /// <summary>
        /// Gives access to DashboardRepository, which every action except the three fixed report
        /// actions calls. ViewAppoval also uses it, to fetch the record whose PDF it prints.
        /// </summary>
        private readonly IDashboardUnitOfWork dashboardUnitOfWork;
        /// <summary>
        /// The Web API dependency resolver has to supply both arguments. Every action dereferences
        /// these fields without checking them.
        /// </summary>
        public DashboardV1Controller(IMapper mappingService, IDashboardUnitOfWork dashboardUnitOfWork)
        {
            this.mappingService = mappingService;
            this.dashboardUnitOfWork = dashboardUnitOfWork;
        }

        /// <summary>
        /// Gets the dashboard summary for one company and user from the repository's
        /// DashboardDetail.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DashboardDetail(int CompanyId, int UserId)
        {
            DashboardV1 response = await this.dashboardUnitOfWork.DashboardRepository.DashboardDetail(CompanyId, UserId);

            HttpResponseMessage reply;
            // Message is compared with exactly "Success" (ordinal and case-sensitive). Null,
            // "success" or any error text all fall to the 400 branch. There the body is only the
            // message string, so the client gets a bare JSON string instead of the model.
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Works like DashboardDetail but also takes the financial year FYearId and calls the
        /// repository's OtherDashboardDetail. A failure again returns only the message text.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> OtherDashboardDetail(int CompanyId, int UserId, int FYearId)
        {
            DashboardV1 response = await dashboardUnitOfWork.DashboardRepository.OtherDashboardDetail(CompanyId, UserId, FYearId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Returns one page of dashboard rows for a user and company, filtered by transaction type
        /// TTypeId. PageNumber is passed on unchanged, so where numbering starts and how big a page
        /// is are decided in the repository.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DashboardList(int UserId, int TTypeId, int CompanyId, int PageNumber)
        {
            DashboardListV1 response = await dashboardUnitOfWork.DashboardRepository.DashboardList(UserId, TTypeId, CompanyId, PageNumber);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Adds the text filters CustomerName and No to the paged list. Both strings are forwarded
        /// as received, so the repository decides how they match (exact, partial or ignored when
        /// blank).
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DashboardListWithFilter(string CustomerName, string No, int UserId, int TTypeId, int CompanyId, int PageNumber)
        {
            DashboardListV1 response = await dashboardUnitOfWork.DashboardRepository.DashboardListWithFilter(CustomerName, No, UserId, TTypeId, CompanyId, PageNumber);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Financial-year version of DashboardListWithFilter. The arguments keep the same order
        /// with FYearId added last, and the call goes to OtherDashboardListWithFilter.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> OtherDashboardListWithFilter(string CustomerName, string No, int UserId, int TTypeId, int CompanyId, int PageNumber, int FYearId)
        {
            DashboardListV1 response = await dashboardUnitOfWork.DashboardRepository.OtherDashboardListWithFilter(CustomerName, No, UserId, TTypeId, CompanyId, PageNumber, FYearId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Builds a PDF for one transaction. The repository first returns the record's TransType,
        /// QtyType, Einvoice flag, CompanyId and attention name, and these pick the template. The
        /// template is then bound to the configured database, limited to UniquId, exported to disk,
        /// and its path is returned in the model's FilePath. CompanyFlag 1 selects the Union
        /// template and file folders, any other value the Elite ones. isDiscount only changes
        /// anything for TransType "42".
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewAppoval(int UniquId, int CompanyFlag, bool isDiscount = true)
        {
            // The catch rethrows whatever is raised. A failure to load the template, bind it or
            // export it therefore goes to Web API's exception handling and does not become a 400
            // reply.
            try
            {
                // Only UniquId is sent to the repository. The CompanyId used for the output folder
                // comes from the returned record, not from the caller.
                CalriTor.Model.ViewApprovalV1 response = await dashboardUnitOfWork.DashboardRepository.ViewAppoval(UniquId);
                HttpResponseMessage reply;
                // A lookup that is not Success skips all report work and returns 400 with the
                // whole model. The dashboard list actions above send only the message in that
                // case.
                if (response.Message == "Success")
                {
                    // These hold the template file name, the output subfolder, the template root
                    // and the output root. The TransType and CompanyFlag checks below fill them
                    // in.
                    string ReportName = string.Empty;
                    string FolderName = string.Empty;
                    string ReportPath = string.Empty;
                    string FilePathCompanyFlag = string.Empty;

                    // Handling the ReportName and FolderName in accordance with Transtype 
                    if (response.TransType == "42")
                    {
                        // For TransType "42" the default template is Quotation.rpt. Passing
                        // isDiscount=false switches to QuotationDiscount.rpt. The output folder is
                        // Quotation in both cases.
                        ReportName = "Quotation.rpt";
                        if (!isDiscount)
                        {
                            ReportName = "QuotationDiscount.rpt";
                        }
                        FolderName = "Quotation";
                    }
                    else if (response.TransType == "3")
                    {
                        // TransTypes "3", "54", "45" and "57" each map to one template named after
                        // its output folder (PO, POR, OA, DC). No other field affects the choice.
                        ReportName = "PO.rpt";
                        FolderName = "PO";
                    }
                    else if (response.TransType == "54")
                    {
                        ReportName = "POR.rpt";
                        FolderName = "POR";
                    }
                    else if (response.TransType == "45")
                    {
                        ReportName = "OA.rpt";
                        FolderName = "OA";
                    }
                    else if (response.TransType == "57")
                    {
                        ReportName = "DC.rpt";
                        FolderName = "DC";
                    }
                    else if (response.TransType == "23")
                    {
                        // For TransType "23" two fields choose among four Sale templates. QtyType
                        // 0 or 1 uses the plain layouts and any other QtyType the Qty layouts;
                        // Einvoice 0 picks the NoEInv version. Example: QtyType 2 with Einvoice 0
                        // ends at SalesNoEInvQty.rpt, and QtyType 1 with Einvoice 5 gives
                        // SalesInvoice.rpt.
                        if (response.QtyType == 0 || response.QtyType == 1)
                        {
                            if (response.Einvoice == 0)
                            {
                                ReportName = "SalesNoEInv.rpt";
                                FolderName = "Sale";
                            }
                            else
                            {
                                ReportName = "SalesInvoice.rpt";
                                FolderName = "Sale";
                            }
                        }
                        else
                        {
                            // SalesInvoiceQty.rpt is set first and replaced when Einvoice is 0.
                            // The final name therefore depends on both assignments running in this
                            // order.
                            ReportName = "SalesInvoiceQty.rpt";
                            FolderName = "Sale";

                            if (response.Einvoice == 0)
                            {
                                ReportName = "SalesNoEInvQty.rpt";
                                FolderName = "Sale";
                            }
                        }
                    }
                    // END Handling the ReportName and FolderName in accordance with Transtype 
                    ReportPath = CompanyFlag == 1 ? "UnionReports" : "EliteReports";
                    // CompanyFlag 1 selects Union for both the template root (set just above) and
                    // the output root. Any other value, including 0 or a negative, selects Elite.
                    FilePathCompanyFlag = CompanyFlag == 1 ? "UnionFiles" : "EliteFiles";

                    string FilePath = string.Empty;
                    string file = string.Empty;

                    // The output folder is
                    // ~/File/{Union|Elite}Files/{CompanyId}/Report/{FolderName}/{UniquId}/. For
                    // example, company 7, folder PO and record 1200 with CompanyFlag 2 give
                    // ~/File/EliteFiles/7/Report/PO/1200/.
                    FilePath = "~/File/" + FilePathCompanyFlag + "/" + response.CompanyId.ToString() + "/Report/" + FolderName + "/" + UniquId.ToString() + "/";
                    // MapPath turns the app-relative folder into a physical path. CreateDirectory
                    // builds every missing level, so the first report for a new company or record
                    // needs no folders made in advance.
                    if (!System.IO.Directory.Exists(HttpContext.Current.Server.MapPath("~/File/" + FilePathCompanyFlag + "/" + response.CompanyId.ToString() + "/Report/" + FolderName + "/" + UniquId.ToString() + "/")))
                    {
                        System.IO.Directory.CreateDirectory(HttpContext.Current.Server.MapPath(FilePath));
                    }

                    // The name is the record id, an underscore and the time formatted as
                    // dd_MM_yyyy hh_mm_ss_ffff with its one space removed, so the year runs
                    // straight into the two-digit 12-hour hour. The path is built before the
                    // template loads because the same app-relative string is passed to the report
                    // as @QuotFile.
                    file = FilePath + UniquId.ToString() + "_" + DateTime.Now.ToString("dd_MM_yyyy hh_mm_ss_ffff").Replace(" ", "") + ".pdf";
                    using CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    rd.Load(System.IO.Path.Combine(HttpContext.Current.Server.MapPath("~/Reports/" + ReportPath), ReportName));
                    // One ConnectionInfo is filled from configuration and shared by every table in
                    // the main report and its subreports. All of them therefore read from the same
                    // server, database and login.
                    CrystalDecisions.Shared.ConnectionInfo connection = new CrystalDecisions.Shared.ConnectionInfo();
                    AssignConnection(connection);
                    // Rebinding each table of the main report makes it query the configured server
                    // and database with the configured credentials, not the logon saved in the
                    // .rpt file.
                    foreach (CrystalDecisions.CrystalReports.Engine.Table table in rd.Database.Tables)
                    {
                        AssignTableConnection(table, connection);
                    }
                    // Subreport tables are not part of rd.Database.Tables. Every section is
                    // therefore scanned for subreport objects, and each one is opened so its
                    // tables can be rebound too.
                    foreach (CrystalDecisions.CrystalReports.Engine.Section section in rd.ReportDefinition.Sections)
                    {
                        foreach (CrystalDecisions.CrystalReports.Engine.ReportObject reportObject in section.ReportObjects)
                        {
                            if (reportObject.Kind == CrystalDecisions.Shared.ReportObjectKind.SubreportObject)
                            {
                                CrystalDecisions.CrystalReports.Engine.SubreportObject subReport = (CrystalDecisions.CrystalReports.Engine.SubreportObject)reportObject;
                                // OpenSubreport returns the embedded subreport as its own
                                // ReportDocument. Its tables are rebound with the same shared
                                // connection as the main report.
                                CrystalDecisions.CrystalReports.Engine.ReportDocument subDocument = subReport.OpenSubreport(subReport.SubreportName);
                                foreach (CrystalDecisions.CrystalReports.Engine.Table table in subDocument.Database.Tables)
                                {
                                    AssignTableConnection(table, connection);
                                }
                            }
                        }
                    }
                    // Title gets the output folder name, for example "Sale" or "PO". @QuotFile
                    // gets the app-relative path, still starting with ~, where the PDF will be
                    // written.
                    rd.SetParameterValue("Title", FolderName);
                    rd.SetParameterValue("@QuotFile", file);
                    // @AliasName takes the attention name from the record the repository returned.
                    rd.SetParameterValue("@AliasName", response.KindAttn);

                    // @isDiscount follows the caller only for quotations. Every other TransType
                    // gets true.
                    if (response.TransType == "42")
                    {
                        rd.SetParameterValue("@isDiscount", isDiscount);
                    }
                    else
                    {
                        rd.SetParameterValue("@isDiscount", true);
                    }

                    // For TransTypes 45, 3, 56, 57 and 23, @TTypeID gets the TransType as an
                    // integer. Each of these is a string of digits, so Convert.ToInt32 turns, for
                    // example, "23" into 23.
                    if (response.TransType == "45" || response.TransType == "3" || response.TransType == "56" || response.TransType == "57" || response.TransType == "23")
                    {
                        rd.SetParameterValue("@TTypeID", Convert.ToInt32(response.TransType));
                    }

                    if (response.TransType == "42")
                    {
                        // Quotations also set @Trans1Id inside the first subreport, found at index
                        // 0 of rd.Subreports. This throws if a quotation template has no
                        // subreport.
                        rd.SetParameterValue("@Trans1Id", UniquId, rd.Subreports[0].Name);
                    }

                    if (response.TransType == "45" || response.TransType == "3" || response.TransType == "56" || response.TransType == "57" || response.TransType == "23")
                    {
                        // For the invoice-style types, the selection formula keeps only
                        // Rpt_Invoices rows with this Trans1Id. For example, record 1200 gives
                        // ({Rpt_Invoices;1.Trans1Id} = 1200).
                        rd.RecordSelectionFormula = "({Rpt_Invoices;1.Trans1Id} = " + UniquId.ToString() + ")";
                    }

                    if (response.TransType == "42")
                    {
                        // Quotations filter Rpt_QuotationList the same way. POR ("54") matches
                        // neither branch, so it has no selection formula and is limited only by
                        // the @Trans1Id parameter set next.
                        rd.RecordSelectionFormula = "({Rpt_QuotationList;1.Trans1Id} = " + UniquId.ToString() + ")";
                    }
                    // @Trans1Id is set on the main report for every type. For quotations this
                    // comes after the subreport value set above.
                    rd.SetParameterValue("@Trans1Id", UniquId);
                    // Buffering is turned off and the content and headers of the current ASP.NET
                    // response are cleared before the export. The PDF itself goes to disk, and the
                    // JSON reply is built afterwards by Request.CreateResponse.
                    HttpContext.Current.Response.Buffer = false;
                    HttpContext.Current.Response.ClearContent();
                    HttpContext.Current.Response.ClearHeaders();
                    // ExportToDisk runs the report queries and writes the PDF to the mapped
                    // physical path. Any failure throws here and reaches the catch above.
                    rd.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, HttpContext.Current.Server.MapPath(file));
                    // Close and Dispose release the report document as soon as the export ends,
                    // before the reply is built.
                    rd.Close();
                    rd.Dispose();
                    // Removing ~ turns ~/File/... into /File/..., a path relative to the site
                    // root. For example, the client gets /File/EliteFiles/7/Report/PO/1200/
                    // followed by the generated file name.
                    response.FilePath = file.Replace("~", "");

                    reply = Request.CreateResponse(HttpStatusCode.OK, response);
                }
                else
                    reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

                return reply;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies the user id, password, server and database from the named connection string into
        /// a Crystal ConnectionInfo. If that entry is missing from configuration, the indexer
        /// returns null and reading ConnectionString throws.
        /// </summary>
        public static void AssignConnection(CrystalDecisions.Shared.ConnectionInfo connection)
        {
            string connectionString = ConfigurationManager.ConnectionStrings["CalriTor"].ConnectionString;
            // SqlConnectionStringBuilder parses the string, so keys written under any accepted
            // alias (Server or Data Source, Database or Initial Catalog) end up in the typed
            // properties read below.
            SqlConnectionStringBuilder str = new SqlConnectionStringBuilder(connectionString);
            connection.UserID = str.UserID;
            connection.Password = str.Password;
            connection.ServerName = str.DataSource;
            connection.DatabaseName = str.InitialCatalog;
        }
        /// <summary>
        /// Points one table at the shared connection. The table's current LogOnInfo is read, its
        /// ConnectionInfo replaced, and the result handed back through ApplyLogOnInfo; changing the
        /// copy without that call would not affect the table.
        /// </summary>
        public static void AssignTableConnection(CrystalDecisions.CrystalReports.Engine.Table table, CrystalDecisions.Shared.ConnectionInfo connection)
        {
            TableLogOnInfo tableLogonInfo = table.LogOnInfo;
            tableLogonInfo.ConnectionInfo = connection;
            table.ApplyLogOnInfo(tableLogonInfo);
        }

        /// <summary>
        /// Records an approval decision, the Approve value with a Remark, for record UniquId on
        /// behalf of UserId in CompanyId. A reply that is not Success returns 400 with the whole
        /// response model.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DashboardAppoval(int UniquId, int Approve, string Remark, int CompanyId, int UserId)
        {
            CommanResponse response = await dashboardUnitOfWork.DashboardRepository.DashboardAppoval(UniquId, Approve, Remark, CompanyId, UserId);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets calendar data for one month. MonthId and YearId are forwarded exactly as given, so
        /// any range check on them, such as 1 to 12 for the month, happens in the repository.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DashboardCalender(int MonthId, int YearId, int CompanyId, int UserId)
        {
            DashboardCalenderV1 response = await dashboardUnitOfWork.DashboardRepository.DashboardCalender(MonthId, YearId, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets the tasks for a single day. Date arrives as a string and is passed on without
        /// parsing, so its format has to match what the repository expects.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DashboardCalenderTask(string Date, int CompanyId, int UserId)
        {
            DashboardCalenderTaskV1 response = await dashboardUnitOfWork.DashboardRepository.DashboardCalenderTask(Date, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets the detail of one notification. AlertType is sent with NotificationId and
        /// CompanyId, and the repository decides how that combination is looked up.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DashboardTaskDetail(int NotificationId, int AlertType, int CompanyId)
        {
            DashboardTaskDetailV1 response = await dashboardUnitOfWork.DashboardRepository.DashboardTaskDetail(NotificationId, AlertType, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Marks a notification task as done. Only NotificationId and AlertType reach the
        /// repository; no company or user is passed.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DashboardTaskDone(int NotificationId, int AlertType)
        {
            CommanResponse response = await dashboardUnitOfWork.DashboardRepository.DashboardTaskDone(NotificationId, AlertType);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets the lead dashboard summary for a company and user. A failure returns 400 with the
        /// whole model.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> LeadDashboard(int CompanyId, int UserId)
        {
            LeadDashboardV1 response = await dashboardUnitOfWork.DashboardRepository.LeadDashboard(CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Lists the leads of one LeadType within a company. No paging argument is sent.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> LeadDashboardList(int CompanyId, int LeadType)
        {
            LeadDashboardListV1 response = await dashboardUnitOfWork.DashboardRepository.LeadDashboardList(CompanyId, LeadType);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Lists customers of one CustomerType. IsSalePerson and UserId are forwarded together, so
        /// the repository can limit the list to the caller's own customers.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> CustomerList(int CompanyId, int CustomerType, bool IsSalePerson, int UserId)
        {
            CustomerDetailV1 response = await dashboardUnitOfWork.DashboardRepository.CustomerList(CompanyId, CustomerType, IsSalePerson, UserId);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Creates a meeting through SaveStartMeeting, the same repository call StartMeeting and
        /// EndMeeting use. Here the meeting Id argument is 0 and the attachment list is null, while
        /// the other two actions pass an existing Id. isFromService defaults to 0 when the query
        /// omits it.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> AddMeeting(string CustomerName, string Location, string StartDate, string StartTime, string Remark, string ContactPerName, string ContactPerNo, string NewCustomerName, int CompanyId, int UserId, int CustomerType, int isFromService = 0)
        {
            // Arguments are matched by position. CustomerName, Location, StartDate, StartTime,
            // Remark, ContactPerName, ContactPerNo and NewCustomerName come first, then CompanyId,
            // UserId, the meeting Id, CustomerType, isFromService and the file list.
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.SaveStartMeeting(CustomerName, Location, StartDate, StartTime, Remark, ContactPerName, ContactPerNo, NewCustomerName, CompanyId, UserId, 0, CustomerType, isFromService, null);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Starts an existing meeting identified by Id. Only Location and UserId are real values:
        /// the other text arguments are "", and CompanyId, CustomerType and isFromService are 0.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> StartMeeting(int Id, string Location, int UserId)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.SaveStartMeeting("", Location, "", "", "", "", "", "", 0, UserId, Id, 0, 0, null);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Ends a meeting from a posted body. The mapped model supplies Location, Remark, UserId,
        /// Id, isFromService and FileUploadList, and the other SaveStartMeeting arguments are blank
        /// or 0. Unlike StartMeeting, this passes Remark, attachments and isFromService.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> EndMeeting(CalriTor.Contract.AddMeeting addMeeting)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.AddMeeting>(addMeeting);

            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.SaveStartMeeting("", modelRequest.Location, "", "", modelRequest.Remark, "", "", "", 0, modelRequest.UserId, modelRequest.Id, 0, modelRequest.isFromService, modelRequest.FileUploadList);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Returns the meetings for one start date with their attachments nested inside. The
        /// repository gives the meetings and a flat attachment list, and the loops below put each
        /// attachment under the meeting with the same Id.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewMeetingList(string StartDate, int CompanyId, int UserId, int isFromService = 0)
        {
            ViewMeetingListV1 response = await dashboardUnitOfWork.DashboardRepository.ViewMeetingList(StartDate, CompanyId, UserId, isFromService);
            HttpResponseMessage reply;

            // This runs before the Message check, so MeetingList, MeetingAttachmentList and each
            // meeting's own MeetingAttachmentList must not be null even when the lookup fails. The
            // work is meetings times attachments comparisons: 20 meetings and 50 attachments make
            // 1000 Id checks.
            foreach (var meeting in response.MeetingList)
            {
                // An attachment whose Id matches no meeting is not placed anywhere. If two
                // meetings share an Id, both receive the same attachment objects.
                foreach (var attachment in response.MeetingAttachmentList.Where(x => x.Id == meeting.Id))
                {
                    meeting.MeetingAttachmentList.Add(attachment);
                }
            }

            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets one meeting by Id. A failure returns 400 with the whole MeetingDetail model.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewMeeting(int Id)
        {
            MeetingDetail response = await this.dashboardUnitOfWork.DashboardRepository.ViewMeeting(Id);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Cancels a meeting, passing only its Id. Cancel and delete are separate repository calls,
        /// and each decides what happens to the stored meeting.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> CancelMeeting(int Id)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.CancelMeeting(Id);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Deletes a meeting by Id through its own repository call, apart from CancelMeeting.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> DeleteMeeting(int Id)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.DeleteMeeting(Id);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Gets a paged attendance report for employee Id. Fromdate and Todate stay strings, so
        /// parsing the dates and applying PageNumber happen in the repository.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> AttendanceReport(int Id, string Fromdate, string Todate, int PageNumber)
        {
            AttendanceDetailReport response = await dashboardUnitOfWork.DashboardRepository.AttendanceReport(Id, Fromdate, Todate, PageNumber);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets an employee's file attachments for one financial year. FinancialYearID, AccountId
        /// and ComId are passed in that same order.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetEmpFileAttachment(int FinancialYearID, int AccountId, int ComId)
        {
            GetEmpFileAttachment response = await dashboardUnitOfWork.DashboardRepository.GetEmpFileAttachment(FinancialYearID, AccountId, ComId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Calls the repository's EmployeeAttendanceSummary, whose name differs from this action's.
        /// EmployeeId, the two date strings and ComId keep their order.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetEmployeeAttendanceSummary(int EmployeeId, string FromDate, string ToDate, int ComId)
        {
            EmployeeAttendanceSummary response = await dashboardUnitOfWork.DashboardRepository.EmployeeAttendanceSummary(EmployeeId, FromDate, ToDate, ComId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Lists the companies available to UserId. A failure returns 400 with the whole
        /// CompanyList model.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getCompanyList(int UserId)
        {
            CompanyList response = await dashboardUnitOfWork.DashboardRepository.getCompanyList(UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Lists the financial years of CompanyId.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getFYList(int CompanyId)
        {
            FYList response = await dashboardUnitOfWork.DashboardRepository.getFYList(CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Maps the posted contract to a NewContactLead model and passes thirteen of its fields to
        /// AddContact by position: Name through SubjectDescription, then CompanyId, UserId and
        /// IsContact. The file content and FileType arrive in the same body.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> AddContact(CalriTor.Contract.NewContactLead contactLead)
        {
            var newContactLead = mappingService.Map<CalriTor.Model.NewContactLead>(contactLead);
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.AddContact(newContactLead.Name, newContactLead.Salesperson,
            newContactLead.Source, newContactLead.Project, newContactLead.ContactPerson, newContactLead.Email,
            newContactLead.MobileNo, newContactLead.File, newContactLead.FileType, newContactLead.SubjectDescription,
            newContactLead.CompanyId, newContactLead.UserId, newContactLead.IsContact);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Sales-person lookup for one company.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> SalesPersonList(int CompanyId)
        {
            SalesPersonData response = await dashboardUnitOfWork.DashboardRepository.SalesPersonList(CompanyId);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Source lookup for one company, with the same Success/400 handling as the other lookups.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> SourceList(int CompanyId)
        {
            SourceData response = await dashboardUnitOfWork.DashboardRepository.SourceList(CompanyId);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Project lookup for one company.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ProjectMasterList(int CompanyId)
        {
            ProjectMasterData response = await dashboardUnitOfWork.DashboardRepository.ProjectMasterList(CompanyId);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets the dashboard permissions of a user in a company. Like the dashboard actions, a
        /// failure sends only the message text.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DashboardPermission(int CompanyId, int UserId)
        {
            DashboardPermissionList response = await this.dashboardUnitOfWork.DashboardRepository.DashboardPermission(CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Gets a paged list of contacts or leads, chosen by ContactType. A failure returns only
        /// the message.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ContactLeadList(int CompanyId, int ContactType, int PageNumber)
        {
            ContactLeadListV1 response = await this.dashboardUnitOfWork.DashboardRepository.ContactLeadList(CompanyId, ContactType, PageNumber);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Searches contacts or leads by the Search text. Unlike ContactLeadList, no PageNumber is
        /// sent.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> SearchContactLeadList(string Search, int CompanyId, int ContactType)
        {
            ContactLeadListV1 response = await this.dashboardUnitOfWork.DashboardRepository.SearchContactLeadList(Search, CompanyId, ContactType);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Gets the paged history of the contact or lead identified by UniquId. It returns the same
        /// model type as the list actions.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewContactHistoryList(int UniquId, int CompanyId, int ContactType, int PageNumber)
        {
            ContactLeadListV1 response = await this.dashboardUnitOfWork.DashboardRepository.ViewContactHistoryList(UniquId, CompanyId, ContactType, PageNumber);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Gets the current attendance state of one employee. Here the AttendanceStatus type is the
        /// model alias from the using list, while the action shares its name.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> AttendanceStatus(int EmployeeId)
        {
            AttendanceStatus response = await dashboardUnitOfWork.DashboardRepository.AttendanceStatus(EmployeeId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Gets transaction-level permissions. It returns the same DashboardPermissionList type as
        /// DashboardPermission but calls a different repository method.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> TransactionPermission(int CompanyId, int UserId)
        {
            DashboardPermissionList response = await this.dashboardUnitOfWork.DashboardRepository.TransactionPermission(CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Stores a push-notification Token for UserId. This is a GET, so the token travels in the
        /// query string.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> PushNotification(int UserId, string Token)
        {
            PushNotification response = await this.dashboardUnitOfWork.DashboardRepository.PushNotification(UserId, Token);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Gets subject data for CustomerName. A failure returns only the message text.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetSubject(string CustomerName)
        {
            GetLeadSubject response = await this.dashboardUnitOfWork.DashboardRepository.GetSubject(CustomerName);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Lists the employees of CompanyId.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getEmployeeList(int CompanyId)
        {
            EmployeeList response = await dashboardUnitOfWork.DashboardRepository.getEmployeeList(CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Maps the posted filter contract to a model and passes the whole object to
        /// MeetingReportDetail. The filter fields themselves are read in the repository.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> MeetingDetailReport(CalriTor.Contract.MeetingDetailReport meetingDetail)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.MeetingDetailReport>(meetingDetail);
            MeetingReportData response = await this.dashboardUnitOfWork.DashboardRepository.MeetingReportDetail(modelRequest);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Takes the same contract type as MeetingDetailReport but calls ViewMeetingDetailList.
        /// Both return MeetingReportData.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> ViewMeetingDetailList(CalriTor.Contract.MeetingDetailReport meetingDetail)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.MeetingDetailReport>(meetingDetail);
            MeetingReportData response = await dashboardUnitOfWork.DashboardRepository.ViewMeetingDetailList(modelRequest);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// InOrOut is set to 1 after mapping, replacing whatever the client sent. OutwardCollection
        /// sets 2, and both save through SaveCollection, so this field alone marks the direction.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> InwardCollection(CalriTor.Contract.ItemCollection itemCollection)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.ItemCollection>(itemCollection);
            modelRequest.InOrOut = 1;
            CommanResponse response = await dashboardUnitOfWork.DashboardRepository.SaveCollection(modelRequest);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Mirror of InwardCollection with InOrOut set to 2.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> OutwardCollection(CalriTor.Contract.ItemCollection itemCollection)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.ItemCollection>(itemCollection);
            modelRequest.InOrOut = 2;
            CommanResponse response = await dashboardUnitOfWork.DashboardRepository.SaveCollection(modelRequest);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Checks a product for inward collection. The second argument 1 follows the same direction
        /// values as InOrOut in the save actions.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> InwardCollectionCheck(int ProductId)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.CheckCollection(ProductId, 1);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Outward check, passing direction 2 to CheckCollection.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> OutwardCollectionCheck(int ProductId)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.CheckCollection(ProductId, 2);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Lists collections of one CollectionType between FromDate and ToDate. The dates are
        /// passed through as strings.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> CollectionList(int CompanyId, int CollectionType, string FromDate, string ToDate)
        {
            CollectionList response = await this.dashboardUnitOfWork.DashboardRepository.CollectionList(CompanyId, CollectionType, FromDate, ToDate);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Removes a collection entry. UniquId comes from the query string even though this is a
        /// POST.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> RemoveCollection(int UniquId)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.RemoveCollection(UniquId);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets the profile of UserId.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetProfileDetail(int UserId)
        {
            ProfileData response = await dashboardUnitOfWork.DashboardRepository.GetProfileDetail(UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// The first argument is always the fixed string "62". Only CompanyId and FinancialYearId
        /// change between calls, and the next leave form number comes back in a SingleResponse.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetMaxLeaveFormNo(int CompanyId, int FinancialYearId)
        {
            SingleResponse response = await dashboardUnitOfWork.DashboardRepository.GetMaxLeaveFormNo("62", CompanyId, FinancialYearId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Autocomplete search for employees by partial EmployeeName within CompanyId.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetEmployeeAssignLeave(string EmployeeName, int CompanyId)
        {
            AutoCompleteList response = await dashboardUnitOfWork.DashboardRepository.GetEmployeeAssignLeave(EmployeeName, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets one employee's leave detail for LeaveType up to LeaveToDt. UniquId is forwarded
        /// with them, and all the strings are passed as received.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetEmployeeLeaveDetail(string LeaveType, string EmployeeName, int UniquId, int CompanyId, string LeaveToDt)
        {
            EmployeeLeaveDetail response = await dashboardUnitOfWork.DashboardRepository.GetEmployeeLeaveDetail(LeaveType, EmployeeName, UniquId, CompanyId, LeaveToDt);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Loads the data needed to open a leave form for EmployeeId. A failure returns 400 with
        /// the whole LeaveForm model.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetPageLoadLeaveFormData(int EmployeeId, int CompanyId, int UserId)
        {
            CalriTor.Model.LeaveForm response = await dashboardUnitOfWork.DashboardRepository.GetPageLoadLeaveFormData(EmployeeId, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Maps the posted leave form contract to its model and saves it in one repository call.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> SaveLeaveForm(CalriTor.Contract.LeaveForm leaveForm)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.LeaveForm>(leaveForm);
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.SaveLeaveForm(modelRequest);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Month and Year are always sent as empty strings. Only EmployeeId, flag and CompanyId can
        /// narrow the list from this endpoint.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> LeaveFormList(int EmployeeId, int flag, int CompanyId)
        {
            string Month = string.Empty;
            string Year = string.Empty;

            LeaveFormList response = await dashboardUnitOfWork.DashboardRepository.LeaveFormList(EmployeeId, flag, Month, Year, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Lists every company; it takes no arguments.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getAllCompanyList()
        {
            CompanyList response = await dashboardUnitOfWork.DashboardRepository.getAllCompanyList();

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Runs synchronously and always uses the Elite template and file roots. CompanyId 0 skips
        /// the report and returns 400 with "Please Select CompanyId"; any other value produces a
        /// PDF of PressingInstructionReport.rpt and returns its site path.
        /// </summary>
        [HttpGet]
        public HttpResponseMessage PressingInstructionReport(int CompanyId, int UserId, string FromDate, string ToDate, int Type)
        {
            HttpResponseMessage reply;

            CalriTor.Contract.ViewApprovalV1 responses = new CalriTor.Contract.ViewApprovalV1();
            if (CompanyId != 0)
            {
                string ReportName = "PressingInstructionReport.rpt";
                string FolderName = "PressingInstruction";
                string ReportPath = "EliteReports";
                string FilePathCompanyFlag = "EliteFiles";

                string FilePath = string.Empty;
                string file = string.Empty;

                // This folder has no record level and no trailing slash. For company 7 it is
                // ~/File/EliteFiles/7/Report/PressingInstruction, and the file name below adds the
                // slash itself.
                FilePath = "~/File/" + FilePathCompanyFlag + "/" + CompanyId.ToString() + "/Report/" + FolderName;
                if (!System.IO.Directory.Exists(HttpContext.Current.Server.MapPath("~/File/" + FilePathCompanyFlag + "/" + CompanyId.ToString() + "/Report/" + FolderName)))
                {
                    System.IO.Directory.CreateDirectory(HttpContext.Current.Server.MapPath(FilePath));
                }

                // The file name starts with CompanyId, not a record id, followed by the same
                // timestamp format as in ViewAppoval.
                file = FilePath + "/" + CompanyId.ToString() + "_" + DateTime.Now.ToString("dd_MM_yyyy hh_mm_ss_ffff").Replace(" ", "") + ".pdf";
                using CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rd.Load(System.IO.Path.Combine(HttpContext.Current.Server.MapPath("~/Reports/" + ReportPath), ReportName));
                CrystalDecisions.Shared.ConnectionInfo connection = new CrystalDecisions.Shared.ConnectionInfo();
                AssignConnection(connection);
                // Rebinds the main-report tables and then every subreport's tables to the
                // configured database, as in ViewAppoval.
                foreach (CrystalDecisions.CrystalReports.Engine.Table table in rd.Database.Tables)
                {
                    AssignTableConnection(table, connection);
                }
                foreach (CrystalDecisions.CrystalReports.Engine.Section section in rd.ReportDefinition.Sections)
                {
                    foreach (CrystalDecisions.CrystalReports.Engine.ReportObject reportObject in section.ReportObjects)
                    {
                        if (reportObject.Kind == CrystalDecisions.Shared.ReportObjectKind.SubreportObject)
                        {
                            CrystalDecisions.CrystalReports.Engine.SubreportObject subReport = (CrystalDecisions.CrystalReports.Engine.SubreportObject)reportObject;
                            CrystalDecisions.CrystalReports.Engine.ReportDocument subDocument = subReport.OpenSubreport(subReport.SubreportName);
                            foreach (CrystalDecisions.CrystalReports.Engine.Table table in subDocument.Database.Tables)
                            {
                                AssignTableConnection(table, connection);
                            }
                        }
                    }
                }

                rd.SetParameterValue("Title", FolderName);

                // FromDate and ToDate are parsed with Convert.ToDateTime under the server's
                // current culture and sent to the report as dd/MMM/yyyy text. A string that cannot
                // be parsed throws FormatException, which is not caught here.
                rd.SetParameterValue("@FromDate", Convert.ToDateTime(FromDate).ToString("dd/MMM/yyyy"));
                rd.SetParameterValue("@ToDate", Convert.ToDateTime(ToDate).ToString("dd/MMM/yyyy"));
                // @CompanyId, @UserId and @Type are passed unchanged. This report sets no
                // selection formula, so the parameters alone decide which rows appear.
                rd.SetParameterValue("@CompanyId", CompanyId);
                rd.SetParameterValue("@UserId", UserId);
                rd.SetParameterValue("@Type", Type);

                // Prepares the live response, exports the PDF to the mapped path and releases the
                // document, in the same order as ViewAppoval.
                HttpContext.Current.Response.Buffer = false;
                HttpContext.Current.Response.ClearContent();
                HttpContext.Current.Response.ClearHeaders();
                rd.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, HttpContext.Current.Server.MapPath(file));
                rd.Close();
                rd.Dispose();
                // The reply model is created here from scratch, so only Message and FilePath carry
                // values. FilePath is the site-relative path without the leading ~.
                responses.Message = "Success";
                responses.FilePath = file.Replace("~", "");
                reply = Request.CreateResponse(HttpStatusCode.OK, responses);
            }
            else
            {
                responses.Message = "Please Select CompanyId";
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, responses);
            }
            return reply;
        }

        /// <summary>
        /// Gets a paged tally sheet list for a company, filtered by PartCode and Type.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> TallySheetList(int CompanyId, string PartCode, int Type, int PageNumber)
        {
            TallySheet response = await dashboardUnitOfWork.DashboardRepository.TallySheetList(CompanyId, PartCode, Type, PageNumber);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Same steps as PressingInstructionReport, with TallyProductWiseReport.rpt in the
        /// TallyProductWise folder and Elite roots. CompanyId 0 returns 400 with "Please Select
        /// CompanyId".
        /// </summary>
        [HttpGet]
        public HttpResponseMessage TallySheetDetailReport(string PartCode, int CompanyId, int Type)
        {
            HttpResponseMessage reply;

            CalriTor.Contract.ViewApprovalV1 responses = new CalriTor.Contract.ViewApprovalV1();
            if (CompanyId != 0)
            {
                string ReportName = "TallyProductWiseReport.rpt";
                string FolderName = "TallyProductWise";
                string ReportPath = "EliteReports";
                string FilePathCompanyFlag = "EliteFiles";

                string FilePath = string.Empty;
                string file = string.Empty;

                FilePath = "~/File/" + FilePathCompanyFlag + "/" + CompanyId.ToString() + "/Report/" + FolderName;
                if (!System.IO.Directory.Exists(HttpContext.Current.Server.MapPath("~/File/" + FilePathCompanyFlag + "/" + CompanyId.ToString() + "/Report/" + FolderName)))
                {
                    System.IO.Directory.CreateDirectory(HttpContext.Current.Server.MapPath(FilePath));
                }

                file = FilePath + "/" + CompanyId.ToString() + "_" + DateTime.Now.ToString("dd_MM_yyyy hh_mm_ss_ffff").Replace(" ", "") + ".pdf";
                using CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rd.Load(System.IO.Path.Combine(HttpContext.Current.Server.MapPath("~/Reports/" + ReportPath), ReportName));
                CrystalDecisions.Shared.ConnectionInfo connection = new CrystalDecisions.Shared.ConnectionInfo();
                AssignConnection(connection);
                foreach (CrystalDecisions.CrystalReports.Engine.Table table in rd.Database.Tables)
                {
                    AssignTableConnection(table, connection);
                }
                foreach (CrystalDecisions.CrystalReports.Engine.Section section in rd.ReportDefinition.Sections)
                {
                    foreach (CrystalDecisions.CrystalReports.Engine.ReportObject reportObject in section.ReportObjects)
                    {
                        if (reportObject.Kind == CrystalDecisions.Shared.ReportObjectKind.SubreportObject)
                        {
                            CrystalDecisions.CrystalReports.Engine.SubreportObject subReport = (CrystalDecisions.CrystalReports.Engine.SubreportObject)reportObject;
                            CrystalDecisions.CrystalReports.Engine.ReportDocument subDocument = subReport.OpenSubreport(subReport.SubreportName);
                            foreach (CrystalDecisions.CrystalReports.Engine.Table table in subDocument.Database.Tables)
                            {
                                AssignTableConnection(table, connection);
                            }
                        }
                    }
                }

                // Only @CompanyId, @PartCode and @Type are set. Unlike the other reports, no Title
                // parameter is assigned.
                rd.SetParameterValue("@CompanyId", CompanyId);
                rd.SetParameterValue("@PartCode", PartCode);
                rd.SetParameterValue("@Type", Type);

                HttpContext.Current.Response.Buffer = false;
                HttpContext.Current.Response.ClearContent();
                HttpContext.Current.Response.ClearHeaders();
                rd.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, HttpContext.Current.Server.MapPath(file));
                rd.Close();
                rd.Dispose();
                responses.Message = "Success";
                responses.FilePath = file.Replace("~", "");
                reply = Request.CreateResponse(HttpStatusCode.OK, responses);
            }
            else
            {
                responses.Message = "Please Select CompanyId";
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, responses);
            }
            return reply;
        }

        /// <summary>
        /// Always answers 200. Message is replaced here: "Success" when CustomerList has any entry
        /// and "No Records Found" when it is empty, whatever the repository set. CustomerList must
        /// not be null.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetPartCode(int CompanyId, string MasterValue)
        {
            CustomerDetailV1 response = await dashboardUnitOfWork.DashboardRepository.GetPartCode(CompanyId, MasterValue);

            if (response.CustomerList.Count() > 0)
            {
                response.Message = "Success";
            }
            else
            {
                response.Message = "No Records Found";
            }
            HttpResponseMessage reply = Request.CreateResponse(HttpStatusCode.OK, response);
            return reply;
        }

        /// <summary>
        /// Loads one leave form by UniquId so it can be edited, returning it as a ViewLeaveForm.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> EditLeaveForm(int UniquId)
        {
            ViewLeaveForm response = await dashboardUnitOfWork.DashboardRepository.EditLeaveForm(UniquId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Deletes the leave form UniquId.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> DeleteLeaveForm(int UniquId)
        {
            CommanResponse response = await dashboardUnitOfWork.DashboardRepository.DeleteLeaveForm(UniquId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Uses the same NewContactLead contract as AddContact but forwards eleven fields. Project
        /// and IsContact are not passed to AddNewLead.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> AddNewLead(CalriTor.Contract.NewContactLead contactLead)
        {
            var newContactLead = mappingService.Map<CalriTor.Model.NewContactLead>(contactLead);
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.AddNewLead(newContactLead.Name,
            newContactLead.Salesperson, newContactLead.Source,
            newContactLead.ContactPerson, newContactLead.Email,
            newContactLead.MobileNo,
            newContactLead.File, newContactLead.FileType, newContactLead.SubjectDescription,
            newContactLead.CompanyId, newContactLead.UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Lists the leave forms of a company filtered by the Approve value. A failure returns only
        /// the message.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> LeaveFormAppovalList(int CompanyId, int Approve)
        {
            LeaveFormApprovalList response = await dashboardUnitOfWork.DashboardRepository.LeaveFormAppovalList(CompanyId, Approve);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Changes the approval state of leave form UniquId. ControllerName and ActionName come
        /// from the query and are forwarded as they are, alongside the approver's UserId and
        /// Remark.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ChangeApproveLeaveForm(int UniquId, int Approve, string Remark, int UserId, int CompanyId, string ControllerName, string ActionName)
        {
            CommanResponse response = await dashboardUnitOfWork.DashboardRepository.ChangeApproveLeaveForm(UniquId, Approve, Remark, UserId, CompanyId, ControllerName, ActionName);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Maps the posted stock-by-QR contract to its model and saves it.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> SaveStockQRBased(CalriTor.Contract.StockQRBased stockQRBased)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.StockQRBased>(stockQRBased);
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.SaveStockQRBased(modelRequest);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Moves meeting MeetingId to RescheduledDate, passed as a string, for the given company
        /// and user.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> RescheduledAddMeeting(string RescheduledDate, int MeetingId, int CompanyId, int UserId)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.RescheduledAddMeeting(RescheduledDate, MeetingId, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Lists account ledger names matching masterName for a company and user.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> AccountLedgerNameList(string masterName, int CompanyId, int UserId)
        {
            CustomerDetailV1 response = await dashboardUnitOfWork.DashboardRepository.AccountLedgerNameList(masterName, CompanyId, UserId);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Validates masterName as a ledger name. The answer is carried only by Message: "Success"
        /// gives 200 and anything else 400.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ValAccountLedgerName(string masterName, int CompanyId, int UserId)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.ValAccountLedgerName(masterName, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Tells whether LeaveType needs a file in this company, returning a LeaveTyp model.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> CheckLeaveTypeFileReq(string LeaveType, int CompanyId)
        {
            LeaveTyp response = await dashboardUnitOfWork.DashboardRepository.CheckLeaveTypeFileReq(LeaveType, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Account ledger PDF built from AccLedger.rpt with the Union template and file roots
        /// fixed, so no company flag is involved. CompanyId 0 returns 400 with "Please Select
        /// CompanyId".
        /// </summary>
        [HttpGet]
        public HttpResponseMessage AccPreviewReport(string Name, string DateFrom, string DateTo, int CompanyId, int UserId)
        {
            HttpResponseMessage reply;

            CalriTor.Contract.ViewApprovalV1 responses = new CalriTor.Contract.ViewApprovalV1();
            if (CompanyId != 0)
            {
                string ReportName, FolderName;
                string ReportPath = "UnionReports";
                string FilePathCompanyFlag = "UnionFiles";

                ReportName = "AccLedger.rpt";
                FolderName = "AccLedger";

                string FilePath = string.Empty;
                string file = string.Empty;

                // For company 7 the output folder is ~/File/UnionFiles/7/Report/AccLedger, and the
                // file name adds the slash, the company id and the timestamp.
                FilePath = "~/File/" + FilePathCompanyFlag + "/" + CompanyId.ToString() + "/Report/" + FolderName;
                if (!System.IO.Directory.Exists(HttpContext.Current.Server.MapPath("~/File/" + FilePathCompanyFlag + "/" + CompanyId.ToString() + "/Report/" + FolderName)))
                {
                    System.IO.Directory.CreateDirectory(HttpContext.Current.Server.MapPath(FilePath));
                }

                file = FilePath + "/" + CompanyId.ToString() + "_" + DateTime.Now.ToString("dd_MM_yyyy hh_mm_ss_ffff").Replace(" ", "") + ".pdf";
                using CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rd.Load(System.IO.Path.Combine(HttpContext.Current.Server.MapPath("~/Reports/" + ReportPath), ReportName));
                CrystalDecisions.Shared.ConnectionInfo connection = new CrystalDecisions.Shared.ConnectionInfo();
                AssignConnection(connection);
                foreach (CrystalDecisions.CrystalReports.Engine.Table table in rd.Database.Tables)
                {
                    AssignTableConnection(table, connection);
                }
                foreach (CrystalDecisions.CrystalReports.Engine.Section section in rd.ReportDefinition.Sections)
                {
                    foreach (CrystalDecisions.CrystalReports.Engine.ReportObject reportObject in section.ReportObjects)
                    {
                        if (reportObject.Kind == CrystalDecisions.Shared.ReportObjectKind.SubreportObject)
                        {
                            CrystalDecisions.CrystalReports.Engine.SubreportObject subReport = (CrystalDecisions.CrystalReports.Engine.SubreportObject)reportObject;
                            CrystalDecisions.CrystalReports.Engine.ReportDocument subDocument = subReport.OpenSubreport(subReport.SubreportName);
                            foreach (CrystalDecisions.CrystalReports.Engine.Table table in subDocument.Database.Tables)
                            {
                                AssignTableConnection(table, connection);
                            }
                        }
                    }
                }

                // The dates are passed as the raw strings from the query, unlike
                // PressingInstructionReport, which reformats them.
                rd.SetParameterValue("@AccountName", Name);
                rd.SetParameterValue("@dtfrom", DateFrom);
                rd.SetParameterValue("@dtto", DateTo);
                rd.SetParameterValue("@comid", CompanyId);
                // @Narration, @GSTNo and @SupplierNo are always true, so callers of this endpoint
                // cannot turn them off.
                rd.SetParameterValue("@Narration", true);
                rd.SetParameterValue("@GSTNo", true);
                rd.SetParameterValue("@SupplierNo", true);

                // The same account name, date range and company are repeated into the first two
                // subreports, found by position. The template therefore needs at least two
                // subreports, or the indexer throws.
                rd.SetParameterValue("@AccountName", Name, rd.Subreports[0].Name);
                rd.SetParameterValue("@dtfrom", DateFrom, rd.Subreports[0].Name);
                rd.SetParameterValue("@dtto", DateTo, rd.Subreports[0].Name);
                rd.SetParameterValue("@comid", CompanyId, rd.Subreports[0].Name);

                rd.SetParameterValue("@AccountName", Name, rd.Subreports[1].Name);
                rd.SetParameterValue("@dtfrom", DateFrom, rd.Subreports[1].Name);
                rd.SetParameterValue("@dtto", DateTo, rd.Subreports[1].Name);
                rd.SetParameterValue("@comid", CompanyId, rd.Subreports[1].Name);

                HttpContext.Current.Response.Buffer = false;
                HttpContext.Current.Response.ClearContent();
                HttpContext.Current.Response.ClearHeaders();
                rd.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, HttpContext.Current.Server.MapPath(file));
                rd.Close();
                rd.Dispose();
                responses.Message = "Success";
                responses.FilePath = file.Replace("~", "");
                reply = Request.CreateResponse(HttpStatusCode.OK, responses);
            }
            else
            {
                responses.Message = "Please Select CompanyId";
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, responses);
            }
            return reply;
        }

        /// <summary>
        /// Assigns RackSectionId to collection entry ProductCollectionId, recording the UserId and
        /// CompanyId.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> UpdateRackSection(int ProductCollectionId, int RackSectionId, int UserId, int CompanyId)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.UpdateRackSection(ProductCollectionId, RackSectionId, UserId, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Meeting report list over a date range, filtered by the SalesPerson string and ViewType.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewMeetingDetailReportList(string FromDate, string ToDate, string SalesPerson, int ViewType, int CompanyId, int UserId)
        {
            ViewMeetingDetailReportListV1 response = await dashboardUnitOfWork.DashboardRepository.ViewMeetingDetailReportList(FromDate, ToDate, SalesPerson, ViewType, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Second-level meeting report view for one date and SalePersonId string. It returns the
        /// same model type as ViewMeetingDetailReportList.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewMeetingDetailReportViewList(string FromDate, string SalePersonId, int ViewType, int CompanyId, int UserId)
        {
            ViewMeetingDetailReportListV1 response = await dashboardUnitOfWork.DashboardRepository.ViewMeetingDetailReportViewList(FromDate, SalePersonId, ViewType, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Saves Note text on meeting detail UniquId.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> UpdateNoteMeetingDetail(int UniquId, string Note, int UserId, int CompanyId)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.UpdateNoteMeetingDetail(UniquId, Note, UserId, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets service dashboard data for tab TabID in a financial year. A failure returns only
        /// the message.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ServiceDashboardDetail(int TabID, int CompanyId, int UserId, int FinancialYearId)
        {
            ServiceDashboardV1 response = await dashboardUnitOfWork.DashboardRepository.ServiceDashboardDetail(TabID, CompanyId, UserId, FinancialYearId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// UniquId is a string here. Unlike the other paged lists, the caller also sets PageSize,
        /// and both are forwarded with the search text and ServiceType.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ServiceDashboardList(string UniquId, string SearchText, string ServiceType, int UserId, int CompanyId, int FinancialYearId, int PageNumber, int PageSize)
        {
            ServiceDashboardListV1 response = await dashboardUnitOfWork.DashboardRepository.ServiceDashboardList(UniquId, SearchText, ServiceType, UserId, CompanyId, FinancialYearId, PageNumber, PageSize);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Service status lookup with no arguments.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getServiceStatusList()
        {
            AutoCompleteList response = await dashboardUnitOfWork.DashboardRepository.getServiceStatusList();

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Priority lookup with no arguments.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getPriorityList()
        {
            AutoCompleteList response = await dashboardUnitOfWork.DashboardRepository.getPriorityList();

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Service type lookup for CompanyId.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getTypeList(int CompanyId)
        {
            AutoCompleteList response = await dashboardUnitOfWork.DashboardRepository.getTypeList(CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// The action takes CompanyId before masterName, but the repository call receives them the
        /// other way round: masterName first, then CompanyId.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getSubTypeList(int CompanyId, string masterName)
        {
            AutoCompleteList response = await dashboardUnitOfWork.DashboardRepository.getSubTypeList(masterName, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Service coordinator lookup filtered by masterName.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getServiceCoordinatorList(string masterName, int CompanyId)
        {
            AutoCompleteList response = await dashboardUnitOfWork.DashboardRepository.getServiceCoordinatorList(masterName, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Service person lookup filtered by masterName.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> getServicePersonList(string masterName, int CompanyId)
        {
            AutoCompleteList response = await dashboardUnitOfWork.DashboardRepository.getServicePersonList(masterName, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets the tab set of the service dashboard for a company and user.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ServiceDashboardTab(int CompanyId, int UserId)
        {
            ServiceDashboardTab response = await dashboardUnitOfWork.DashboardRepository.ServiceDashboardTab(CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets the details of service ServiceId for a company and user. A failure returns 400 with
        /// the whole model.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ServiceDetails(int ServiceId, int CompanyId, int UserId)
        {
            ServiceDetail response = await dashboardUnitOfWork.DashboardRepository.ServiceDetails(ServiceId, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets the visits assigned for CalenderDate, passed as a string.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewAssignVisits(string CalenderDate, int CompanyId, int UserId)
        {
            ViewAssignVisits response = await dashboardUnitOfWork.DashboardRepository.ViewAssignVisits(CalenderDate, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Filtered version of ViewAssignVisits: TabID, SearchText and a date range replace the
        /// single calendar date.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewAssignVisitsFilter(int TabID, string SearchText, string FromDate, string ToDate, int CompanyId, int UserId)
        {
            ViewAssignVisits response = await dashboardUnitOfWork.DashboardRepository.ViewAssignVisitsFilter(TabID, SearchText, FromDate, ToDate, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Closes a service as done. Eleven mapped fields go by position, including the payment
        /// fields isReceiveAmount, Amount and ModeofPayment plus the uploaded files and the AMC
        /// visit id.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> DoneAndCloseService(CalriTor.Contract.CloseService closeService)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.CloseService>(closeService);
            CommanResponse response = await dashboardUnitOfWork.DashboardRepository.DoneAndCloseService(modelRequest.Remark, modelRequest.Location, modelRequest.isReceiveAmount, modelRequest.Amount, modelRequest.ModeofPayment, modelRequest.FileUploadList, modelRequest.ServiceId, modelRequest.AMCVisitId, modelRequest.QuotRequired, modelRequest.CompanyId, modelRequest.UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Closes a service as pending. It passes the same fields as DoneAndCloseService without
        /// the three payment values.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> PendingAndCloseService(CalriTor.Contract.CloseService closeService)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.CloseService>(closeService);
            CommanResponse response = await dashboardUnitOfWork.DashboardRepository.PendingAndCloseService(modelRequest.Remark, modelRequest.Location, modelRequest.FileUploadList, modelRequest.ServiceId, modelRequest.AMCVisitId, modelRequest.QuotRequired, modelRequest.CompanyId, modelRequest.UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Checks a scanned QR UniqueID against CollectionType for the company and user.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ChkQRUniqueID(string UniqueID, int CollectionType, int CompanyId, int UserId)
        {
            ChkQRUniqueID response = await this.dashboardUnitOfWork.DashboardRepository.ChkQRUniqueID(UniqueID, CollectionType, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Lists the dates that have assigned visits.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> AssignVisitDateList(int CompanyId, int UserId)
        {
            VisitDateList response = await dashboardUnitOfWork.DashboardRepository.AssignVisitDateList(CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Starts service or AMC visit work at Location for the given ids.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> StartService(string Location, int ServiceId, int AMCVisitId, int CompanyId, int UserId)
        {
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.StartService(Location, ServiceId, AMCVisitId, CompanyId, UserId);
            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            return reply;
        }

        /// <summary>
        /// Visit schedule report over a date range, filtered by SalesPerson and ViewType.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewVisitScheduleReportList(string FromDate, string ToDate, string SalesPerson, int ViewType, int CompanyId, int UserId)
        {
            ViewVisitScheduleReportListV1 response = await dashboardUnitOfWork.DashboardRepository.ViewVisitScheduleReportList(FromDate, ToDate, SalesPerson, ViewType, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Second-level visit schedule view for one date and SalePersonId.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewVisitScheduleReportViewList(string FromDate, string SalePersonId, int ViewType, int CompanyId, int UserId)
        {
            ViewVisitScheduleReportListV1 response = await dashboardUnitOfWork.DashboardRepository.ViewVisitScheduleReportViewList(FromDate, SalePersonId, ViewType, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Company-wise list of assigned visits.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewAssignCompanyWiseVisit(int CompanyId, int UserId)
        {
            ViewAssignCompanyWiseVisitListV1 response = await dashboardUnitOfWork.DashboardRepository.ViewAssignCompanyWiseVisit(CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Filtered company-wise visit report with TabID, SearchText and a date range.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ViewAssignCompanyWiseVisitReport(int TabID, string SearchText, string FromDate, string ToDate, int CompanyId, int UserId)
        {
            ViewAssignCompanyWiseVisitListV1 response = await dashboardUnitOfWork.DashboardRepository.ViewAssignCompanyWiseVisitReport(TabID, SearchText, FromDate, ToDate, CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Gets the previous day's attendance for UserId. A failure returns only the message.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetYesterdayAttendance(int UserId, int CompanyId)
        {
            YesterdayAttendance response = await this.dashboardUnitOfWork.DashboardRepository.GetYesterdayAttendance(UserId, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Night-shift counterpart of AttendanceReport, with the same arguments and model type.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> NightAttendanceReport(int Id, string Fromdate, string Todate, int PageNumber)
        {
            AttendanceDetailReport response = await dashboardUnitOfWork.DashboardRepository.NightAttendanceReport(Id, Fromdate, Todate, PageNumber);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Night-shift counterpart of AttendanceStatus.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> NightAttendanceStatus(int EmployeeId)
        {
            AttendanceStatus response = await dashboardUnitOfWork.DashboardRepository.NightAttendanceStatus(EmployeeId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// UserId and FinancialYearID default to 0 when left out of the query. A Success lookup
        /// with an empty FilePath still returns 200, but Message becomes "No HR Policy Found!!!",
        /// so clients have to check Message or FilePath and not only the status.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetHRPolicyFile(int ComId, int AccountId, int UserId = 0, int FinancialYearID = 0)
        {
            GetHRPolicyFile response = await dashboardUnitOfWork.DashboardRepository.GetHRPolicyFile(ComId, AccountId, UserId, FinancialYearID);

            HttpResponseMessage reply;
            if (response.Message == "Success")
            {
                if (string.IsNullOrEmpty(response.FilePath))
                {
                    response.Message = "No HR Policy Found!!!";
                }
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            }
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Records that the HR policy file has been viewed by account AccountId. The result type is
        /// inferred, and only its Message is read.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> UpdateViewHrPolicyFile(int ComId, int AccountId)
        {
            var response = await this.dashboardUnitOfWork.DashboardRepository.UpdateViewHrPolicyFile(ComId, AccountId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
            {
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);
            }
            return reply;

        }

        /// <summary>
        /// Tells whether AccountId has viewed the HR policy file in company ComId.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> CheckViewHrPolicyFileStatus(int ComId, int AccountId)
        {
            CheckViewHrPolicyFileStatus response = await dashboardUnitOfWork.DashboardRepository.CheckViewHrPolicyFileStatus(ComId, AccountId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Night-shift counterpart of GetYesterdayAttendance.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> GetYesterdayNightAttendance(int UserId, int CompanyId)
        {
            YesterdayAttendance response = await this.dashboardUnitOfWork.DashboardRepository.GetYesterdayNightAttendance(UserId, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Gets report-level permissions, in the same model type as the other permission actions.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> ReportPermission(int CompanyId, int UserId)
        {
            DashboardPermissionList response = await this.dashboardUnitOfWork.DashboardRepository.ReportPermission(CompanyId, UserId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response.Message);

            return reply;
        }

        /// <summary>
        /// Maps the posted outdoor attendance contract to its model and saves it.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> SaveOutdoorAttendanceForm(CalriTor.Contract.OutdoorAttendance outdoorAttendance)
        {
            var modelRequest = mappingService.Map<CalriTor.Model.OutdoorAttendance>(outdoorAttendance);
            CommanResponse response = await this.dashboardUnitOfWork.DashboardRepository.SaveOutdoorAttendanceForm(modelRequest);
            HttpResponseMessage reply;
            if (response.Message == "Success")
            { reply = Request.CreateResponse(HttpStatusCode.OK, response); }
            else
            {
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            }
            return reply;
        }

        /// <summary>
        /// Returns a LeaveFormList model. As in LeaveFormList, Month and Year are always empty
        /// strings.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> OutdoorAttendanceList(int EmployeeId, int flag, int CompanyId)
        {
            string Month = string.Empty;
            string Year = string.Empty;

            LeaveFormList response = await this.dashboardUnitOfWork.DashboardRepository.OutdoorAttendanceList(EmployeeId, flag, Month, Year, CompanyId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
            { reply = Request.CreateResponse(HttpStatusCode.OK, response); }
            else
            {
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            }
            return reply;
        }

        /// <summary>
        /// Loads one outdoor attendance form for editing. It returns the model type that
        /// SaveOutdoorAttendanceForm stores.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> EditOutdoorAttendanceForm(int UniquId)
        {
            CalriTor.Model.OutdoorAttendance response = await this.dashboardUnitOfWork.DashboardRepository.EditOutdoorAttendanceForm(UniquId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Deletes outdoor attendance form UniquId, reached by GET.
        /// </summary>
        [HttpGet]
        public async Task<HttpResponseMessage> DeleteOutdoorAttendanceForm(int UniquId)
        {
            CommanResponse response = await dashboardUnitOfWork.DashboardRepository.DeleteOutdoorAttendanceForm(UniquId);

            HttpResponseMessage reply;
            if (response.Message == "Success")
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            else
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);

            return reply;
        }

        /// <summary>
        /// Reads uploads straight from HttpContext.Current.Request.Files, not from a bound
        /// parameter. CompanyName defaults to "". The reply is always 200 with whatever the
        /// repository returned.
        /// </summary>
        [HttpPost]
        public async Task<HttpResponseMessage> SaveTemporaryFiles(string CompanyName = "")
        {
            List<HttpPostedFile> files = new List<HttpPostedFile>();
            for (int i = 0; i < HttpContext.Current.Request.Files.Count; i++)
            {
                // Each uploaded file name is recorded in a text log for tracking.
                string filePath = HttpContext.Current.Server.MapPath("~/ErrorLog/ErrorLog.txt");
                // Opens the log in append mode and closes it for each file. Each upload adds a
                // separator line, the current time, a blank line and the file name sent by the
                // client. The ~/ErrorLog folder must already exist, or StreamWriter throws.
                using (StreamWriter writer = new StreamWriter(filePath, true))
                {
                    writer.WriteLine("---------------------------------ID CARD PRINT--------------------------------------------");
                    writer.WriteLine("Date : " + DateTime.Now.ToString());
                    writer.WriteLine();
                    writer.WriteLine(System.Web.HttpContext.Current.Request.Files[i].FileName);
                }
                // Files keep the order they had in the request. With no uploads, the repository is
                // still called with an empty list.
                files.Add(HttpContext.Current.Request.Files[i]);
            }

            TempFileSaveReponse response = await dashboardUnitOfWork.DashboardRepository.SaveTemporaryFiles(CompanyName, files);
            // The status does not depend on the repository result, so callers have to read the
            // response body to see whether saving worked.
            HttpResponseMessage reply = Request.CreateResponse(HttpStatusCode.OK, response);
            return reply;
        }
    }
}
