/*
 * Declares AttendanceStatus, a contract type that carries no members.
 */
namespace CalriTor.Contract
{
    public class AttendanceStatus { }
}
