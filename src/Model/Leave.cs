namespace CalriTor.Model
{
    public class LeaveForm : CommanResponse { }

    public class EmployeeLeaveDetail : CommanResponse { }

    public class LeaveFormList : CommanResponse { }

    public class ViewLeaveForm : CommanResponse { }

    public class LeaveFormApprovalList : CommanResponse { }

    public class LeaveTyp : CommanResponse { }

    public class OutdoorAttendance : CommanResponse { }
}
