/*
 * Registers AutoMapper maps from each Model type to the Contract type of the same name, mirroring
 * ContractToModelMappingProfile entry for entry, so the mapper AutoMapperConfiguration builds can
 * turn Model objects into Contract objects. As in its counterpart, the constructor names the
 * profile and calls ConfigureMappings, and members are matched by name.
 */
using AutoMapper;


namespace CalriTor.Mappings
{
   


    public class ModelToContractMappingProfile : Profile
    {
        public ModelToContractMappingProfile() : base("ModelToContractMappingProfile")
        {
            ConfigureMappings();
        }
        protected void ConfigureMappings()
        {
            CreateMap<Model.Employee,Contract.Employee>();
            CreateMap<Model.LoginProperty, Contract.LoginProperty>();
            CreateMap< Model.EmployeeProfile, Contract.EmployeeProfile>();
            CreateMap<Model.DashboardV1, Contract.DashboardV1>();
            CreateMap<Model.DashboardDetailV1, Contract.DashboardDetailV1>();
            CreateMap<Model.CommanResponse, Contract.CommanResponse>();
            CreateMap<Model.NewContactLead, Contract.NewContactLead>();
            CreateMap<Model.AttendanceStatus, Contract.AttendanceStatus>();
            CreateMap<Model.MeetingDetailReport, Contract.MeetingDetailReport>();
            CreateMap<Model.LeaveForm, Contract.LeaveForm>();
            CreateMap<Model.ItemCollection, Contract.ItemCollection>();
            CreateMap<Model.Product, Contract.Product>();
            CreateMap<Model.StockQRBased, Contract.StockQRBased>();
            CreateMap<Model.ViewMeetingDetailReportListV1, Contract.ViewMeetingDetailReportListV1>();
            CreateMap<Model.ServiceDetail, Contract.ServiceDetail>();
            CreateMap<Model.qrList, Contract.qrList>();
            CreateMap<Model.CloseService, Contract.CloseService>();
            CreateMap<Model.AddMeeting, Contract.AddMeeting>();
            CreateMap<Model.FileUpload, Contract.FileUpload>();
            // A type added here without its counterpart in ContractToModelMappingProfile can be
            // mapped only one way; mapping it the other way then throws for the missing type map.
            CreateMap<Model.OutdoorAttendance, Contract.OutdoorAttendance>();

        }
    }

}
