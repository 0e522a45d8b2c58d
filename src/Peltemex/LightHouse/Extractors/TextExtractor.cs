using System;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse.Extractors;

internal static class TextExtractor
{
    /// <summary>
    /// A markdown heading line: one to six '#' then a space and the title. Gives (level, title),
    /// or None for any other line.
    /// </summary>
    internal static FSharpOption<Tuple<int, string>> TryParseHeading(string line)
    {
        string t = line.TrimStart();
        int level = 0;
        while (level < t.Length && t[level] == '#') level++;
        if (level < 1 || level > 6 || level >= t.Length || t[level] != ' ') return null;
        return FSharpOption<Tuple<int, string>>.Some(Tuple.Create(level, t.Substring(level).Trim()));
    }
}
