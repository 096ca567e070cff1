/*
 * Declares the employee-side data calls: login with a DeviceId, password change, attendance detail
 * lookups that carry location, QR code and coordinates, profile image upload, status checks and
 * salary-slip retrieval, all awaited as Tasks.
 */
using System.Threading.Tasks;
using CalriTor.Model;

namespace CalriTor.BussinessLogic.Interfaces.Repository
{
    public interface IEmployeeRepository
    {
        Task<LoginProperty> UserLogin(string UserName, string UserPassword, string DeviceId);
        Task<CommanResponse> ChangePassword(string UserName, string OldPassword, string UserPassword);
        /// <summary>
        /// GetNightEmployeeDetail has exactly these parameters, and in both variants the
        /// coordinates travel as strings.
        /// </summary>
        Task<Employee> GetEmployeeDetail(int EmployeeId, int UserId, string Location, string QRCode, int CheckInOut, string Latitude, string Longitude);
        Task<Employee> GetNightEmployeeDetail(int EmployeeId, int UserId, string Location, string QRCode, int CheckInOut, string Latitude, string Longitude);
        Task<string> SaveEmployeeImage(EmployeeProfile employeeProfile);
        Task<CheckStatus> CheckStatus(int UserId);
        Task<SalarySlipPrint> GetEmployeeSalarySlip(int AccountId, string Month, string Year, int CompanyId, int FinancialYearId);
    }
}
