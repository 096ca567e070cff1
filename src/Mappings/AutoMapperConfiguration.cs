/*
 * Builds one AutoMapper mapper holding both mapping directions between Contract and Model types;
 * null source collections map to null rather than empty.
 */
using AutoMapper;

namespace CalriTor.Mappings
{
    public static class AutoMapperConfiguration
    {
        public static IMapper Configure()
        {
            var config = new MapperConfiguration(
           
                x => {
                    x.AllowNullCollections = true;
                    x.AddProfile<ModelToContractMappingProfile>();
                    x.AddProfile<ContractToModelMappingProfile>();
                });
            return config.CreateMapper();
        }
    }
}
