using System.Text.RegularExpressions;

namespace Peltemex.LightHouse.Extractors.XlsxStrategies;

/// <summary>
/// Shared settings of the Excel work-order strategy: identity, signature
/// scoring limits, the Gantt preamble text and the sheet patterns.
/// </summary>
internal static class WorkOrderStrategy {
    internal static readonly string strategyName = "WorkOrderStrategy";
    internal static readonly string strategyVersion = "1.0.0";
    /// <summary>
    /// Signature scores are compared against this threshold out of signatureMaxScore, so 7 of 10 is
    /// required.
    /// </summary>
    internal static readonly int signatureThreshold = 7;
    internal static readonly int signatureMaxScore = 10;

    /// <summary>
    /// Preamble lines starting with this text are skipped before task rows are parsed, and the same
    /// prefix marks a segment as a Gantt sheet.
    /// </summary>
    internal static readonly string ganttPreamblePrefix = "이 시트는 작업 일정표(Gantt)입니다.";
    internal static readonly string ganttOutlineSuffix = "[Gantt schedule]";

    /// <summary>
    /// Matches a hash followed by three digits anywhere in a label, so "#0123" also matches.
    /// </summary>
    internal static readonly Regex hashSheetPattern = new Regex(@"#\d{3}", RegexOptions.Compiled);
    internal static readonly Regex symLabelPattern = new Regex(@"\bSYM\b", RegexOptions.Compiled);
    internal static readonly Regex whitespacePattern = new Regex(@"\s+", RegexOptions.Compiled);
}
