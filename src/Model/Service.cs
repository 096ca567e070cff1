using System.Collections.Generic;

namespace CalriTor.Model
{
    public class ServiceDashboardV1 : CommanResponse { }

    public class ServiceDashboardListV1 : CommanResponse { }

    public class ServiceDashboardTab : CommanResponse { }

    public class ServiceDetail : CommanResponse { }

    public class ViewAssignVisits : CommanResponse { }

    public class VisitDateList : CommanResponse { }

    public class ViewVisitScheduleReportListV1 : CommanResponse { }

    public class ViewAssignCompanyWiseVisitListV1 : CommanResponse { }

    public class CloseService
    {
        public string Remark { get; set; }
        public string Location { get; set; }
        public bool isReceiveAmount { get; set; }
        public decimal Amount { get; set; }
        public string ModeofPayment { get; set; }
        public List<FileUpload> FileUploadList { get; set; }
        public int ServiceId { get; set; }
        public int AMCVisitId { get; set; }
        public bool QuotRequired { get; set; }
        public int CompanyId { get; set; }
        public int UserId { get; set; }
    }
}
