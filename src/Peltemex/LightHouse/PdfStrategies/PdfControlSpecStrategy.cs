/*
 * Scores an extracted document against a control-system standard profile and renders it as
 * Markdown, with a per-page summary table and a table of the zone codes found. The interface
 * members hand off to static helpers. Signature runs evaluateSignature, which adds up weighted
 * keyword, pattern, page-count and zone-code checks and compares the total with a threshold. Build
 * runs buildMarkdown, which sorts segments by page number, fills both tables, and wraps the body
 * in the shared header and footer. All settings are static, so every instance shares them.
 */
using System.Text;
using App.Comparison;
using Peltemex.LightHouse;
using Peltemex.LightHouse.Extractors;
using Peltemex.LightHouse.Extractors.XlsxStrategies;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Peltemex.LightHouse.PdfStrategies;

[Serializable]
public class PdfControlSpecStrategy : IPdfStrategy
{
    internal static string strategyName;

    internal static string strategyVersion;

    /// <summary>
    /// Score that a document must reach for Signature to report a match.
    /// </summary>
    internal static int signatureThreshold;

    internal static int signatureMaxScore;

    internal static Regex namingRulePattern;

    /// <summary>
    /// Unanchored, so "S1234" yields "S123" and "XS001" yields "S001". Every zone-code count and
    /// list in this class uses this one pattern.
    /// </summary>
    internal static Regex zoneCodePattern = new Regex("S\\d{3}");

    internal static Regex pagePattern;

    internal static int initState;

    // Touching StrategyClosures runs its static constructor, which sets the settings above.
    static PdfControlSpecStrategy()
    {
        StrategyClosures.ReservedCounter = 0;
    }

    /// <summary>
    /// These explicit interface members read the shared static settings, so every instance reports
    /// the same name and version.
    /// </summary>
    string IPdfStrategy.Name
    {
        get
        {
            return strategyName;
        }
    }

    string IPdfStrategy.Version
    {
        get
        {
            return strategyVersion;
        }
    }

    SignatureResult IPdfStrategy.Signature(ExtractedDocument extracted)
    {
        return evaluateSignature(extracted);
    }

    StrategyOutcome IPdfStrategy.Build(string sourcePath, ExtractedDocument extracted, SignatureResult sigResult)
    {
        // This always yields the Built case, because no path here returns another outcome.
        return StrategyOutcome.NewBuilt(buildMarkdown(sourcePath, extracted, sigResult));
    }

    /// <summary>
    /// Scans segments in order and stops at the first one whose text holds any of the fixed
    /// standard-symbol phrases. An empty array gives false and a null array throws.
    /// </summary>
    internal static bool containsStandardSymbolKeyword(ExtractedSegment[] segments)
    {
        if (segments == null)
        {
            throw new ArgumentNullException("array");
        }
        bool flag = false;
        int num = 0;
        while (!flag && num < segments.Length)
        {
            ExtractedSegment extractedSegment = segments[num];
            flag = extractedSegment.text.Contains("광명2 차체공장 표준 심벌") || extractedSegment.text.Contains("광명2차체공장 표준 심벌") || extractedSegment.text.Contains("표준 심벌");
            num = checked(num + 1);
        }
        return flag;
    }

    internal static bool containsNamingRulePattern(ExtractedSegment[] segments)
    {
        if (segments == null)
        {
            throw new ArgumentNullException("array");
        }
        bool flag = false;
        int num = 0;
        while (!flag && num < segments.Length)
        {
            ExtractedSegment extractedSegment = segments[num];
            // Same early-exit scan as the keyword check, but each segment is tested against the
            // shared naming-rule regex.
            flag = namingRulePattern.IsMatch(extractedSegment.text);
            num = checked(num + 1);
        }
        return flag;
    }

