/*
 * Reads directive text into base-address sets grouped by section. parseSystemBase and
 * parseFlowBase scan lines that begin with '@'. An @SYSTEM or @FLOW line opens a section, and each
 * @IW_BASE, @QW_BASE or @MW_BASE line goes through applyToSection into that section's
 * FBBaseAddressSet, which is created on first use. applyBase turns the integer argument into an
 * address string. Both parsers return a dictionary keyed case-insensitively by section name, which
 * is empty for null or blank text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

public static class ControlIoLegacyMigration
{
    internal static void applyBase(FBBaseAddressSet target, string directive, string arg)
    {
        int n;
        if (int.TryParse(arg, out n))
        {
            if (string.Equals(directive, "@IW_BASE"))
            {
                target.InputBase = "%IW" + n.ToString(CultureInfo.InvariantCulture) + ".0.0";
            }
            else
            {
                if (string.Equals(directive, "@QW_BASE"))
                {
                    target.OutputBase = "%QW" + n.ToString(CultureInfo.InvariantCulture) + ".0.0";
                }
                else
                {
                    if (string.Equals(directive, "@MW_BASE"))
                    {
                        target.MemoryBase = "%MW" + n.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }
    }

    private static bool isBaseDirective(string directive)
    {
        return string.Equals(directive, "@IW_BASE") || string.Equals(directive, "@QW_BASE") || string.Equals(directive, "@MW_BASE");
    }

    /// <summary>
    /// Base lines that appear before any section header have no section and are dropped. A later
    /// line for the same section updates the existing set, overwriting only the field its directive
    /// names.
    /// </summary>
    private static void applyToSection(Dictionary<string, FBBaseAddressSet> dictionary, FSharpOption<string> section, string directive, string arg)
    {
        if (section != null)
        {
            string key = section.Value;
            FBBaseAddressSet baseSet;
            if (!dictionary.TryGetValue(key, out baseSet))
            {
                baseSet = new FBBaseAddressSet();
                dictionary[key] = baseSet;
            }
            applyBase(baseSet, directive, arg);
        }
    }

    public static Dictionary<string, FBBaseAddressSet> parseSystemBase(string text)
    {
        Dictionary<string, FBBaseAddressSet> dictionary = new Dictionary<string, FBBaseAddressSet>(StringComparer.OrdinalIgnoreCase);
        if (!string.IsNullOrWhiteSpace(text))
        {
            FSharpOption<string> currentSystem = null;
            // Splitting on '\n' alone leaves a trailing '\r' on CRLF lines; the Trim below removes
            // it.
            string[] lines = text.Split(new char[] { '\n' });
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length > 0 && !line.StartsWith("#") && !line.StartsWith("//") && line.StartsWith("@"))
                {
                    // Lines with only a directive are skipped, and any tokens after the second are
                    // ignored.
                    string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (2 <= parts.Length)
                    {
                        string directive = parts[0].ToUpperInvariant();
                        string arg = parts[1];
                        if (string.Equals(directive, "@SYSTEM"))
                        {
                            // System names are stored upper-cased; lookups ignore case anyway
                            // through the dictionary's comparer.
                            currentSystem = FSharpOption<string>.Some(arg.ToUpperInvariant());
                        }
                        else if (isBaseDirective(directive))
                        {
                            applyToSection(dictionary, currentSystem, directive, arg);
                        }
                    }
                }
            }
        }
        return dictionary;
    }

    public static Dictionary<string, FBBaseAddressSet> parseFlowBase(string text)
    {
        Dictionary<string, FBBaseAddressSet> dictionary = new Dictionary<string, FBBaseAddressSet>(StringComparer.OrdinalIgnoreCase);
        if (!string.IsNullOrWhiteSpace(text))
        {
            FSharpOption<string> currentFlow = null;
            string[] lines = text.Split(new char[] { '\n' });
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length > 0 && !line.StartsWith("#") && !line.StartsWith("//") && line.StartsWith("@"))
                {
                    string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (2 <= parts.Length)
                    {
                        string directive = parts[0].ToUpperInvariant();
                        string arg = parts[1];
                        if (string.Equals(directive, "@FLOW"))
                        {
                            // Flow names are stored as written, but the OrdinalIgnoreCase
                            // dictionary still merges flows whose names differ only in case.
                            currentFlow = FSharpOption<string>.Some(arg);
                        }
                        else if (isBaseDirective(directive))
                        {
                            applyToSection(dictionary, currentFlow, directive, arg);
                        }
                    }
                }
            }
        }
        return dictionary;
    }
}
