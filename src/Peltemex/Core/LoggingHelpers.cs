using System;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Text helpers for the logging settings. LoggingSystemProperties.UserTags keeps each UserTag as
/// one line of text; UserTagHelpers writes and reads that line.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class LoggingHelpers
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class UserTagHelpers
    {
        private static readonly UserTagLogLevel[] logLevels = { UserTagLogLevel.Info, UserTagLogLevel.Warning, UserTagLogLevel.Error };

        private static readonly PlcValueType[] valueTypes =
        {
            PlcValueType.Bit, PlcValueType.Byte, PlcValueType.Word, PlcValueType.DWord,
            PlcValueType.Int16, PlcValueType.Int32, PlcValueType.Real, PlcValueType.StringType
        };

        internal static readonly UserTagMatchOp[] matchOps =
        {
            UserTagMatchOp.Eq, UserTagMatchOp.Neq, UserTagMatchOp.Gt, UserTagMatchOp.Gte, UserTagMatchOp.Lt,
            UserTagMatchOp.Lte, UserTagMatchOp.RisingEdge, UserTagMatchOp.FallingEdge, UserTagMatchOp.Changed
        };

        /// <summary>The case name: "Info", "Warning" or "Error".</summary>
        public static string logLevelToString(UserTagLogLevel level) => level.ToString();

        /// <summary>The case name, e.g. "Int32" or "StringType".</summary>
        public static string valueTypeToString(PlcValueType valueType) => valueType.ToString();

        /// <summary>Case-insensitive; blank or unknown text gives Info.</summary>
        public static UserTagLogLevel parseLogLevel(string text) =>
            logLevels.FirstOrDefault(l => string.Equals(l.ToString(), text?.Trim(), StringComparison.OrdinalIgnoreCase)) ?? UserTagLogLevel.Info;

        /// <summary>Case-insensitive; blank or unknown text gives Bit.</summary>
        public static PlcValueType parseValueType(string text) =>
            valueTypes.FirstOrDefault(v => string.Equals(v.ToString(), text?.Trim(), StringComparison.OrdinalIgnoreCase)) ?? PlcValueType.Bit;

        /// <summary>
        /// Name|LogLevel|TagAddress|ValueType|MatchOp|MatchValue. The match value is last, so it may
        /// itself hold '|'.
        /// </summary>
        public static string format(UserTag tag) =>
            string.Join("|", tag.Name, logLevelToString(tag.LogLevel), tag.TagAddress, valueTypeToString(tag.ValueType), tag.MatchOp.ToString(), tag.MatchValue);

        /// <summary>
        /// The inverse of format. Null, too few fields, or an unknown level, type or operator name
        /// gives None.
        /// </summary>
        public static FSharpOption<UserTag> parse(string text)
        {
            if (text == null) return null;
            var parts = text.Split('|', 6);
            if (parts.Length != 6) return null;
            var level = logLevels.FirstOrDefault(l => l.ToString() == parts[1]);
            var valueType = valueTypes.FirstOrDefault(v => v.ToString() == parts[3]);
            var op = matchOps.FirstOrDefault(o => o.ToString() == parts[4]);
            if (level == null || valueType == null || op == null) return null;
            return FSharpOption<UserTag>.Some(new UserTag(parts[0], level, parts[2], valueType, op, parts[5]));
        }
    }
}
