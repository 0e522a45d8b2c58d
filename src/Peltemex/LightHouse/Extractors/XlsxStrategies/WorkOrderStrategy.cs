/*
 * Scores an extracted xlsx document against five weighted signals to decide whether it is a
 * Gantt-style assembly work order, then renders a matching document as markdown. Signature goes to
 * evaluateSignature, which runs the detector helpers over the same segment list and outline and
 * sums their points into a SignatureResult. Build goes to buildMarkdown, which walks the segments,
 * turns each one GanttSheetParser accepts into a table under a heading taken from the outline, and
 * wraps the body in the shared StrategyMarkdown header and footer. The class keeps no instance
 * state; both paths read only the static fields.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using App.Comparison;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse.Extractors.XlsxStrategies;

/// 조립작업서 (Gantt 작업순서) xlsx 전략.
///
/// signature 점수:
///   (4) Gantt preamble segment 또는 작업내역+시작+시간+누계 헤더 segment 존재
///   (3) hash 시트명 3개 이상
///   (2) "기호" 라벨 또는 기호 형태 segment 존재
///   (1) 누계 정수열 단조 증가 비율 0.7 이상 (5건 이상)
///   (1) 한글 비율 0.30 이상
public class WorkOrderStrategy : IXlsxStrategy
{
    internal static string strategyName = "work-order-v1";
    internal static string strategyVersion = "2026-05-12";
    /// <summary>
    /// The weights in evaluateSignature add up to 4+3+2+1+1 = 11, so reaching 10 needs the
    /// preamble, hash-sheet and symbol signals together plus at least one of the two one-point
    /// signals.
    /// </summary>
    internal static int signatureThreshold = 10;
    /// <summary>
    /// Used only as the denominator shown in the match summary and the markdown header, not in the
    /// match decision.
    /// </summary>
    internal static int signatureMaxScore = 13;
    /// Gantt 시트 preamble 첫 segment prefix (XlsxSheetRoles.buildPreamble 의 첫 문장).
    internal static string ganttPreamblePrefix = "이 시트는 작업 일정표(Gantt)입니다.";
    /// Gantt 시트 outline label suffix.
    internal static string ganttOutlineSuffix = "SET 조립작업서";
    /// Gantt 시트 sheetName 형태 — label 안의 `#` + 숫자 3자리.
    internal static Regex hashSheetPattern = new Regex(@"#\d{3}");
    /// symbol 라벨 형태 — Unicode circled digit + ASCII alphanumeric.
    internal static Regex symLabelPattern = new Regex(@"^[①-㉿0-9A-Z가-힣\-]+$");
    /// 공백 normalization — "작업 내역" → "작업내역".
    internal static Regex whitespacePattern = new Regex(@"\s+");

    string IXlsxStrategy.Name => strategyName;

    string IXlsxStrategy.Version => strategyVersion;

    SignatureResult IXlsxStrategy.Signature(ExtractedDocument extracted)
    {
        return evaluateSignature(extracted);
    }

    StrategyOutcome IXlsxStrategy.Build(string sourcePath, ExtractedDocument extracted, SignatureResult sigResult)
    {
        // The match flag in sigResult is not checked here; only its score reaches the output
        // header.
        return StrategyOutcome.NewBuilt(buildMarkdown(sourcePath, extracted, sigResult));
    }

    /// hash Gantt 시트 count.
    internal static int hashSheetCount(ExtractedOutlineNode[] outline)
    {
        // A sheet counts once however many hash patterns its label holds.
        return outline.Count(node => hashSheetPattern.IsMatch(node.label));
    }

    internal static bool hasGanttPreamble(ExtractedSegment[] segments)
    {
        if (segments == null) throw new ArgumentNullException("array");
        bool found = false;
        int i = 0;
        // Stops at the first segment whose text begins with the preamble sentence; later segments
        // are not read.
        while (!found && i < segments.Length)
        {
            ExtractedSegment seg = segments[i];
            found = seg.text.StartsWith(ganttPreamblePrefix);
            i++;
        }
        return found;
    }

    /// Gantt header row 단일 line segment 존재 여부.
    internal static bool hasGanttHeaderInText(ExtractedSegment[] segments)
    {
        if (segments == null) throw new ArgumentNullException("array");
        bool found = false;
        int i = 0;
        while (!found && i < segments.Length)
        {
            ExtractedSegment seg = segments[i];
            // Stripping all whitespace lets a split header such as "작업 내역" match; all four
            // keywords must appear in the same segment, in any order.
            string stripped = whitespacePattern.Replace(seg.text, "");
            found = stripped.Contains("작업내역") && stripped.Contains("시작") && stripped.Contains("시간") && stripped.Contains("누계");
            i++;
        }
        return found;
    }

    internal static bool hasSymLabel(ExtractedSegment[] segments)
    {
        if (segments == null) throw new ArgumentNullException("array");
        bool found = false;
        int i = 0;
        while (!found && i < segments.Length)
        {
            ExtractedSegment seg = segments[i];
            // Either test is enough: "기호" anywhere in the text, or the whole text being one
            // symbol-shaped token.
            found = seg.text.Contains("기호") || symLabelPattern.IsMatch(seg.text);
            i++;
        }
        return found;
    }

    internal static double koreanRatio(ExtractedSegment[] segments)
    {
        int koreanCount = 0;
        int totalCount = 0;
        foreach (ExtractedSegment seg in segments)
        {
            foreach (char c in seg.text)
            {
                // Whitespace is left out of both counts, so "작업 A1" gives 2 Hangul out of 4
                // characters, a ratio of 0.5.
                if (!char.IsWhiteSpace(c))
                {
                    totalCount++;
                    // Only precomposed Hangul syllables count; standalone jamo and CJK characters
                    // add to the total only.
                    if (c >= '\uAC00' && c <= '\uD7A3')
                    {
                        koreanCount++;
                    }
                }
            }
        }
        // With no non-whitespace characters the ratio is 0.0 instead of a division by zero, so the
        // one-point signal fails.
        return totalCount == 0 ? 0.0 : (double)koreanCount / totalCount;
    }

    /// 누계 정수열 단조 증가 정도 측정 — 정수 line 5건 이상, 증가 비율 0.7 이상.
    internal static bool hasMonotonicCumulative(ExtractedSegment[] segments)
    {
        bool found = false;
        foreach (ExtractedSegment seg in segments)
        {
            // Once one segment qualifies, the remaining segments are skipped.
            if (found)
            {
                continue;
            }
            // Lines before the first line exactly equal to "NO" are dropped; a segment without
            // such a line yields no lines at all.
            string[] lines = seg.text.Split(new[] { '\n' })
                .SkipWhile(line => line != "NO")
                .ToArray();
            // Every integer line after "NO" is taken, whatever column it came from;
            // NumberStyles.Integer allows surrounding whitespace, so a trailing '\r' still parses.
            int[] cumulativeRuns = lines
                .Select(line => int.TryParse(line, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? (int?)v : null)
                .Where(v => v.HasValue)
                .Select(v => v.Value)
                .ToArray();
            if (cumulativeRuns.Length >= 5)
            {
                int pairCount = cumulativeRuns.Length - 1;
                int monotonicCount = 0;
                for (int k = 1; k < cumulativeRuns.Length; k++)
                {
                    // Equal neighbours count as increasing. Example: 0,5,12,3,20 gives 3 of 4
                    // pairs, ratio 0.75, which passes the 0.7 bar.
                    if (cumulativeRuns[k] >= cumulativeRuns[k - 1])
                    {
                        monotonicCount++;
                    }
                }
                double ratio = (double)monotonicCount / pairCount;
                if (ratio >= 0.7) found = true;
            }
        }
        return found;
    }

    private static string formatFlag(bool value)
    {
        return value ? "true" : "false";
    }

    internal static SignatureResult evaluateSignature(ExtractedDocument extracted)
    {
        // A non-xlsx document returns score 0 at once without running any detector.
        if (!extracted.DocKind.Equals(FileKind.Xlsx))
        {
            return new SignatureResult(false, 0, signatureThreshold, "DocType != Xlsx");
        }
        ExtractedSegment[] segments = extracted.SegmentList;
        ExtractedOutlineNode[] outline = extracted.OutlineNodes;
        // (4) preamble 신호
        bool hasPre = hasGanttPreamble(segments);
        bool hasHeaderInText = hasGanttHeaderInText(segments);
        // Preamble and header keywords are alternatives; having both still gives 4, not 8.
        int preambleScore = hasPre || hasHeaderInText ? 4 : 0;
        // (3) hash sheetName 카운트
        int hashCount = hashSheetCount(outline);
        int hashScore = hashCount >= 3 ? 3 : 0;
        // (2) symbol 라벨 segment
        bool hasSym = hasSymLabel(segments);
        int symScore = hasSym ? 2 : 0;
        // (1) monotonicity
        bool hasMono = hasMonotonicCumulative(segments);
        int monoScore = hasMono ? 1 : 0;
        // (1) Korean ratio
        double koRatio = koreanRatio(segments);
        int koScore = koRatio >= 0.30 ? 1 : 0;
        int score = preambleScore + hashScore + symScore + monoScore + koScore;
        // Invariant culture keeps the ratio's decimal point as '.' whatever the machine locale; F2
        // rounds it to two places.
        string matched = string.Format(
            CultureInfo.InvariantCulture,
            "gantt(preamble={0}|kw={1})(+{2}), hashSheets={3}(+{4}), symLabel={5}(+{6}), monotonicCum={7}(+{8}), koreanRatio={9:F2}(+{10}) = {11} / {12}",
            formatFlag(hasPre), formatFlag(hasHeaderInText), preambleScore, hashCount, hashScore, formatFlag(hasSym), symScore, formatFlag(hasMono), monoScore, koRatio, koScore, score, signatureMaxScore);
        return new SignatureResult(score >= signatureThreshold, score, signatureThreshold, matched);
    }

    /// `# 조립작업서 — {ProjectName}` heading 용 project name.
    internal static string inferProjectName(string sourcePath, ExtractedDocument extracted)
    {
        FSharpOption<string> title = extracted.TitleOption;
        // An F# None option is null, so this covers both an absent title and an empty one.
        if (title != null && title.Value.Length > 0)
        {
            return title.Value;
        }
        // Fallback example: "Plan.xlsx" becomes "Plan".
        return System.IO.Path.GetFileNameWithoutExtension(sourcePath);
    }

    /// outline-driven 시트명 lookup.
    internal static string sheetNameOf(ExtractedOutlineNode[] outline, ExtractedSegment seg)
    {
        FSharpOption<int> index = seg.outlineIndex;
        if (index != null)
        {
            int idx = index.Value;
            // An index outside the outline is treated like a missing one and yields "(unnamed)".
            if (idx >= 0 && idx < outline.Length)
            {
                string label = outline[idx].label;
                // "SET 조립작업서" suffix strip.
                if (label.EndsWith(ganttOutlineSuffix))
                {
                    // Example: "#101 SET 조립작업서" loses the suffix and the trailing space, giving
                    // "#101".
                    return label.Substring(0, label.Length - ganttOutlineSuffix.Length).TrimEnd();
                }
                return label;
            }
        }
        return "(unnamed)";
    }

    internal static FSharpOption<string> buildSheetTable(string segText)
    {
        // Blank text gives None without calling the parser; OfObj also turns a null parser result
        // into None.
        if (string.IsNullOrWhiteSpace(segText)) return null;
        return OptionModule.OfObj(GanttSheetParser.BuildGanttMarkdown(segText));
    }

    internal static string buildMarkdown(string sourcePath, ExtractedDocument extracted, SignatureResult sigResult)
    {
        string docId = StrategyMarkdown.computeDocId(sourcePath);
        string fullHash = StrategyMarkdown.computeFullHash(sourcePath);
        string sourceFileName = System.IO.Path.GetFileName(sourcePath);
        string projectName = inferProjectName(sourcePath, extracted);
        // One timestamp is shared by the header and the footer, so both report the same extraction
        // time.
        string extractedAt = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("# 조립작업서 — " + projectName);
        sb.AppendLine();
        sb.AppendLine("> SITE2 SV_SIDE 조립작업서. 시트당 Gantt 작업순서 (NO/SYM/TASK/START/DURATION/CUMULATIVE).");
        sb.AppendLine();
        // Gantt 시트별 table — outline sheetName + segment.
        int ganttSheetCount = 0;
        foreach (ExtractedSegment seg in extracted.SegmentList)
        {
            // Sections appear in segment order; segments the parser rejects or whose table is None
            // get no heading and are not counted.
            if (GanttSheetParser.IsHashSheetSegment(extracted, seg))
            {
                FSharpOption<string> table = buildSheetTable(seg.text);
                if (table == null)
                {
                    continue;
                }
                string tableMd = table.Value;
                string sheetName = sheetNameOf(extracted.OutlineNodes, seg);
                sb.AppendLine("## " + sheetName);
                sb.AppendLine();
                sb.Append(tableMd);
                sb.AppendLine();
                ganttSheetCount++;
            }
        }
        // Keeps the body non-empty and flags a document that passed the signature but produced no
        // Gantt table.
        if (ganttSheetCount == 0)
        {
            sb.AppendLine("## (Gantt 시트 없음)");
            sb.AppendLine();
            sb.AppendLine("> signature 매치되었으나 Gantt preamble 박제 시트 0건. OoxmlExtractor 의 XlsxSheetRoles 검출 점검 필요.");
            sb.AppendLine();
        }
        string body = sb.ToString();
        // Tokens are estimated on the body alone, before the header and footer are added, so
        // neither is counted.
        int estTokens = StrategyMarkdown.estimateTokens(body);
        StringBuilder header = StrategyMarkdown.buildHeader(
            new StrategyMarkdown.HeaderInput(
                strategyName,
                strategyVersion,
                extractedAt,
                sourceFileName,
                docId,
                sigResult.score,
                signatureMaxScore,
                estTokens));
        StringBuilder footer = StrategyMarkdown.buildFooter(
            new StrategyMarkdown.FooterInput(
                fullHash,
                extractedAt));
        // Output order is header, body, then footer.
        return string.Concat(header.ToString(), body, footer.ToString());
    }
}
