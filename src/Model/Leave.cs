/*
 * Leave and outdoor attendance shapes. ViewLeaveForm extends LeaveForm with Approve and Remark,
 * and LeaveFormApprovalList reuses LeaveFormList unchanged. Both list responses therefore carry
 * ViewLeaveForm items in LeaveFormData, and each item also has its own Message.
 */
using System.Collections.Generic;

namespace CalriTor.Model
{
    public class LeaveForm : CommanResponse
    {
        public int UniquId { get; set; }
        public int FormNo { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public string LeaveType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// Days is decimal, so it can hold fractional values.
        /// </summary>
        public decimal Days { get; set; }
        public string Reason { get; set; }
        public string FileName { get; set; }
        public int CompanyId { get; set; }
        public int FinancialYearId { get; set; }
    }

    public class EmployeeLeaveDetail : CommanResponse
    {
        public decimal Balance { get; set; }
    }

    public class LeaveFormList : CommanResponse
    {
        public List<ViewLeaveForm> LeaveFormData { get; set; }
    }

    public class ViewLeaveForm : LeaveForm
    {
        public int Approve { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// Adds nothing to LeaveFormList; it is a distinct type with the same shape.
    /// </summary>
    public class LeaveFormApprovalList : LeaveFormList { }

    public class LeaveTyp : CommanResponse
    {
        public bool FileReq { get; set; }
    }

    public class OutdoorAttendance : CommanResponse
    {
        public int UniquId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Reason { get; set; }
        public int CompanyId { get; set; }
    }
}
