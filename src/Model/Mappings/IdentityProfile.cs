using AutoMapper;
using Elvono.Identity.Entities;

namespace Elvono.Identity.Model.Mappings
{
    /// <summary>
    /// Maps each entity to its DTO and each create DTO to its entity; the user maps come from
    /// UserMappings.
    /// </summary>
    public class IdentityProfile : Profile
    {
        public IdentityProfile()
        {
            CreateMap<AppUser, UserDTO>().Map();
            CreateMap<AppUser, UserCreateDTO>().Map().ReverseMap();
            CreateMap<AppRole, RoleDTO>().ReverseMap();
            // Identity finds roles by NormalizedName, as its upper-invariant normalizer makes it.
            CreateMap<RoleCreateDTO, AppRole>()
                .ForMember(dest => dest.NormalizedName, opt => opt.MapFrom(src => src.Name.Normalize().ToUpperInvariant()));
            CreateMap<AppModule, ModuleDTO>();
            CreateMap<ModuleCreateDTO, AppModule>();
            CreateMap<Permission, PermissionDTO>();
            CreateMap<PermissionCreateDTO, Permission>();
            CreateMap<OrgUnit, OrgUnitDTO>();
            CreateMap<OrgUnitCreateDTO, OrgUnit>();
        }
    }
}
