/*
 * Declares the leave and outdoor-attendance form payloads. Both carry a UniquId beside the
 * employee and company, and both keep their dates as strings, so the date format is fixed by
 * whatever parses them. LeaveForm also carries a form number, leave type, decimal day count, file
 * name and financial year.
 */
namespace CalriTor.Contract
{
    public class LeaveForm
    {
        public int UniquId { get; set; }
        public int FormNo { get; set; }
        public int EmployeeId { get; set; }
        public string LeaveType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public decimal Days { get; set; }
        public string Reason { get; set; }
        public string FileName { get; set; }
        public int CompanyId { get; set; }
        public int FinancialYearId { get; set; }
    }

    public class OutdoorAttendance
    {
        public int UniquId { get; set; }
        public int EmployeeId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Reason { get; set; }
        public int CompanyId { get; set; }
    }
}
