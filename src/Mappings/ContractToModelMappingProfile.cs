/*
 * Registers AutoMapper maps from each Contract type to the Model type of the same name, the
 * Contract-to-Model half of the pair AutoMapperConfiguration adds. The constructor passes the
 * profile name to the base Profile and runs ConfigureMappings, so the maps exist once the profile
 * is added. Each map relies on AutoMapper's convention of matching members by name, with no member
 * configured by hand.
 */
using AutoMapper;

namespace CalriTor.Mappings
{
    public class ContractToModelMappingProfile : Profile
    {
        public ContractToModelMappingProfile() : base("ContractToModelMappingProfile")
        {
            ConfigureMappings();
        }


        protected void ConfigureMappings() {
            CreateMap<Contract.Employee, Model.Employee>();
            CreateMap<Contract.LoginProperty, Model.LoginProperty>();

            CreateMap<Contract.EmployeeProfile, Model.EmployeeProfile>();
            CreateMap<Contract.DashboardV1, Model.DashboardV1>();
            CreateMap<Contract.DashboardDetailV1, Model.DashboardDetailV1>();
            CreateMap<Contract.CommanResponse, Model.CommanResponse>();
            CreateMap<Contract.NewContactLead,Model.NewContactLead > ();
            CreateMap<Contract.AttendanceStatus,Model.AttendanceStatus > ();
            CreateMap<Contract.MeetingDetailReport, Model.MeetingDetailReport>();
            CreateMap<Contract.LeaveForm, Model.LeaveForm>();
            CreateMap<Contract.ItemCollection, Model.ItemCollection>();
            CreateMap<Contract.Product, Model.Product>();
            CreateMap<Contract.StockQRBased, Model.StockQRBased>();
            CreateMap<Contract.ViewMeetingDetailReportListV1, Model.ViewMeetingDetailReportListV1>();
            CreateMap<Contract.ServiceDetail, Model.ServiceDetail>();
            CreateMap<Contract.qrList, Model.qrList>();
            CreateMap<Contract.CloseService, Model.CloseService>();
            CreateMap<Contract.AddMeeting, Model.AddMeeting>();
            CreateMap<Contract.FileUpload, Model.FileUpload>();
            // A type mapped in both directions also needs its reverse map in
            // ModelToContractMappingProfile, since CreateMap alone does not create one.
            CreateMap<Contract.OutdoorAttendance, Model.OutdoorAttendance>();

        }
    }
}
