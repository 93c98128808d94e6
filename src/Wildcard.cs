using System.Text.RegularExpressions;

namespace FileSort
{
/// <summary>
/// A Regex built from a file name wildcard: * is any run of characters, ? is one character,
/// everything else is literal, and the whole name must match.
/// </summary>
public class Wildcard : Regex
{
    public Wildcard(string pattern, RegexOptions options)
        : base(WildcardToRegex(pattern), options)
    {
    }

    private static string WildcardToRegex(string pattern)
    {
        return "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
    }
}
}
