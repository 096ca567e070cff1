/*
 * Result shapes of the main dashboard calls. Each response type derives from CommanResponse, and
 * its scalar properties and Message come from the first row of the first result set. Where it has
 * a List, a fill step builds that list from all rows of the same set.
 */
using System.Collections.Generic;

namespace CalriTor.Model
{
    public class DashboardV1 : CommanResponse
    {
        public List<DashboardDetailV1> DashboardDetail { get; set; }
    }

    public class DashboardDetailV1
    {
        public int TTypeId { get; set; }
        public string TransName { get; set; }
        public int Count { get; set; }
    }

    public class DashboardListV1 : CommanResponse
    {
        public List<DashboardListDetail> DashboardList { get; set; }
    }

    /// <summary>
    /// Amount is decimal, so the column value goes through Convert.ChangeType to decimal; a DBNull
    /// amount stays 0.
    /// </summary>
    public class DashboardListDetail
    {
        public int UniquId { get; set; }
        public string No { get; set; }
        public string Date { get; set; }
        public string CustomerName { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// Filled only from the first row that ViewAppoval returns; any further rows are ignored.
    /// </summary>
    public class ViewApprovalV1 : CommanResponse
    {
        public string TransType { get; set; }
        public int QtyType { get; set; }
        public int Einvoice { get; set; }
        public int CompanyId { get; set; }
        public string KindAttn { get; set; }
        public string FilePath { get; set; }
    }

    public class DashboardPermissionList : CommanResponse
    {
        public List<AutoComplete> PermissionList { get; set; }
    }

    public class CompanyList : CommanResponse
    {
        public List<CompanyDetail> CompanyData { get; set; }
    }

    public class CompanyDetail
    {
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
    }

    public class FYList : CommanResponse
    {
        public List<FinancialYearDetail> FYData { get; set; }
    }

    public class FinancialYearDetail
    {
        public int FinancialYearId { get; set; }
        public string YearName { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }

    public class ProfileData : CommanResponse
    {
        public string EmployeeName { get; set; }
        public string UserName { get; set; }
        public string CompanyName { get; set; }
        public string ImagePath { get; set; }
    }

    public class EmployeeList : CommanResponse
    {
        public List<AutoComplete> EmployeeData { get; set; }
    }

    /// <summary>
    /// Filled from the first row of the PushNotification procedure; with no row, UserId stays 0 and
    /// Token stays null.
    /// </summary>
    public class PushNotification : CommanResponse
    {
        public int UserId { get; set; }
        public string Token { get; set; }
    }
}