    /// <summary>
    /// Counts every match, repeats included, so a page listing S001 three times adds 3.
    /// evaluateSignature needs a total of 5 to award its point.
    /// </summary>
    internal static int countZoneCodeOccurrences(ExtractedSegment[] segments)
    {
        if (segments == null)
        {
            throw new ArgumentNullException("array");
        }
        int num = 0;
        for (int num2 = 0; num2 < segments.Length; num2 = checked(num2 + 1))
        {
            ExtractedSegment extractedSegment = segments[num2];
            num = checked(num + zoneCodePattern.Matches(extractedSegment.text).Count);
        }
        return num;
    }

    internal static bool containsIoListKeyword(ExtractedSegment[] segments)
    {
        if (segments == null)
        {
            throw new ArgumentNullException("array");
        }
        bool flag = false;
        int num = 0;
        while (!flag && num < segments.Length)
        {
            ExtractedSegment extractedSegment = segments[num];
            // The comparison is case-insensitive, so "i/o list" and "Io List" also count.
            flag = extractedSegment.text.Contains("I/O LIST", StringComparison.OrdinalIgnoreCase) || extractedSegment.text.Contains("IO LIST", StringComparison.OrdinalIgnoreCase);
            num = checked(num + 1);
        }
        return flag;
    }

    /// <summary>
    /// Parses the first capture group of pagePattern as an integer, and returns 0 when the locator
    /// does not match.
    /// </summary>
    internal static int pageNumberOf(string refLoc)
    {
        Match match = pagePattern.Match(refLoc);
        if (!match.Success)
        {
            return 0;
        }
        return int.Parse(((Capture)match.Groups[1]).Value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Null or whitespace text gets the placeholder. Otherwise the text is split on '\n', the first
    /// line accepted by the shared predicate is taken ("" if none), trimmed, and cut to 80
    /// characters. A 100-character line becomes its first 80 characters plus "...", 83 in all.
    /// </summary>
    internal static string summarizeFirstLine(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return "(빈 페이지)";
        }
        FSharpOption<string> firstLine = ArrayModule.TryFind<string>(StrategyClosures.NonBlankPredicate.Instance, text.Split(new char[] { '\n' }));
        string text2 = (firstLine != null) ? firstLine.Value : "";
        // Trim also removes a trailing '\r' left behind by splitting CRLF text on '\n' alone.
        string text3 = text2.Trim();
        if (text3.Length <= 80)
        {
            return text3;
        }
        return text3.Substring(0, 80) + "...";
    }

    /// <summary>
    /// Returns the distinct matches in F# ordinal string order, so "S010 S002 S010" gives [S002;
    /// S010]. Null or empty text gives the empty list.
    /// </summary>
    internal static FSharpList<string> extractZoneCodes(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return FSharpList<string>.Empty;
        }
        FSharpFunc<Match, string> accelerator = StrategyClosures.MatchToValue.Instance;
        MatchCollection val = zoneCodePattern.Matches(text);
        return SeqModule.ToList<string>(SeqModule.Sort<string>(SeqModule.Distinct<string>(SeqModule.Map<Match, string>(accelerator, SeqModule.Cast<Match>(val)))));
    }

