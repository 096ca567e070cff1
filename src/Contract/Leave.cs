namespace CalriTor.Contract
{
    public class LeaveForm { }

    public class OutdoorAttendance { }
}
