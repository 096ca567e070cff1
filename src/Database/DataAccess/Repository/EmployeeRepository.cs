/*
 * Employee account, attendance and salary calls, each passed in argument order to the procedure of
 * the same name through Run. SaveEmployeeImage is the one method with a local side effect. It
 * writes the picture under the site's file folder first, then asks the procedure to record the
 * path, and turns the procedure's Message into its string result.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using CalriTor.BussinessLogic.Interfaces.Repository;
using CalriTor.Database.Helper;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public class EmployeeRepository : RepositoryBase, IEmployeeRepository
    {
        public EmployeeRepository(IBusinessDataAccess dataAccess) : base(dataAccess) { }

        public Task<LoginProperty> UserLogin(string UserName, string UserPassword, string DeviceId) =>
            Run<LoginProperty>("UserLogin", null, UserName, UserPassword, DeviceId);

        public Task<CommanResponse> ChangePassword(string UserName, string OldPassword, string UserPassword) =>
            Run<CommanResponse>("ChangePassword", null, UserName, OldPassword, UserPassword);

        /// <summary>
        /// The day and night variants take identical arguments in identical order; only the
        /// procedure called differs.
        /// </summary>
        public Task<Employee> GetEmployeeDetail(int EmployeeId, int UserId, string Location, string QRCode, int CheckInOut, string Latitude, string Longitude) =>
            Run<Employee>("GetEmployeeDetail", null, EmployeeId, UserId, Location, QRCode, CheckInOut, Latitude, Longitude);

        public Task<Employee> GetNightEmployeeDetail(int EmployeeId, int UserId, string Location, string QRCode, int CheckInOut, string Latitude, string Longitude) =>
            Run<Employee>("GetNightEmployeeDetail", null, EmployeeId, UserId, Location, QRCode, CheckInOut, Latitude, Longitude);

        /// <summary>Writes the decoded image under File/EmployeeImage and records its path.</summary>
        public async Task<string> SaveEmployeeImage(EmployeeProfile employeeProfile)
        {
            // The name joins EmployeeId with a 17-digit local time stamp down to the millisecond:
            // "/File/EmployeeImage/42_", then those digits, then ".jpg". This application-relative
            // path, not the disk path, is what the procedure stores.
            string path = "/File/EmployeeImage/" + employeeProfile.EmployeeId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".jpg";
            // MapFile creates the folder if needed. A string that is not valid base64, or a failed
            // write, throws here, outside Run's catch, so the returned task faults instead of
            // reporting the error in a Message.
            File.WriteAllBytes(MapFile(path), Convert.FromBase64String(employeeProfile.ImageData));
            CommanResponse response = await Run<CommanResponse>("SaveEmployeeImage", null, employeeProfile.EmployeeId, path);
            // On success callers get the path, and otherwise the message itself, so the only way
            // to tell the two apart is by the text.
            return response.Message == "Success" ? path : response.Message;
        }

        public Task<CheckStatus> CheckStatus(int UserId) =>
            Run<CheckStatus>("CheckStatus", null, UserId);

        public Task<SalarySlipPrint> GetEmployeeSalarySlip(int AccountId, string Month, string Year, int CompanyId, int FinancialYearId) =>
            Run<SalarySlipPrint>("GetEmployeeSalarySlip", null, AccountId, Month, Year, CompanyId, FinancialYearId);
    }
}
