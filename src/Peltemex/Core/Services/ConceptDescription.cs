/*
 * Checks a semantic id by testing its value against the shared regex that Program exposes.
 */
using System.Text.RegularExpressions;

namespace Peltemex.Core.Services;

public static class ConceptDescription
{
    internal static Regex cdRegex
    {
        get
        {
            return Peltemex.Core.Program.IdShortCharsRegex;
        }
    }

    public static bool isValidId(SemanticId id)
    {
        // IsMatch accepts a match anywhere in the value unless the pattern itself is anchored.
        return cdRegex.IsMatch(id.Value);
    }
}
