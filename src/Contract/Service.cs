/*
 * Declares ServiceDetail and CloseService. CloseService's fields are in the same order as
 * DoneAndCloseService's parameters, so a caller can pass them across one for one.
 */
using System.Collections.Generic;

namespace CalriTor.Contract
{
    public class ServiceDetail { }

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
