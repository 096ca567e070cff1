using System;
using System.Collections.Generic;

namespace CalriTor.Model
{
    public class ServiceDashboardV1 : CommanResponse
    {
        public int TabID { get; set; }
        public string TabName { get; set; }
        public int Count { get; set; }
    }

    public class ServiceDashboardListV1 : CommanResponse
    {
        public List<ServiceDetail> ServiceList { get; set; }
    }

    public class ServiceDashboardTab : CommanResponse
    {
        public List<ServiceDashboardV1> TabList { get; set; }
    }

    public class ServiceDetail : CommanResponse
    {
        public int ServiceId { get; set; }
        public string ServiceOn { get; set; }
        public string CustomerName { get; set; }
        public string TypeName { get; set; }
        public string SubTypeName { get; set; }
        public string Priority { get; set; }
        public string Status { get; set; }
        public string Coordinator { get; set; }
        public string ServicePerson { get; set; }
        public string Complaint { get; set; }
    }

    public class Visit
    {
        public int AMCVisitId { get; set; }
        public int ServiceId { get; set; }
        public string CustomerName { get; set; }
        public string ServicePerson { get; set; }
        public string VisitOn { get; set; }
        public string Status { get; set; }
        public DateTime? Started { get; set; }
        public string StartLocation { get; set; }
        public DateTime? Ended { get; set; }
        public string EndLocation { get; set; }
        public string Remark { get; set; }
        public decimal? Amount { get; set; }
        public string ModeofPayment { get; set; }
        public bool QuotRequired { get; set; }
    }

    public class VisitListV1 : CommanResponse
    {
        public List<Visit> VisitList { get; set; }
    }

    public class ViewAssignVisits : VisitListV1 { }

    public class VisitDay
    {
        public string VisitDate { get; set; }
    }

    public class VisitDateList : CommanResponse
    {
        public List<VisitDay> DateList { get; set; }
    }

    public class ViewVisitScheduleReportListV1 : VisitListV1 { }

    public class ViewAssignCompanyWiseVisitListV1 : VisitListV1 { }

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
