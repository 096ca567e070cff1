/*
 * Builds the Autofac container for Web API and installs it as the global dependency resolver. It
 * registers one shared AutoMapper mapper, every API controller in the executing assembly, and a
 * per-request data access object that receives the "CalriTor" connection string. It also registers
 * per-request employee and dashboard unit-of-work and repository types. Configure needs to run
 * before controllers with constructor arguments are created, since only this resolver can supply
 * those arguments.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using Autofac;
using Autofac.Integration.WebApi;
using CalriTor.BussinessLogic.Interfaces.Repository;
using CalriTor.BussinessLogic.Interfaces.UnitOfWork;
using CalriTor.Database.Helper;
using CalriTor.DataBase.DataAccess.Repository;
using CalriTor.DataBase.DataAccess.UnitOfWork;
using CalriTor.Mappings;
using AutoMapper;

namespace CalriTor.App_Start
{
    [ExcludeFromCodeCoverage]
    public static class AutofacConfig
    {
        public static void Configure()
        {
            var builder = new ContainerBuilder();

            // SingleInstance means the mapping configuration is built once, on first resolve, and
            // the same mapper is shared by all requests.
            builder.Register<IMapper>(c => { return AutoMapperConfiguration.Configure(); }).As<IMapper>().SingleInstance();

            // Registers every API controller of this assembly with the Autofac builder
            builder.RegisterApiControllers(System.Reflection.Assembly.GetExecutingAssembly());
            // The connection string is read once, when Configure runs, and is passed to the
            // constructor parameter named connectionString.
            builder.RegisterType<BusinessDataAccess>().As<IBusinessDataAccess>().InstancePerRequest().WithParameter("connectionString",
               ConfigurationManager.ConnectionStrings["CalriTor"].ConnectionString);

            //Employee Unit Of Work 
            builder.RegisterType<EmployeeUnitOfWork>().As<IEmployeeUnitOfWork>().InstancePerRequest();
            builder.RegisterType<EmployeeRepository>().As<IEmployeeRepository>().InstancePerRequest();

            //Dashboard Unit of Work
            builder.RegisterType<DashboardUnitOfWork>().As<IDashboardUnitOfWork>().InstancePerRequest();
            builder.RegisterType<DashboardRepository>().As<IDashboardRepository>().InstancePerRequest();

            IContainer container = builder.Build();

            AutofacWebApiDependencyResolver resolver = new AutofacWebApiDependencyResolver(container);
            // From here on, Web API asks this container for every controller and its dependencies.
            System.Web.Http.GlobalConfiguration.Configuration.DependencyResolver = resolver;

        }
    }
}
