/*
 * Scores an extracted spreadsheet on five text heuristics to decide whether it is this kind of IO
 * list, then renders each sheet's rows as a markdown table of IO entries. Signature sums the check
 * scores into a value out of 9, and a document matches at 5 or more. Build walks the segments in
 * order and turns each tab-separated row into 5-cell blocks, writing one table section for each
 * sheet that yields rows. The finished body is then wrapped in a header, which needs the body's
 * token estimate, and a footer; both share one UTC timestamp. Build does not check
 * sigResult.matched and only copies its score into the header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;
using Peltemex.LightHouse.Extractors;
using static Peltemex.LightHouse.Extractors.StrategyMarkdown;

namespace Peltemex.LightHouse.Extractors.XlsxStrategies
{
    /// <summary>SIDE OUTER SV IO List (.xlsx) 변환 전략.</summary>
    /// <remarks>
    /// 데이터 행이 있는 모든 시트를 시트별 `## 섹션`으로 출력한다 (long-form CSV-as-markdown).
    /// 각 행은 `reshapeRowToBlocks` 로 5컬럼 블록 단위로 재구성된다.
    /// </remarks>
    [Serializable]
    public class IoListStrategy : IXlsxStrategy
    {
        // ----- 식별 값 -----
        internal static string strategyName = "io-list-v1";
        internal static string strategyVersion = "2026-05-12";
        // ----- 점수 임계값 -----
        /// <summary>본 전략 매치로 인정할 최소 점수.</summary>
        internal static int signatureThreshold = 5;
        /// <summary>원점수의 최댓값.</summary>
        internal static int signatureMaxScore = 9;

        string IXlsxStrategy.Name => strategyName;

        string IXlsxStrategy.Version => strategyVersion;

        SignatureResult IXlsxStrategy.Signature(ExtractedDocument extracted)
        {
            return evaluateSignature(extracted);
        }

        StrategyOutcome IXlsxStrategy.Build(string sourcePath, ExtractedDocument extracted, SignatureResult sigResult)
        {
            // Always wraps the markdown as a built outcome, whatever the signature score; an empty
            // extraction still produces a placeholder section rather than another outcome.
            return StrategyOutcome.NewBuilt(buildMarkdown(sourcePath, extracted, sigResult));
        }

        // =================================================================================
        // 식별 (signature)
        // =================================================================================

        /// <summary>텍스트에 `%IW` 또는 `%QW` 주소 토큰이 몇 개 들어있는지 센다.</summary>
        internal static int countIoAddressTokens(string text)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            // The match is case-sensitive and needs the W, so "%IW0.1" and "%QW12" each count once
            // while "%iw0" or "%IX0.0" count nothing.
            return Regex.Matches(text, "%[IQ]W").Count;
        }

        /// <summary>시트 이름이 zone/power 시트 패턴을 따르는지 검사한다 (S### / S_OTR / REINF_PLT / EXTN_PLT).</summary>
        internal static bool isZoneCodeSheet(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            // This pattern is case-sensitive and only anchored at the start, so "S101_A" matches
            // and "s101" does not; the three prefixes below ignore case, so "s_otr1" matches.
            if (Regex.IsMatch(name, @"^S\d{3}")) return true;
            if (name.StartsWith("S_OTR", StringComparison.OrdinalIgnoreCase)) return true;
            if (name.StartsWith("REINF_PLT", StringComparison.OrdinalIgnoreCase)) return true;
            if (name.StartsWith("EXTN_PLT", StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        /// <summary>segment 첫 줄에 `I/O LIST`/`IO LIST` 헤더 키워드가 있는지 본다 (대소문자 무시).</summary>
        internal static bool containsIoListKeyword(ExtractedSegment[] segments)
        {
            bool found = false;
            int i = 0;
            while (!found && i < segments.Length)
            {
                // Splitting into at most two parts isolates the first line without splitting the
                // rest of the text; a text with no newline yields the whole text as that line.
                string[] parts = segments[i].text.Split(new[] { '\n' }, 2);
                string firstLine = parts.Length > 0 ? parts[0] : "";
                // Only the first line of each segment is checked, and the loop stops at the first
                // segment that matches, so a keyword deeper in a sheet is not counted.
                if (firstLine.Contains("I/O LIST", StringComparison.OrdinalIgnoreCase)
                    || firstLine.Contains("IO LIST", StringComparison.OrdinalIgnoreCase))
                {
                    found = true;
                }
                i = i + 1;
            }
            return found;
        }

        /// <summary>segment 들 안에 4-블록 layout 골격(비어있지 않은 줄 ≥ 3, tab 구분 셀 ≥ 22)이 있는지 본다.</summary>
        internal static bool hasFourBlockLayout(ExtractedSegment[] segments)
        {
            bool found = false;
            int i = 0;
            while (!found && i < segments.Length)
            {
                string[] nonEmpty = segments[i].text.Split('\n')
                    .Where(l => !string.IsNullOrWhiteSpace(l))
                    .ToArray();

                // Segments with fewer than three non-blank lines are skipped entirely, even when
                // one of their lines is wide enough.
                if (nonEmpty.Length >= 3)
                {
                    bool anyRowQualifies = false;
                    int j = 0;
                    while (!anyRowQualifies && j < nonEmpty.Length)
                    {
                        string[] tabs = nonEmpty[j].Split('\t');
                        // A row of 22 cells gives reshapeRowToBlocks four full blocks: starts at
                        // indices 1, 6, 11 and 16 fit, and the next start at 21 needs index 25 and
                        // stops.
                        if (tabs.Length >= 22) anyRowQualifies = true;
                        j = j + 1;
                    }
                    // The outer loop keeps going only while this stays false, so the first
                    // qualifying segment ends the search.
                    found = anyRowQualifies;
                }
                i = i + 1;
            }
            return found;
        }

        /// <summary>본문에서 BOOL 키워드가 다른 정수 데이터 타입 키워드 합보다 우세한지 본다 (임계 ≥ 20).</summary>
        internal static bool hasMostlyBoolDataType(ExtractedSegment[] segments)
        {
            int boolCount = 0;
            int otherCount = 0;
            foreach (ExtractedSegment seg in segments)
            {
                string t = seg.text;
                // Word boundaries keep "BOOLEAN" or "DINT" out of the wrong count, and matching is
                // case-sensitive, so "bool" is ignored.
                boolCount = boolCount + Regex.Matches(t, @"\bBOOL\b").Count;
                otherCount = otherCount + Regex.Matches(t, @"\b(INT|DINT|WORD|DWORD|REAL|STRING)\b").Count;
            }

            // Both conditions must hold: 25 BOOL against 10 others passes, while 19 BOOL with no
            // others fails the minimum and 30 BOOL against 30 others fails the comparison.
            return boolCount >= 20 && boolCount > otherCount;
        }

        // =================================================================================
        // 시트별 테이블 변환
        // =================================================================================

        /// <summary>주소(`%IW..`/`%QW..`)에서 방향(`Input`/`Output`) 또는 `-`를 결정한다.</summary>
        internal static string directionOf(string address)
        {
            if (address == null) return "-";
            // The check is a substring test with Input tested first, so an address containing both
            // tokens is reported as Input.
            if (address.Contains("%IW")) return "Input";
            if (address.Contains("%QW")) return "Output";
            return "-";
        }

        /// <summary>
        /// 한 row(tab split 결과 string[])를 5컬럼 × N 블록 view 로 재구성한다.
        /// anchor 컬럼 B(0-based 1)부터 5칸씩 블록으로 읽는다.
        /// </summary>
        /// <returns>(Word, Tag, DataType, Address, Symbol) tuple 배열.</returns>
        internal static Tuple<string, string, string, string, string>[] reshapeRowToBlocks(string[] cells)
        {
            var blocks = new List<Tuple<string, string, string, string, string>>();
            // Index 0 (column A) is never read, so whatever it holds does not reach the output.
            int i = 1; // anchor 컬럼 B 부터
            // The loop stops before any partial block; for 11 cells it reads blocks at 1 and 6,
            // then 11+5 exceeds 11 and it stops, and a row of 5 or fewer cells yields no blocks.
            while (i + 5 <= cells.Length)
            {
                string word = cells[i];
                string tag = cells[i + 1];
                string dt = cells[i + 2];
                string addr = cells[i + 3];
                string sym = cells[i + 4];
                // 주소 또는 태그가 있으면 valid block 으로 인정
                if (!string.IsNullOrWhiteSpace(addr) || !string.IsNullOrWhiteSpace(tag))
                {
                    blocks.Add(Tuple.Create(word, tag, dt, addr, sym));
                }
                i = i + 5;
            }
            return blocks.ToArray();
        }

        /// <summary>한 segment(시트) 의 텍스트를 long-form CSV markdown 표 한 개로 변환한다.</summary>
        internal static FSharpOption<string> buildSheetTable(string segText)
        {
            if (string.IsNullOrWhiteSpace(segText)) return FSharpOption<string>.None;

            string[] lines = segText.Split('\n')
                .Select(l => l.TrimEnd('\r'))
                .Where(l => !string.IsNullOrWhiteSpace(l))
                .ToArray();

            if (lines.Length == 0) return FSharpOption<string>.None;

            var rows = new List<Tuple<string, string, string, string, string, string>>();
            foreach (string line in lines)
            {
                string[] cells = line.Split('\t');
                Tuple<string, string, string, string, string>[] blocks = reshapeRowToBlocks(cells);
                foreach (var block in blocks)
                {
                    string word = block.Item1;
                    string tag = block.Item2;
                    string dt = block.Item3;
                    string addr = block.Item4;
                    string sym = block.Item5;
                    // The direction is taken from the raw address before normalization, then
                    // placed as the second column, ahead of the tag.
                    string dir = directionOf(addr);
                    rows.Add(Tuple.Create(normalizeCell(word), dir, normalizeCell(tag),
                                          normalizeCell(dt), normalizeCell(addr), normalizeCell(sym)));
                }
            }

            // Returning None here, rather than an empty table, is what lets buildMarkdown skip
            // sheets that contain only headers or blank blocks.
            if (rows.Count == 0) return FSharpOption<string>.None;

            var sb = new StringBuilder();
            sb.AppendLine("| Word | Direction | Tag | DataType | Address | Symbol |");
            sb.AppendLine("|:---|:---:|:---|:---|:---|:---|");
            foreach (var row in rows)
            {
                sb.AppendLine($"| {row.Item1} | {row.Item2} | {row.Item3} | {row.Item4} | {row.Item5} | {row.Item6} |");
            }
            return FSharpOption<string>.Some(sb.ToString());
        }

        /// <summary>segment 의 outline 인덱스로 시트명을 조회한다.</summary>
        internal static string sheetNameOf(ExtractedOutlineNode[] outline, ExtractedSegment seg)
        {
            FSharpOption<int> start = seg.outlineIndex;
            // A None outlineIndex is null in .NET, so this checks for the option first and then
            // the bounds; any index outside the outline falls back to "(unnamed)".
            if (start != null && start.Value >= 0 && start.Value < outline.Length)
            {
                return outline[start.Value].label;
            }
            return "(unnamed)";
        }

        // =================================================================================
        // signature 평가 / Markdown 빌드
        // =================================================================================

        /// <summary>추출 결과를 평가해 정확도 점수를 산정한다.</summary>
        internal static SignatureResult evaluateSignature(ExtractedDocument extracted)
        {
            // Non-spreadsheet input returns score 0 at once, so none of the text checks run and
            // the detail is only the reason string.
            if (!extracted.DocKind.Equals(FileKind.Xlsx))
            {
                return new SignatureResult(false, 0, signatureThreshold, "DocType != Xlsx");
            }

            ExtractedSegment[] segments = extracted.SegmentList;
            ExtractedOutlineNode[] outline = extracted.OutlineNodes;

            int ioTokenCount = 0;
            foreach (ExtractedSegment seg in segments)
            {
                // Checked arithmetic makes an overflowing total throw instead of wrapping to a
                // negative count that would lose the token score.
                ioTokenCount = checked(ioTokenCount + countIoAddressTokens(seg.text));
            }

            // Each check is all-or-nothing: 49 tokens score 0 and 50 score 3, with no partial
            // credit.
            int ioTokenScore = ioTokenCount >= 50 ? 3 : 0;

            // Zone sheets are counted from outline labels, not from segment text, so a workbook
            // whose outline is empty scores 0 here.
            int zoneSheetCount = outline.Count(o => isZoneCodeSheet(o.label));

            int zoneSheetScore = zoneSheetCount >= 5 ? 2 : 0;

            bool hasIoListKeyword = containsIoListKeyword(segments);
            int ioListKeywordScore = hasIoListKeyword ? 2 : 0;
            bool hasLayout = hasFourBlockLayout(segments);
            int layoutScore = hasLayout ? 1 : 0;
            bool boolMajor = hasMostlyBoolDataType(segments);
            int dataTypeScore = boolMajor ? 1 : 0;

            int raw = ioTokenScore + zoneSheetScore + ioListKeywordScore + layoutScore + dataTypeScore;
            // Booleans are lowercased so the detail reads, for example, "ioListKeyword=true(+2)"
            // instead of "True".
            string detail =
                $"ioTokens={ioTokenCount}(+{ioTokenScore}), " +
                $"zoneSheets={zoneSheetCount}(+{zoneSheetScore}), " +
                $"ioListKeyword={hasIoListKeyword.ToString().ToLowerInvariant()}(+{ioListKeywordScore}), " +
                $"fourBlockLayout={hasLayout.ToString().ToLowerInvariant()}(+{layoutScore}), " +
                $"boolMajor={boolMajor.ToString().ToLowerInvariant()}(+{dataTypeScore}) = " +
                $"{raw} / {signatureMaxScore}";
            bool matched = raw >= signatureThreshold;
            return new SignatureResult(matched, raw, signatureThreshold, detail);
        }

        /// <summary>출력 markdown 의 `projectName` header 필드를 추출한다 — 없으면 파일명으로 대체.</summary>
        internal static string inferProjectName(string sourcePath, ExtractedDocument extracted)
        {
            string fromFirstSegment = null;
            foreach (ExtractedSegment seg in extracted.SegmentList)
            {
                if (seg.text != null && seg.text.Length > 0)
                {
                    // Trim also removes a trailing '\r', so a CRLF first line does not leave a
                    // carriage return in the title.
                    fromFirstSegment = seg.text.Split('\n')[0].Trim();
                    break;
                }
            }

            // Only the first line of the first non-empty segment is returned; the file name is used
            // when every segment text is null or empty, or that first line is blank.
            if (fromFirstSegment != null && fromFirstSegment.Length > 0) return fromFirstSegment;
            return Path.GetFileNameWithoutExtension(sourcePath);
        }

        /// <summary>추출 결과로부터 사양 표준 Markdown 본문 1건을 조립하여 반환한다.</summary>
        internal static string buildMarkdown(string sourcePath, ExtractedDocument extracted, SignatureResult sigResult)
        {
            // These values are computed from the source path itself, separately from the extracted
            // document.
            string docId = computeDocId(sourcePath);
            string fullHash = computeFullHash(sourcePath);
            string sourceName = Path.GetFileName(sourcePath);
            string projectName = inferProjectName(sourcePath, extracted);
            // One timestamp is taken once and passed to both header and footer so that the two
            // agree.
            string dateUtc = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");

            var body = new StringBuilder();
            body.AppendLine($"# IO List — {projectName}");
            body.AppendLine();
            body.AppendLine("> 샘플공장 SIDE OUTER SV IO List. 시트당 IO 비트를 long-form CSV markdown 으로 변환.");
            body.AppendLine();

            int sectionsWritten = 0;
            foreach (ExtractedSegment seg in extracted.SegmentList)
            {
                FSharpOption<string> table = buildSheetTable(seg.text);
                // F# represents None as null, so this test skips sheets for which buildSheetTable
                // found no rows; the sections keep the order of SegmentList.
                if (table == null) continue;
                string tableText = table.Value;
                // The heading comes from the outline, so two segments that map to the same outline
                // entry produce two sections with the same heading.
                string name = sheetNameOf(extracted.OutlineNodes, seg);
                body.AppendLine($"## {name}");
                body.AppendLine();
                body.Append(tableText);
                body.AppendLine();
                sectionsWritten = sectionsWritten + 1;
            }

            // The placeholder keeps the body from being only a title when no segment yields rows,
            // for example when every row is narrower than one block.
            if (sectionsWritten == 0)
            {
                body.AppendLine("## (데이터 시트 없음)");
                body.AppendLine();
                body.AppendLine("> signature 매치되었으나 데이터 행 추출 결과 0건. 입력 파일 layout 점검 필요.");
                body.AppendLine();
            }

            string bodyText = body.ToString();
            // The header is built after the body because its token count must describe the
            // finished body text.
            int tokens = estimateTokens(bodyText);
            StringBuilder headerSb = buildHeader(new HeaderInput(
                strategyName,
                strategyVersion,
                dateUtc,
                sourceName,
                docId,
                sigResult.score,
                signatureMaxScore,
                tokens));
            StringBuilder footerSb = buildFooter(new FooterInput(fullHash, dateUtc));

            return headerSb.ToString() + bodyText + footerSb.ToString();
        }
    }
}
