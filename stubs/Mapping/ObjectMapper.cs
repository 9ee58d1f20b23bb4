// Stand-in for the maker's Elvono.Mapping library: only the members that Elvono.Identity calls.
using System.Collections.Generic;
using AutoMapper;

namespace Elvono.Mapping
{
    /// <summary>
    /// Hands each map on to AutoMapper.
    /// </summary>
    public class ObjectMapper : IObjectMapper
    {
        private readonly IMapper _mapper;

        public ObjectMapper(IMapper mapper)
        {
            _mapper = mapper;
        }

        public TDest Map<TSource, TDest>(TSource source)
        {
            return _mapper.Map<TSource, TDest>(source);
        }

        public IEnumerable<TDest> MapCollection<TSource, TDest>(IEnumerable<TSource> source)
        {
            return _mapper.Map<IEnumerable<TSource>, List<TDest>>(source);
        }
    }
}
