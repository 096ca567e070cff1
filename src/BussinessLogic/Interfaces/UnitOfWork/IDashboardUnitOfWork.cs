/*
 * Exposes the dashboard repository to callers as a single read-only property.
 */
using CalriTor.BussinessLogic.Interfaces.Repository;

namespace CalriTor.BussinessLogic.Interfaces.UnitOfWork
{
    public interface IDashboardUnitOfWork
    {
        IDashboardRepository DashboardRepository { get; }
    }
}
