using System.Text.RegularExpressions;

namespace Peltemex.Core
{
    internal static class Program
    {
        /// <summary>
        /// AAS idShort characters: a letter first, then letters, digits or underscores.
        /// </summary>
        internal static Regex IdShortCharsRegex { get; } = new Regex("^[A-Za-z][A-Za-z0-9_]*$");
    }
}
