/*
 * Declares dashboard contracts; only ViewApprovalV1 carries fields, a message and a file path.
 */
namespace CalriTor.Contract
{
    public class DashboardV1 { }

    public class DashboardDetailV1 { }

    public class ViewApprovalV1
    {
        public string Message { get; set; }
        public string FilePath { get; set; }
    }
}
