namespace CalriTor.Model
{
    public class AttendanceDetailReport : CommanResponse { }

    public class GetEmpFileAttachment : CommanResponse { }

    public class EmployeeAttendanceSummary : CommanResponse { }

    public class AttendanceStatus : CommanResponse { }

    public class YesterdayAttendance : CommanResponse { }

    public class GetHRPolicyFile : CommanResponse
    {
        public string FilePath { get; set; }
    }

    public class CheckViewHrPolicyFileStatus : CommanResponse { }
}
