/*
 * Reads display text off enum values through reflection: each string method finds the field named
 * after the value and pulls exactly one attribute from it. A separate helper lists every member of
 * an enum type.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ApiTestTool.Tools.Extensions;

public static class EnumExtensions
{
    /// <summary>
    /// Returns the EnumMember attribute's Value. Single throws unless the member carries exactly
    /// one such attribute, and a value with no named member makes GetName return null, so GetField
    /// throws.
    /// </summary>
    public static string ToEnumString<T>(this T type)
        where T : Enum
    {
        var enumType = typeof(T);
        var name = Enum.GetName(enumType, type)!;
        return enumType.GetField(name)!
            .GetCustomAttributes(typeof(EnumMemberAttribute), true)
            .Cast<EnumMemberAttribute>()
            .Single().Value!;
    }

    public static string ToName<T>(this T type)
        where T : Enum
    {
        var enumType = typeof(T);
        var name = Enum.GetName(enumType, type);
        return enumType.GetField(name)!
            .GetCustomAttributes(typeof(DisplayAttribute), true)
            .Cast<DisplayAttribute>()
            .Single().Name!;
    }

    /// <summary>
    /// Uses the same lookup as ToName but returns the Display attribute's Description;
    /// RequestSendService passes this as the media type of request bodies.
    /// </summary>
    public static string ToDescription<T>(this T type)
        where T : Enum
    {
        var enumType = typeof(T);
        var name = Enum.GetName(enumType, type);
        return enumType.GetField(name)!
            .GetCustomAttributes(typeof(DisplayAttribute), true)
            .Cast<DisplayAttribute>()
            .Single().Description!;
    }

    /// <summary>
    /// The argument only fixes T, so every declared member of T is returned whatever value is
    /// passed.
    /// </summary>
    public static IEnumerable<T> GetAllTypes<T>(this T type)
        where T : Enum
    {
        return Enum.GetValues(typeof(T)).Cast<T>();
    }
}
