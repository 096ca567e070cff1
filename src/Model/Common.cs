/*
 * The base response plus small shapes shared across the repositories.
 */
using System.Collections.Generic;

namespace CalriTor.Model
{
    /// <summary>Every answer carries Message: "Success", or why the call was refused.</summary>
    public class CommanResponse
    {
        /// <summary>
        /// Run sets it from a Message column in the first row if there is one, otherwise to
        /// "Success", or to the exception's text on failure. SaveEmployeeImage checks for the exact
        /// string "Success".
        /// </summary>
        public string Message { get; set; }
    }

    public class SingleResponse : CommanResponse
    {
        public string Value { get; set; }
    }

    public class AutoComplete
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class AutoCompleteList : CommanResponse
    {
        public List<AutoComplete> AutoCompleteData { get; set; }
    }

    public class CustomerDetailV1 : CommanResponse
    {
        public List<AutoComplete> CustomerList { get; set; }
    }

    /// <summary>
    /// Lists of these are sent to procedures as JSON, one {"FileName":"..."} object per item.
    /// </summary>
    public class FileUpload
    {
        public string FileName { get; set; }
    }
}
