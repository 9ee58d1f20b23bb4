/*
 * Extension methods that configure AutoMapper maps from AppUser to UserDTO and to UserCreateDTO,
 * field by field. The UserDTO map also copies Subordinates and then runs afterMap, which adds a
 * link for expanding subordinates. The UserCreateDTO map leaves out Id, Subordinates and the link
 * step.
 */
using System.Collections.Generic;
using Elvono.Identity.Entities;
using AutoMapper;

namespace Elvono.Identity.Model.Mappings
{
    static class UserMappings
    {
        public static IMappingExpression<AppUser, UserDTO> Map(this IMappingExpression<AppUser, UserDTO> exp)
        {
            // AfterMap runs once member mapping is done, so dest.Id is already set when afterMap
            // builds the link from it.
            return exp
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(dest => dest.Email, opt => opt.MapFrom(src => src.Email))
                .ForMember(dest => dest.Firstname, opt => opt.MapFrom(src => src.Firstname))
                .ForMember(dest => dest.Surname, opt => opt.MapFrom(src => src.Surname))
                .ForMember(dest => dest.PhoneNumber, opt => opt.MapFrom(src => src.PhoneNumber))
                .ForMember(dest => dest.PositionTitle, opt => opt.MapFrom(src => src.PositionTitle))
                .ForMember(dest => dest.SuperordinateId, opt => opt.MapFrom(src => src.SuperordinateId))
                .ForMember(dest => dest.UserName, opt => opt.MapFrom(src => src.UserName))
                .ForMember(dest => dest.Subordinates, opt => opt.MapFrom(src => src.Subordinates))
                .AfterMap(afterMap);
        }

        /// <summary>
        /// Sets Expandable to one "subordinates" entry built from the mapped Id; for example, Id 7
        /// gives "api/users/7/users". When the source has at least one subordinate the entry is
        /// removed, since the subordinates are already mapped into the DTO, which leaves an empty
        /// dictionary. src.Subordinates must not be null here.
        /// </summary>
        private static void afterMap(AppUser src, UserDTO dest)
        {
            dest.Expandable = new Dictionary<string, string> { { "subordinates", string.Format("api/users/{0}/users", dest.Id) } };

            if (src.Subordinates.Count > 0)
            {
                dest.Expandable.Remove("subordinates");
            }
        }

        /// <summary>
        /// Maps only the descriptive and login fields; Id and Subordinates are not set by this map.
        /// </summary>
        public static IMappingExpression<AppUser, UserCreateDTO> Map(this IMappingExpression<AppUser, UserCreateDTO> exp)
        {
            return exp
                .ForMember(dest => dest.Email, opt => opt.MapFrom(src => src.Email))
                .ForMember(dest => dest.Firstname, opt => opt.MapFrom(src => src.Firstname))
                .ForMember(dest => dest.Surname, opt => opt.MapFrom(src => src.Surname))
                .ForMember(dest => dest.PhoneNumber, opt => opt.MapFrom(src => src.PhoneNumber))
                .ForMember(dest => dest.PositionTitle, opt => opt.MapFrom(src => src.PositionTitle))
                .ForMember(dest => dest.SuperordinateId, opt => opt.MapFrom(src => src.SuperordinateId))
                .ForMember(dest => dest.UserName, opt => opt.MapFrom(src => src.UserName));
        }
    }
}
