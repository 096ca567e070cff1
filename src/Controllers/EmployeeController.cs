/*
 * Exposes employee endpoints over Web API: login, password change, day and night check-in detail
 * lookups, profile image saving, status checks and salary slips. Each action passes its query or
 * body values to the EmployeeRepository held by the injected unit of work. It then turns the
 * returned model into an HTTP response, choosing 200 or 400 from a field on that model. Only the
 * image upload converts a contract type to a model type, through the injected mapper.
 */
using Newtonsoft.Json;
using CalriTor.BussinessLogic.Interfaces.UnitOfWork;
using CalriTor.Model;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using AutoMapper;
using ContractEmployee = CalriTor.Contract;

namespace CalriTor.Controllers
{
    public class EmployeeController : ApiController
    {
        private readonly IMapper mappingService;
        private readonly IEmployeeUnitOfWork employeeUnitOfWork;

        /// <summary>
        /// Both dependencies are resolved by the Autofac container, and the unit of work is created
        /// once per request.
        /// </summary>
        public EmployeeController(IMapper mappingService, IEmployeeUnitOfWork employeeUnitOfWork)
        {
            this.mappingService = mappingService;
            this.employeeUnitOfWork = employeeUnitOfWork;
        }


        [HttpGet]
        public async Task<HttpResponseMessage> UserLogin(string UserName, string UserPassword, string DeviceId)
        {
            LoginProperty response = await employeeUnitOfWork.EmployeeRepository.UserLogin(UserName, UserPassword, DeviceId);
            HttpResponseMessage reply;

            // Login counts as successful when the returned UserName is non-empty; an empty or null
            // name gives 400, but the same model is still sent as the body.
            if (!string.IsNullOrEmpty(response.UserName))
            {
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            }
            else
            {
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            }
            return reply;
        }

        [HttpGet]
        public async Task<HttpResponseMessage> ChangePassword(string UserName, string OldPassword, string UserPassword)
        {
            CommanResponse response = await employeeUnitOfWork.EmployeeRepository.ChangePassword(UserName, OldPassword, UserPassword);
            HttpResponseMessage reply;

            // Only the exact, case-sensitive text "Success" in Message gives 200; any other text,
            // including null, gives 400.
            if (response.Message == "Success")
            {
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            }
            else
            {
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            }
            return reply;
        }

        [HttpGet]
        public async Task<HttpResponseMessage> GetEmployeeDetail(int EmployeeId, int UserId, string Location, string QRCode,int CheckInOut,string Latitude,string Longitude)
        {
            // Location, QR code, check-in/out flag and coordinates are forwarded as received, with
            // no checks in this action.
            Model.Employee Response = await employeeUnitOfWork.EmployeeRepository.GetEmployeeDetail(EmployeeId, UserId, Location, QRCode, CheckInOut, Latitude, Longitude);
            HttpResponseMessage reply;

            // This uses the same exact "Success" test as ChangePassword, so any other message
            // gives 400 with the model as the body.
            if (Response.Message == "Success")
            {
                reply = Request.CreateResponse(HttpStatusCode.OK, Response);
            }
            else
            {
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, Response);
            }
            return reply;
        }

        /// <summary>
        /// The fixed route gives this action the path SaveEmployeeImage, and the complex parameter
        /// is bound from the request body.
        /// </summary>
        [Route("SaveEmployeeImage")]
        [HttpPost]
        public async Task<IHttpActionResult> SaveEmployeeImage(ContractEmployee.EmployeeProfile employeeProfile)
        {
            try
            {
                ContractEmployee.Error error = new ContractEmployee.Error();

                // An EmployeeId of 0, which is also the int default when the field is absent, is
                // rejected before any mapping; only the message text is returned.
                if (employeeProfile.EmployeeId == 0)
                {
                    error.Message = "Please Provide Employee Id !!";
                    return BadRequest(error.Message);
                }

                // Null or empty image data is rejected; the content itself is not checked here.
                if (string.IsNullOrEmpty(employeeProfile.ImageData))
                {
                    error.Message = "Please Provide Image Data !!";
                    return BadRequest(error.Message);
                }

                // The shared mapper converts the contract object into the model type that the
                // repository expects.
                Model.EmployeeProfile modelRequest = mappingService.Map<Model.EmployeeProfile>(employeeProfile);
               string Response = await employeeUnitOfWork.EmployeeRepository.SaveEmployeeImage(modelRequest);
                // The repository's string result is wrapped so the response body is an object with
                // a single Data property.
                return Ok(new { Data = Response });
            }
            catch (Exception ex)
            {
                // Any exception from mapping or saving becomes a 400 response that carries the
                // exception's message.
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        public async Task<HttpResponseMessage> CheckStatus(int UserId)
        {
            CheckStatus response = await employeeUnitOfWork.EmployeeRepository.CheckStatus(UserId);
            HttpResponseMessage reply;

            // Unlike the other actions, any non-empty Message counts as success here, whatever its
            // text.
            if (!string.IsNullOrEmpty(response.Message))
            {
                reply = Request.CreateResponse(HttpStatusCode.OK, response);
            }
            else
            {
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, response);
            }
            return reply;
        }

        [HttpGet]
        public async Task<HttpResponseMessage> GetNightEmployeeDetail(int EmployeeId, int UserId, string Location, string QRCode,int CheckInOut,string Latitude,string Longitude)
        {
            // This mirrors GetEmployeeDetail with the same arguments and the same "Success" test,
            // but calls the night-shift lookup.
            Model.Employee Response = await employeeUnitOfWork.EmployeeRepository.GetNightEmployeeDetail(EmployeeId, UserId, Location, QRCode, CheckInOut, Latitude, Longitude);
            HttpResponseMessage reply;

            if (Response.Message == "Success")
            {
                reply = Request.CreateResponse(HttpStatusCode.OK, Response);
            }
            else
            {
                reply = Request.CreateResponse(HttpStatusCode.BadRequest, Response);
            }
            return reply;
        }

        [HttpGet]
        public async Task<HttpResponseMessage> GetEmployeeSalarySlip(int AccountId, string Month, string Year,int CompanyId,int FinancialYearId)
        {
            try
            {
                SalarySlipPrint response = await employeeUnitOfWork.EmployeeRepository.GetEmployeeSalarySlip(AccountId, Month, Year,CompanyId,FinancialYearId);                            
                // A 200 is returned whenever the repository call completes without throwing,
                // whatever the slip contains.
                HttpResponseMessage reply = Request.CreateResponse(HttpStatusCode.OK, response);


                return reply;
            }
            catch (Exception e)
            {
                // Repository failures are rethrown instead of being turned into a response, so Web
                // API's own error handling produces the reply.
                throw e;
            }
            finally
            {

            }
        }
    }
}