    /// <summary>
    /// Non-PDF documents score 0 and never match. Otherwise the points are 3 for a standard-symbol
    /// phrase, 2 for a naming-rule match, 2 for 30 or more pages, 1 for 5 or more zone-code matches
    /// and 1 for an I/O list keyword, at most 9. A phrase, 35 pages and 6 zone codes give 3+2+1 =
    /// 6.
    /// </summary>
    internal static SignatureResult evaluateSignature(ExtractedDocument extracted)
    {
        FileKind fileKind = extracted.DocKind;
        if (!fileKind.Equals(FileKind.Pdf, LanguagePrimitives.GenericEqualityComparer))
        {
            bool flag = false;
            int num = 0;
            return new SignatureResult(flag, num, signatureThreshold, "DocType != Pdf");
        }
        ExtractedSegment[] segments = extracted.SegmentList;
        bool flag2 = containsStandardSymbolKeyword(segments);
        int num3 = (flag2 ? 3 : 0);
        bool flag3 = containsNamingRulePattern(segments);
        int num5 = (flag3 ? 2 : 0);
        FSharpOption<int> pageCountOption = extracted.PageCountOption;
        // When the extractor supplies no page count, this falls back to the number of segments, so
        // the 30-page rule then counts segments.
        int num6 = (pageCountOption != null) ? pageCountOption.Value : segments.Length;
        int num8 = ((num6 >= 30) ? 2 : 0);
        int num9 = countZoneCodeOccurrences(segments);
        int num11 = ((num9 >= 5) ? 1 : 0);
        bool flag4 = containsIoListKeyword(segments);
        int num13 = (flag4 ? 1 : 0);
        int num14 = num3 + num5 + num8 + num11 + num13;
        // The detail string records each check with its points and the total. signatureMaxScore
        // only appears in this text and plays no part in deciding the match.
        string detail = string.Format(CultureInfo.InvariantCulture, "standardSymbolKw={0}(+{1}), namingRule={2}(+{3}), pageCnt={4}(+{5}), zoneOccurrences={6}(+{7}), ioListKw={8}(+{9}) = {10} / {11}", flag2 ? "true" : "false", num3, flag3 ? "true" : "false", num5, num6, num8, num9, num11, flag4 ? "true" : "false", num13, num14, signatureMaxScore);
        bool matched = num14 >= signatureThreshold;
        return new SignatureResult(matched, num14, signatureThreshold, detail);
    }

    /// <summary>
    /// Prefers a non-empty extracted title, falling back to the file name without its extension, so
    /// "spec.pdf" gives "spec".
    /// </summary>
    internal static string inferDocTitle(string sourcePath, ExtractedDocument extracted)
    {
        FSharpOption<string> titleOption = extracted.TitleOption;
        if (titleOption != null && titleOption.Value.Length > 0)
        {
            return titleOption.Value;
        }
        return Path.GetFileNameWithoutExtension(sourcePath);
    }

