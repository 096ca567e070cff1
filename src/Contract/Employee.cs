/*
 * Declares employee contracts; only EmployeeProfile carries fields, an id and image data.
 */
namespace CalriTor.Contract
{
    public class Employee { }

    public class LoginProperty { }

    public class EmployeeProfile
    {
        public int EmployeeId { get; set; }
        public string ImageData { get; set; }
    }
}
