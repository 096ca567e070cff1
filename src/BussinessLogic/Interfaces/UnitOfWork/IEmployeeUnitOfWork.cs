/*
 * Exposes the employee repository to callers as a single read-only property.
 */
using CalriTor.BussinessLogic.Interfaces.Repository;

namespace CalriTor.BussinessLogic.Interfaces.UnitOfWork
{
    public interface IEmployeeUnitOfWork
    {
        IEmployeeRepository EmployeeRepository { get; }
    }
}
