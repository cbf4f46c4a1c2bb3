/*
 * Returns the first attribute of type TAttribute found on a property or a type, asking reflection
 * to include inherited attributes, or null when none is present.
 */
using System.Linq;
using System.Reflection;

namespace Caldazo.CommandLine.Lib.Extensions;

public static class AttributeExtensions
{
    public static TAttribute GetCustomAttribute<TAttribute>(this PropertyInfo propertyInfo)
    {
        return (TAttribute)propertyInfo.GetCustomAttributes(typeof(TAttribute), true).FirstOrDefault();
    }

    public static TAttribute GetCustomAttribute<TAttribute>(this Type type)
    {
        return (TAttribute)type.GetCustomAttributes(typeof(TAttribute), true).FirstOrDefault();
    }
}
