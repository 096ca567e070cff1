/*
 * Declares shared contract types: an error message, a response type and an uploaded file name.
 */
using System.Collections.Generic;

namespace CalriTor.Contract
{
    public class Error
    {
        public string Message { get; set; }
    }

    public class CommanResponse { }

    public class FileUpload
    {
        public string FileName { get; set; }
    }
}
