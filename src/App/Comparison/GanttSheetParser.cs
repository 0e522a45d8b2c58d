/*
 * Turns extracted spreadsheet segment text into a Markdown task table, and supplies small
 * predicates for recognizing Gantt sheets. BuildGanttMarkdown splits the text into lines and drops
 * the leading preamble lines and blank lines. It keeps only rows whose tab columns look like a
 * task row and renders them under a fixed six-column header. It returns null when no row
 * qualifies. The predicates test the preamble prefix and the hash-sheet pattern that
 * WorkOrderStrategy holds.
 */
using System;
using System.Linq;
using System.Text;
using Peltemex.LightHouse;
using Peltemex.LightHouse.Extractors;
using Peltemex.LightHouse.Extractors.XlsxStrategies;

namespace App.Comparison;

internal static class GanttSheetParser {
    internal static bool IsIntegerText(string s) {
        return int.TryParse(s, out _);
    }

    internal static string? BuildGanttMarkdown(string segText) {
        var lines =
            segText.Split(new[] { '\n' })
                .Select(l => l.TrimEnd('\r'))
                .ToArray();
        // SkipWhile removes only the preamble lines at the start, so a preamble line further down
        // stays and must pass the column test to be kept.
        var body =
            lines
                .SkipWhile(l => l.StartsWith(WorkOrderStrategy.ganttPreamblePrefix))
                .Where(l => !string.IsNullOrWhiteSpace(l))
                .ToArray();
        if (body.Length == 0) return null;

        var taskLines =
            body
                .Select(line => {
                    // Empty cells are dropped before indexing, so a row with blank cells shifts
                    // its later values left into other columns.
                    var tabCols =
                        line.Split('\t')
                            .Select(c => c.Trim())
                            .Where(c => c.Length > 0)
                            .ToArray();
                    // For example, "1\tA\tDig\t0\t3\t3" qualifies, but "1\tA\t5\t0\t3\t3" is
                    // rejected because its task column is numeric; columns beyond the sixth are
                    // discarded.
                    if (tabCols.Length >= 6
                        && IsIntegerText(tabCols[3])
                        && IsIntegerText(tabCols[4])
                        && IsIntegerText(tabCols[5])
                        && !IsIntegerText(tabCols[2]))
                        return tabCols.Take(6).ToArray();
                    return null;
                })
                .Where(cols => cols != null)
                .Select(cols => cols!)
                .ToArray();
        if (taskLines.Length == 0) return null;

        var sb = new StringBuilder();
        sb.AppendLine("| NO | SYM | TASK | START | DURATION | CUMULATIVE |");
        sb.AppendLine("|---:|:---|:---|---:|---:|---:|");
        foreach (var cols in taskLines) {
            var no = StrategyMarkdown.normalizeCell(cols[0]);
            var sym = StrategyMarkdown.normalizeCell(cols[1]);
            var task = StrategyMarkdown.normalizeCell(cols[2]);
            var start = StrategyMarkdown.normalizeCell(cols[3]);
            var dur = StrategyMarkdown.normalizeCell(cols[4]);
            var cum = StrategyMarkdown.normalizeCell(cols[5]);
            sb.AppendLine($"| {no} | {sym} | {task} | {start} | {dur} | {cum} |");
        }
        return sb.ToString();
    }

    // A segment belongs to a Gantt sheet when its text starts with the
    // Gantt preamble, or when its outline node carries a `#\d{3}` label.
    internal static bool IsHashSheetSegment(ExtractedDocument extracted, ExtractedSegment seg) {
        if (seg.text.StartsWith(WorkOrderStrategy.ganttPreamblePrefix)) return true;
        // A negative index or one past the end of OutlineNodes yields false instead of throwing.
        if (seg.outlineIndex != null && seg.outlineIndex.Value is int index && index >= 0 && index < extracted.OutlineNodes.Length)
            return WorkOrderStrategy.hashSheetPattern.IsMatch(extracted.OutlineNodes[index].label);
        return false;
    }

    internal static bool SheetHashPredicate(ExtractedOutlineNode n) {
        return n.nodeType == OutlineNodeType.Sheet
            && WorkOrderStrategy.hashSheetPattern.IsMatch(n.label);
    }

    internal static bool GanttPrefixPredicate(string l) {
        return l.StartsWith(WorkOrderStrategy.ganttPreamblePrefix);
    }

    /// <summary>
    /// Reads the last tab-separated cell as an integer, so "Total\t 12" gives 12, while a lone "12"
    /// with no tab gives null.
    /// </summary>
    internal static int? TrailingIntParser(string line) {
        var cols = line.Split('\t');
        if (cols.Length < 2) return null;
        var last = cols[cols.Length - 1].Trim();
        if (int.TryParse(last, out var value)) return value;
        return null;
    }

    /// <summary>
    /// Equal values count as ordered.
    /// </summary>
    internal static bool OrderedPairPredicate(int first, int second) {
        return first <= second;
    }
}