    /// <summary>
    /// The body is finished before the header is built, because the header carries the body's token
    /// estimate.
    /// </summary>
    internal static string buildMarkdown(string sourcePath, ExtractedDocument extracted, SignatureResult sigResult)
    {
        string text = StrategyMarkdown.computeDocId(sourcePath);
        string text2 = StrategyMarkdown.computeFullHash(sourcePath);
        string fileName = Path.GetFileName(sourcePath);
        string text3 = inferDocTitle(sourcePath, extracted);
        // One UTC timestamp is shared by the header and footer so the two agree.
        string text4 = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
        FSharpFunc<Tuple<int, string>, bool> predicate = StrategyClosures.TupleIntStringPositiveFirst.Instance;
        FSharpFunc<Tuple<int, string>, int> keySelector = StrategyClosures.TupleIntStringFirstItem.Instance;
        ExtractedSegment[] segmentList = extracted.SegmentList;
        if (segmentList == null)
        {
            throw new ArgumentNullException("array");
        }
        // Pairs each segment's page number with its text, in segment order, before filtering and
        // sorting.
        Tuple<int, string>[] array = new Tuple<int, string>[segmentList.Length];
        for (int i = 0; i < array.Length; i = checked(i + 1))
        {
            ExtractedSegment segment = segmentList[i];
            array[i] = new Tuple<int, string>(pageNumberOf(segment.refLocator), segment.text);
        }
        // Filters with the shared tuple predicate, then sorts by page number. Both tables read
        // this array rather than the raw segments.
        Tuple<int, string>[] array2 = ArrayModule.SortBy<Tuple<int, string>, int>(keySelector, ArrayModule.Filter<Tuple<int, string>>(predicate, array));
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine("# 광명2 제어시스템 표준 — " + text3);
        stringBuilder.AppendLine();
        stringBuilder.AppendLine("> 광명2 차체공장 제어시스템 표준 심벌 / 명명 규칙 / 작업순서. 페이지 인용 = (P\\d+).");
        stringBuilder.AppendLine();
        stringBuilder.AppendLine("## 페이지별 요약");
        stringBuilder.AppendLine();
        stringBuilder.AppendLine("| Page | 첫 줄 요약 | 발견 Zone 코드 |");
        stringBuilder.AppendLine("|---:|:---|:---|");
        int num = 0;
        while (num < array2.Length)
        {
            Tuple<int, string> tuple = array2[num];
            string item = tuple.Item2;
            int item2 = tuple.Item1;
            string text5 = summarizeFirstLine(item);
            FSharpList<string> zoneCodes = extractZoneCodes(item);
            // TailOrNull is null only for the empty F# list, so a page with no zone codes shows
            // "-" instead of an empty cell.
            string text6 = ((zoneCodes.TailOrNull == null) ? "-" : StringModule.Concat(", ", (IEnumerable<string>)zoneCodes));
            // Escaping pipes stops a summary such as "A|B" from splitting the Markdown table row.
            string val = text5.Replace("|", "\\|");
            stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "| P{0} | {1} | {2} |", item2, val, text6));
            num = checked(num + 1);
        }
        stringBuilder.AppendLine();
        // Each sorted page is expanded into string-and-int pairs through the shared closure, and
        // the pairs are grouped by their string item.
        Tuple<string, Tuple<string, int>[]>[] groups = ArrayModule.GroupBy<Tuple<string, int>, string>(StrategyClosures.TupleStringIntFirstItem.Instance, ArrayModule.Collect<Tuple<int, string>, Tuple<string, int>>(StrategyClosures.ZoneCodeExpander.Instance, array2));
        Tuple<string, int, int>[] zoneRows = new Tuple<string, int, int>[groups.Length];
        for (int g = 0; g < groups.Length; g = checked(g + 1))
        {
            Tuple<string, int>[] occurrences = groups[g].Item2;
            // The smallest int item in a group becomes its first page and the group size becomes
            // its count. GroupBy never yields an empty group, so Min cannot fail.
            int[] pages = occurrences.Select(o => o.Item2).ToArray();
            int firstPage = pages.Min();
            zoneRows[g] = new Tuple<string, int, int>(groups[g].Item1, firstPage, occurrences.Length);
        }
        // Rows are sorted by code so the table order does not follow page order.
        Tuple<string, int, int>[] array3 = ArrayModule.SortBy<Tuple<string, int, int>, string>(StrategyClosures.TupleStringIntIntFirstItem.Instance, zoneRows);
        stringBuilder.AppendLine("## 발견 Zone 코드 (전체 distinct)");
        stringBuilder.AppendLine();
        // When there are no groups, a note stands in place of an empty table.
        if (ArrayModule.IsEmpty(array3))
        {
            stringBuilder.AppendLine("> zone 코드 (`S\\d{3}` 패턴) 미검출.");
        }
        else
        {
            stringBuilder.AppendLine("| Zone | 첫 출현 Page | 출현 횟수 |");
            stringBuilder.AppendLine("|:---|---:|---:|");
            num = 0;
            while (num < array3.Length)
            {
                Tuple<string, int, int> tuple4 = array3[num];
                string item3 = tuple4.Item1;
                int item4 = tuple4.Item2;
                int item5 = tuple4.Item3;
                stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "| {0} | P{1} | {2} |", item3, item4, item5));
                num = checked(num + 1);
            }
        }
        stringBuilder.AppendLine();
        string text10 = stringBuilder.ToString();
        // The estimate covers only the body, not the header or footer added afterwards.
        int text11 = StrategyMarkdown.estimateTokens(text10);
        StringBuilder stringBuilder2 = StrategyMarkdown.buildHeader(new StrategyMarkdown.HeaderInput(strategyName, strategyVersion, text4, fileName, text, sigResult.score, signatureMaxScore, text11));
        StringBuilder stringBuilder3 = StrategyMarkdown.buildFooter(new StrategyMarkdown.FooterInput(text2, text4));
        // The result is header, then body, then footer.
        return stringBuilder2.ToString() + text10 + stringBuilder3.ToString();
    }
}
