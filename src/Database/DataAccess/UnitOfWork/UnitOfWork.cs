/*
 * Two holders, one for the employee repository and one for the dashboard repository, each exposing
 * the single repository given to its constructor; the property is set once and never replaced.
 */
using CalriTor.BussinessLogic.Interfaces.Repository;
using CalriTor.BussinessLogic.Interfaces.UnitOfWork;

namespace CalriTor.DataBase.DataAccess.UnitOfWork
{
    public class EmployeeUnitOfWork : IEmployeeUnitOfWork
    {
        public EmployeeUnitOfWork(IEmployeeRepository employeeRepository)
        {
            EmployeeRepository = employeeRepository;
        }

        public IEmployeeRepository EmployeeRepository { get; }
    }

    public class DashboardUnitOfWork : IDashboardUnitOfWork
    {
        public DashboardUnitOfWork(IDashboardRepository dashboardRepository)
        {
            DashboardRepository = dashboardRepository;
        }

        public IDashboardRepository DashboardRepository { get; }
    }
}
