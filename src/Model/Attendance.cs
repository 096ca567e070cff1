/*
 * Response shapes for attendance screens. Most derive from CommanResponse, so they carry Message
 * beside their own fields. When DataRow.Fill fills them, scalar properties take the columns of the
 * same name, and the List properties stay null unless the row has a column with that name or a
 * caller sets them.
 */
using System.Collections.Generic;

namespace CalriTor.Model
{
    public class AttendanceDetail
    {
        public string AttendanceDate { get; set; }
        public string CheckIn { get; set; }
        public string InLocation { get; set; }
        public string CheckOut { get; set; }
        public string OutLocation { get; set; }
    }

    /// <summary>
    /// TotalRecords is a scalar read like any other column and is independent of how many items
    /// AttendanceList holds.
    /// </summary>
    public class AttendanceDetailReport : CommanResponse
    {
        public int TotalRecords { get; set; }
        public List<AttendanceDetail> AttendanceList { get; set; }
    }

    public class EmpFile
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }

    public class GetEmpFileAttachment : CommanResponse
    {
        public List<EmpFile> FileList { get; set; }
    }

    public class EmployeeAttendanceSummary : CommanResponse
    {
        public int TotalDays { get; set; }
        public int PresentDays { get; set; }
        public int NightShifts { get; set; }
    }

    public class AttendanceStatus : CommanResponse
    {
        /// <summary>
        /// If a column is missing or DBNull, the flag it would set stays false and the time text
        /// stays null.
        /// </summary>
        public bool IsCheckIn { get; set; }
        public bool IsCheckOut { get; set; }
        public string CheckIn { get; set; }
        public string CheckOut { get; set; }
    }

    public class YesterdayAttendance : CommanResponse
    {
        public string AttendanceDate { get; set; }
        public string CheckIn { get; set; }
        public string CheckOut { get; set; }
    }

    public class GetHRPolicyFile : CommanResponse
    {
        public string FilePath { get; set; }
    }

    public class CheckViewHrPolicyFileStatus : CommanResponse
    {
        public bool IsViewed { get; set; }
    }
}
