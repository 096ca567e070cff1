namespace CalriTor.Model
{
    public class DashboardV1 : CommanResponse { }

    public class DashboardDetailV1 { }

    public class DashboardListV1 : CommanResponse { }

    public class ViewApprovalV1 : CommanResponse
    {
        public string TransType { get; set; }
        public int QtyType { get; set; }
        public int Einvoice { get; set; }
        public int CompanyId { get; set; }
        public string KindAttn { get; set; }
        public string FilePath { get; set; }
    }

    public class DashboardPermissionList : CommanResponse { }

    public class CompanyList : CommanResponse { }

    public class FYList : CommanResponse { }

    public class ProfileData : CommanResponse { }

    public class EmployeeList : CommanResponse { }

    public class PushNotification : CommanResponse { }
}
