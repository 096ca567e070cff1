/*
 * Login, employee, status and salary shapes. LoginProperty, Employee, CheckStatus and
 * SalarySlipPrint are responses that Run fills from the first row. EmployeeProfile is the input to
 * SaveEmployeeImage, and its ImageData must be base64 text.
 */
namespace CalriTor.Model
{
    public class LoginProperty : CommanResponse
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public int CompanyId { get; set; }
    }

    public class Employee : CommanResponse
    {
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public string Location { get; set; }
        public string CheckIn { get; set; }
        public string CheckOut { get; set; }
    }

    public class EmployeeProfile
    {
        public int EmployeeId { get; set; }
        public string ImageData { get; set; }
    }

    public class CheckStatus : CommanResponse
    {
        public int UserId { get; set; }
        public bool IsActive { get; set; }
    }

    public class SalarySlipPrint : CommanResponse
    {
        public string EmployeeName { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        /// <summary>
        /// The amounts are separate columns; nothing here computes NetSalary from Basic, Allowance
        /// and Deduction.
        /// </summary>
        public decimal Basic { get; set; }
        public decimal Allowance { get; set; }
        public decimal Deduction { get; set; }
        public decimal NetSalary { get; set; }
    }
}
