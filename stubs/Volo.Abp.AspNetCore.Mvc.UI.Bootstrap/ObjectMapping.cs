// Stand-in for the ABP package Volo.Abp.ObjectMapping: mapping is handed to Mapster, by member
// name, with no profiles.
using Mapster;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.ObjectMapping;

public interface IObjectMapper
{
    TDestination Map<TSource, TDestination>(TSource source);
}

public class MapsterObjectMapper : IObjectMapper, ITransientDependency
{
    public TDestination Map<TSource, TDestination>(TSource source)
    {
        return source.Adapt<TSource, TDestination>();
    }
}
