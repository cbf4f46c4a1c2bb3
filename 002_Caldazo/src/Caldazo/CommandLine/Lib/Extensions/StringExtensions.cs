/*
 * Compares two strings ignoring case under invariant-culture rules; two nulls count as equal.
 */
namespace Caldazo.CommandLine.Lib.Extensions;

public static class StringExtensions
{
    public static bool EqualsNoCase(this string a, string b)
    {
        return String.Equals(a, b, StringComparison.InvariantCultureIgnoreCase);
    }
}
