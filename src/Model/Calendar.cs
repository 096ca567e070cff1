/*
 * Calendar, task and lead shapes. List responses pair CommanResponse with a List of row items, and
 * detail responses carry the row's fields directly. NewContactLead is an input that carries
 * CompanyId and UserId itself. The sales person, source, project and subject lookups all reuse the
 * Id/Name AutoComplete item. Dates are text in CalenderDay but DateTime in DashboardTaskDetailV1
 * and ContactLead, which matters when filling them from columns.
 */
using System;
using System.Collections.Generic;

namespace CalriTor.Model
{
    public class DashboardCalenderV1 : CommanResponse
    {
        public List<CalenderDay> CalenderList { get; set; }
    }

    /// <summary>
    /// One entry per calendar date, with its task count. TaskDate is plain text, so no date parsing
    /// happens when it is filled.
    /// </summary>
    public class CalenderDay
    {
        public string TaskDate { get; set; }
        public int TaskCount { get; set; }
    }

    public class DashboardCalenderTaskV1 : CommanResponse
    {
        public List<CalenderTask> TaskList { get; set; }
    }

    public class CalenderTask
    {
        public int NotificationId { get; set; }
        public int AlertType { get; set; }
        public string Subject { get; set; }
        public bool IsDone { get; set; }
    }

    public class DashboardTaskDetailV1 : CommanResponse
    {
        public int NotificationId { get; set; }
        public int AlertType { get; set; }
        /// <summary>
        /// Unlike in CalenderDay, TaskDate here is a DateTime. DataRow.Fill converts the column
        /// value with Convert.ChangeType, so a text column must parse as a date or the fill throws.
        /// </summary>
        public DateTime TaskDate { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public bool IsDone { get; set; }
    }

    public class LeadDashboardV1 : CommanResponse
    {
        public List<LeadTypeCount> LeadTypeList { get; set; }
    }

    public class LeadTypeCount
    {
        public int LeadType { get; set; }
        public int LeadCount { get; set; }
    }

    public class LeadDashboardListV1 : CommanResponse
    {
        public List<ContactLead> LeadList { get; set; }
    }

    /// <summary>
    /// Input for a new lead or contact. The file comes as the File text together with FileType,
    /// whereas a stored ContactLead exposes FilePath instead.
    /// </summary>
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

    public class ContactLead
    {
        public int ContactLeadId { get; set; }
        public string Name { get; set; }
        public string Salesperson { get; set; }
        public string Source { get; set; }
        public string Project { get; set; }
        public string ContactPerson { get; set; }
        public string Email { get; set; }
        public string MobileNo { get; set; }
        public string FilePath { get; set; }
        public string SubjectDescription { get; set; }
        /// <summary>
        /// CreatedDate cannot be null, so a DBNull column leaves it at DateTime.MinValue when
        /// filled through DataRow.Fill.
        /// </summary>
        public DateTime CreatedDate { get; set; }
    }

    /// <summary>
    /// The three lookup responses below differ only in the name of their list property; each item
    /// is an Id/Name pair.
    /// </summary>
    public class SalesPersonData : CommanResponse
    {
        public List<AutoComplete> SalesPersonList { get; set; }
    }

    public class SourceData : CommanResponse
    {
        public List<AutoComplete> SourceList { get; set; }
    }

    public class ProjectMasterData : CommanResponse
    {
        public List<AutoComplete> ProjectList { get; set; }
    }

    public class ContactLeadListV1 : CommanResponse
    {
        public List<ContactLead> ContactLeadList { get; set; }
    }

    public class GetLeadSubject : CommanResponse
    {
        public List<AutoComplete> SubjectList { get; set; }
    }
}
