// Stand-in for the extra properties of the ABP packages Volo.Abp.ObjectExtending
// (ExtensibleObject) and Volo.Abp.Data (IHasExtraProperties, GetProperty, SetProperty).
using System.Collections.Generic;
using Volo.Abp.Data;

namespace Volo.Abp.Data
{
    public class ExtraPropertyDictionary : Dictionary<string, object>
    {
    }

    public interface IHasExtraProperties
    {
        ExtraPropertyDictionary ExtraProperties { get; }
    }

    public static class HasExtraPropertiesExtensions
    {
        /// <summary>
        /// A value stored as another type gives the default here, where ABP's GetProperty converts
        /// primitive and enum values.
        /// </summary>
        public static TProperty GetProperty<TProperty>(this IHasExtraProperties source, string name, TProperty defaultValue = default)
        {
            return source.ExtraProperties.TryGetValue(name, out var value) && value is TProperty property ? property : defaultValue;
        }

        public static TSource SetProperty<TSource>(this TSource source, string name, object value)
            where TSource : IHasExtraProperties
        {
            source.ExtraProperties[name] = value;
            return source;
        }
    }
}

namespace Volo.Abp.ObjectExtending
{
    public class ExtensibleObject : IHasExtraProperties
    {
        public ExtraPropertyDictionary ExtraProperties { get; set; } = new();
    }
}
