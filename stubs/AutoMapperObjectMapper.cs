// Stand-in for Volo.Abp.AutoMapper: maps through the AutoMapper profiles of a context type's assembly.
using System.Collections.Concurrent;
using AutoMapper;

namespace Volo.Abp.AutoMapper;

public class AutoMapperObjectMapper
{
    private static readonly ConcurrentDictionary<Type, AutoMapperObjectMapper> Mappers = new();

    private readonly IMapper _mapper;

    private AutoMapperObjectMapper(Type context)
    {
        // This stub reads profiles from the context type's whole assembly; ABP uses the profiles
        // that modules register through AbpAutoMapperOptions.
        _mapper = new MapperConfiguration(options => options.AddMaps(context.Assembly)).CreateMapper();
    }

    public static AutoMapperObjectMapper For(Type context)
    {
        return Mappers.GetOrAdd(context, type => new AutoMapperObjectMapper(type));
    }

    public TDestination Map<TSource, TDestination>(TSource source)
    {
        return _mapper.Map<TSource, TDestination>(source);
    }
}
