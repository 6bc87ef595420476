/*
 * Registers the AutoMapper maps: ClientConfiguration to its view model only, while lockers and
 * stocks map both ways, which the base Insert and Edit need.
 */
using AutoMapper;
using MangerModel.ClientSection;
using Model.ClientSection;

namespace MangerService
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<ClientConfiguration, ClientConfigurationViewModel>();
            CreateMap<ClientLocker, ClientLockerViewModel>().ReverseMap();
            CreateMap<ClientStock, ClientStockViewModel>().ReverseMap();
        }
    }
}
