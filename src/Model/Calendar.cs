namespace CalriTor.Model
{
    public class DashboardCalenderV1 : CommanResponse { }

    public class DashboardCalenderTaskV1 : CommanResponse { }

    public class DashboardTaskDetailV1 : CommanResponse { }

    public class LeadDashboardV1 : CommanResponse { }

    public class LeadDashboardListV1 : CommanResponse { }

    public class NewContactLead
    {
        public string Name { get; set; }
        public string Salesperson { get; set; }
        public string Source { get; set; }
        public string Project { get; set; }
        public string ContactPerson { get; set; }
        public string Email { get; set; }
        public string MobileNo { get; set; }
        public string File { get; set; }
        public string FileType { get; set; }
        public string SubjectDescription { get; set; }
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public bool IsContact { get; set; }
    }

    public class SalesPersonData : CommanResponse { }

    public class SourceData : CommanResponse { }

    public class ProjectMasterData : CommanResponse { }

    public class ContactLeadListV1 : CommanResponse { }

    public class GetLeadSubject : CommanResponse { }
}
