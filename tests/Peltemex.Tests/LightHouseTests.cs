/*
 * Tests for the LightHouse extraction layer: the spreadsheet and PDF signature classifiers, Gantt
 * header detection and markdown, user-guide import, the extension tables and the embedder
 * defaults. Fixture documents are built in memory as ExtractedDocument values through the Doc
 * helper. The files from TempFile hold only a short text, not a workbook or PDF, and serve as
 * paths with the right extension. Each classifier test reads the result as Matched, NearMiss or
 * Unmatched and checks fragments of the generated markdown. Where whole lines are compared, CRLF
 * line ends are turned into LF first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using App.Comparison;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.LightHouse;
using Peltemex.LightHouse.Extractors;
using Peltemex.LightHouse.Extractors.XlsxStrategies;
using Peltemex.LightHouse.Ollama;
using Peltemex.LightHouse.PdfStrategies;
using Xunit;

namespace Peltemex.Tests
{
    public class LightHouseTests
    {
        /// <summary>
        /// Matches word for word what buildPreamble produces for a detected Gantt header, as the
        /// TryDetect test asserts. Fixtures built with it therefore carry the same column-role
        /// preamble that the role detector writes.
        /// </summary>
        const string Preamble =
            "이 시트는 작업 일정표(Gantt)입니다. 컬럼 의미: A=NO(순번), B=SYM(심볼), C=TASK(작업내역), D=START(시작초), E=DURATION(소요초), F=CUMULATIVE(누계초). 좁은 컬럼들은 Gantt 시각화 막대(데이터 없음).";

        /// <summary>
        /// Creates a uniquely named file in the temp folder with the given extension and a short
        /// text body. The content is not a real document, so only the path and its extension matter
        /// to the callers.
        /// </summary>
        static string TempFile(string ext)
        {
            string path = Path.Combine(Path.GetTempPath(), "lh-" + Guid.NewGuid().ToString("N") + ext);
            File.WriteAllText(path, "source bytes");
            return path;
        }

        /// <summary>
        /// Builds an in-memory extracted document. Each label becomes a Sheet outline node whose
        /// index is its position in the array. Each segment tuple becomes a segment, with its
        /// nullable outline index turned into Some or F# None (null). The image list is always
        /// empty.
        /// </summary>
        static ExtractedDocument Doc(FileKind kind, FSharpOption<int> pages, string[] labels, params (int? outline, string locator, string text)[] segs) =>
            new ExtractedDocument(
                kind, pages, null,
                labels.Select((l, i) => new ExtractedOutlineNode(null, i, OutlineNodeType.Sheet, l, l)).ToArray(),
                segs.Select(s => new ExtractedSegment(s.outline.HasValue ? FSharpOption<int>.Some(s.outline.Value) : null, s.locator, s.text)).ToArray(),
                new ExtractedImage[0]);

        /// <summary>
        /// Builds five sheets, S001 to S005, each with a title line followed by three tab-separated
        /// rows. A row has an empty cell at each end around four blocks of five cells (W.., TAG_..,
        /// BOOL, %IW.., SYM..), so 22 cells in all. For sheet index 2, row 1, block 0 this gives
        /// W10, TAG_S003_10, BOOL, %IW2.1.0, SYM10, the row the first test asserts.
        /// </summary>
        static ExtractedDocument IoListWorkbook()
        {
            var labels = new[] { "S001", "S002", "S003", "S004", "S005" };
            var segs = labels.Select((l, i) =>
            {
                var sb = new StringBuilder("SIDE OUTER I/O LIST\n");
                for (int r = 0; r < 3; r++)
                {
                    var cells = new List<string> { "" };
                    for (int b = 0; b < 4; b++)
                        cells.AddRange(new[] { $"W{r}{b}", $"TAG_{l}_{r}{b}", "BOOL", $"%IW{i}.{r}.{b}", $"SYM{r}{b}" });
                    cells.Add("");
                    sb.Append(string.Join("\t", cells)).Append('\n');
                }
                return ((int?)i, l, sb.ToString());
            }).ToArray();
            return Doc(FileKind.Xlsx, FSharpOption<int>.Some(5), labels, segs);
        }

        /// <summary>
        /// Adds a column header row and two task rows after the given preamble. The cumulative
        /// column runs 5 and then 12, which is 5 + 7.
        /// </summary>
        static string GanttSheet(string preamble) =>
            preamble + "NO\t기호\t작업내역\t시작\t시간\t누계\n1\t①\t패널 투입 작업\t0\t5\t5\n2\t②\t용접 작업 진행\t5\t7\t12\n";

        /// <summary>
        /// Builds three sheets with work-order labels. With withTasks false, each body has the
        /// header followed by one non-numeric line instead of task rows.
        /// </summary>
        static ExtractedDocument WorkOrderWorkbook(bool withTasks)
        {
            var labels = new[] { "#001 SV_SIDE SET 조립작업서", "#002 SV_SIDE SET 조립작업서", "#003 SV_SIDE SET 조립작업서" };
            string body(string pre) => withTasks ? GanttSheet(pre) : pre + "NO\t기호\t작업내역\t시작\t시간\t누계\n비고 없음 작업 대기";
            return Doc(FileKind.Xlsx, FSharpOption<int>.Some(3), labels,
                (0, "#001", body(Preamble + "\n")),
                (1, "#002", body(Preamble + "\n")),
                // No preamble: this sheet counts through its "#003" outline label.
                (2, "#003", body("")));
        }

        [Fact]
        public void Xlsx_classify_matches_an_io_list_workbook_with_its_table()
        {
            var result = XlsxSignatureClassifier.classify(TempFile(".xlsx"), IoListWorkbook());
            var matched = Assert.IsType<ClassificationResult.Matched>(result);
            Assert.Equal("io-list-v1", matched.strategyName);
            Assert.Contains("## S003", matched.markdown);
            // The expected row has an Input column that the source cells do not contain, so the
            // strategy inserts it between the W id and the tag.
            Assert.Contains("| W10 | Input | TAG_S003_10 | BOOL | %IW2.1.0 | SYM10 |", matched.markdown);
            // Matched output carries a signature comment with the strategy name, in the same form
            // as the user-guide summaries (userGuide:1/1).
            Assert.Contains("<!-- signature: io-list-v1:9/9 -->", matched.markdown);
            // The heading takes the first line of the first sheet, not the whole sheet.
            Assert.Contains("# IO List — SIDE OUTER I/O LIST\n\n", matched.markdown.Replace("\r\n", "\n"));
        }

        [Fact]
        public void Xlsx_classify_matches_a_gantt_work_order_workbook()
        {
            var result = XlsxSignatureClassifier.classify(TempFile(".xlsx"), WorkOrderWorkbook(true));
            var matched = Assert.IsType<ClassificationResult.Matched>(result);
            Assert.Equal("work-order-v1", matched.strategyName);
            // Only "#003 SV_SIDE" of the label "#003 SV_SIDE SET 조립작업서" becomes the heading. This
            // sheet has no preamble, yet it still gets a section.
            Assert.Contains("## #003 SV_SIDE\n", matched.markdown.Replace("\r\n", "\n"));
            Assert.Contains("| 2 | ② | 용접 작업 진행 | 5 | 7 | 12 |", matched.markdown);
            // Splitting on the table header and subtracting one counts how often it occurs: one
            // Gantt table per sheet, so three in all.
            Assert.Equal(3, matched.markdown.Split("| NO | SYM | TASK |").Length - 1);
        }

        [Fact]
        public void Work_order_without_task_rows_gives_the_no_gantt_sheet_section()
        {
            var matched = Assert.IsType<ClassificationResult.Matched>(
                XlsxSignatureClassifier.classify(TempFile(".xlsx"), WorkOrderWorkbook(false)));
            // When no sheet has task rows, the output falls back to a single no-Gantt section
            // instead of per-sheet headings.
            Assert.Contains("## (Gantt 시트 없음)", matched.markdown);
            Assert.DoesNotContain("## #001", matched.markdown);
        }

        [Fact]
        public void Xlsx_classify_plain_sheet_is_unmatched_and_weak_one_is_a_near_miss()
        {
            // A two-column sheet resembles no strategy at all, so the result is Unmatched rather
            // than a near miss.
            var plain = Doc(FileKind.Xlsx, FSharpOption<int>.Some(1), new[] { "Sheet1" }, (0, "Sheet1", "Name\tAge\nAlice\t30"));
            Assert.True(XlsxSignatureClassifier.classify(TempFile(".xlsx"), plain).IsUnmatched);

            // These are five sheets named like an I/O list that hold only a plain table. The names
            // earn io-list-v1 some score, but not enough to reach its threshold.
            var weak = Doc(FileKind.Xlsx, FSharpOption<int>.Some(5), new[] { "S001", "S002", "S003", "S004", "S005" },
                (0, "S001", "Name\tAge\nAlice\t30"));
            // "weak.xlsx" does not exist on disk. The path is only carried through into the
            // near-miss entry, which reports score 2 against threshold 5.
            var nearMiss = Assert.IsType<ClassificationResult.NearMiss>(XlsxSignatureClassifier.classify("weak.xlsx", weak));
            var entry = Assert.Single(nearMiss.Item);
            Assert.Equal(("weak.xlsx", "io-list-v1", 2, 5), (entry.File, entry.CandidateStrategy, entry.Score, entry.Threshold));
        }

        [Fact]
        public void Pdf_classify_matches_a_control_spec_and_not_an_unrelated_document()
        {
            // The pages arrive out of order (p=2 before p=1), and one segment has no page locator.
            var spec = Doc(FileKind.Pdf, FSharpOption<int>.Some(40), new string[0],
                (null, "p=2", "명명 규칙\n①설비_라인② 구성, zone S010 S020 S010"),
                (null, "p=1", "광명2 차체공장 표준 심벌 | 목차\nS010 S030 I/O LIST"),
                (null, "", "no page"));
            var matched = Assert.IsType<ClassificationResult.Matched>(PdfSignatureClassifier.classify(TempFile(".pdf"), spec));
            Assert.Equal("PdfControlSpecStrategy", matched.strategyName);
            string md = matched.markdown;
            // The page table is sorted by page number. Its title is the first line of the page,
            // with the pipe escaped. Zone codes are listed once each in first-seen order, so S010,
            // which occurs twice on P2, is shown once.
            Assert.True(md.IndexOf("| P1 | 광명2 차체공장 표준 심벌 \\| 목차 | S010, S030 |") < md.IndexOf("| P2 | 명명 규칙 | S010, S020 |"));
            // In the zone index row, S010 is first seen on P1 and is found on 2 pages.
            Assert.Contains("| S010 | P1 | 2 |", md);

            var other = Doc(FileKind.Pdf, FSharpOption<int>.Some(2), new string[0], (null, "p=1", "Quarterly sales report"));
            Assert.True(PdfSignatureClassifier.classify(TempFile(".pdf"), other).IsUnmatched);
            // A workbook is refused by the PDF strategy with score 0, so it is not even a near miss.
            Assert.True(PdfSignatureClassifier.classify(TempFile(".xlsx"), IoListWorkbook()).IsUnmatched);
        }

        [Fact]
        public void TryDetect_finds_a_gantt_header_and_buildPreamble_describes_it()
        {
            // Row 0 is a title and row 1 the header. Row 2 is a continuation row holding only the
            // second half of the duration header. Row 3 is a task.
            var rows = new[]
            {
                new[] { "SV_SIDE 조립작업서" },
                new[] { "NO", "기호", "작업 내역", "시작 (sec)", "소요", "누계" },
                new[] { "", "", "", "", "시간", "" },
                new[] { "1", "①", "패널 투입", "0", "5", "5" },
            };
            var roleMap = XlsxSheetRoles.tryDetect(rows);
            Assert.NotNull(roleMap);
            // "소요" + "시간" from the next row joins into the duration header.
            Assert.Equal(
                "이 시트는 작업 일정표(Gantt)입니다. 컬럼 의미: A=NO(순번), B=SYM(심볼), C=TASK(작업내역), D=START(시작초), E=DURATION(소요초), F=CUMULATIVE(누계초). 좁은 컬럼들은 Gantt 시각화 막대(데이터 없음).",
                XlsxSheetRoles.buildPreamble(roleMap.Value));

            // A header with only three of the six column names is not recognised, so tryDetect
            // gives null.
            Assert.Null(XlsxSheetRoles.tryDetect(new[] { new[] { "Name", "Age" }, new[] { "NO", "작업내역", "누계" } }));
        }

        [Fact]
        public void BuildGanttMarkdown_keeps_task_rows_and_gives_null_without_any()
        {
            // The appended total row and the preamble line both stay out of the output; only the
            // header, the separator and the two task rows remain.
            string md = GanttSheetParser.BuildGanttMarkdown(GanttSheet(Preamble + "\n") + "합계\t\t\t\t\t12\n");
            var lines = md.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            // In the separator row, the numeric columns are right-aligned (---:) and the text
            // columns left-aligned (:---).
            Assert.Equal(new[]
            {
                "| NO | SYM | TASK | START | DURATION | CUMULATIVE |",
                "|---:|:---|:---|---:|---:|---:|",
                "| 1 | ① | 패널 투입 작업 | 0 | 5 | 5 |",
                "| 2 | ② | 용접 작업 진행 | 5 | 7 | 12 |",
            }, lines);

            // A header with no task rows yields null instead of an empty table.
            Assert.Null(GanttSheetParser.BuildGanttMarkdown(Preamble + "\nNO\t기호\t작업내역\t시작\t시간\t누계\n"));
        }

        [Fact]
        public void WriteSummaries_copies_guide_markdown_with_header()
        {
            // Builds a source root with a guide folder. It holds a BOM-prefixed markdown file, a
            // markdown file in a subfolder whose name contains a space, and a .txt file.
            string src = Path.Combine(Path.GetTempPath(), "lh-src-" + Guid.NewGuid().ToString("N"));
            string guide = Path.Combine(src, "guide");
            Directory.CreateDirectory(Path.Combine(guide, "sub dir"));
            File.WriteAllText(Path.Combine(guide, "intro.md"), "\uFEFF# 소개\n본문");
            File.WriteAllText(Path.Combine(guide, "sub dir", "b.md"), "B");
            File.WriteAllText(Path.Combine(guide, "notes.txt"), "skip");

            string[] written = UserGuideImporter.WriteSummaries(src, guide, null);

            string summary = Path.Combine(src, ".lighthouse-kb", "summary");
            // Only the .md files are written, into .lighthouse-kb/summary under the source root.
            // Each file name is _user-guide- plus the relative path, with the directory separator
            // turned into '-' and the space into '_'.
            Assert.Equal(new[] { Path.Combine(summary, "_user-guide-intro.md"), Path.Combine(summary, "_user-guide-sub_dir-b.md") }, written);
            string text = File.ReadAllText(written[0]);
            // The header names the source by its forward-slash path relative to the source root.
            Assert.Contains("<!-- source: guide/intro.md (cross-ref-hash: ", text);
            Assert.Contains("<!-- signature: userGuide:1/1 -->", text);
            // The body follows a blank line after the header. The leading BOM of intro.md is not
            // copied, otherwise EndsWith would fail.
            Assert.EndsWith("\n\n# 소개\n본문", text.Replace("\r\n", "\n"));

            string empty = Path.Combine(src, "empty");
            Directory.CreateDirectory(empty);
            // A folder without markdown files gives an empty array.
            Assert.Empty(UserGuideImporter.WriteSummaries(src, empty, null));
        }

        [Fact]
        public void FileClassification_tables_split_kinds_and_skipped_extensions()
        {
            Assert.Equal(FileKind.Xlsx, FileClassification.ExtensionKinds[".xlsx"]);
            Assert.Equal(FileKind.Text, FileClassification.ExtensionKinds[".yml"]);
            Assert.Equal(FileKind.Image, FileClassification.ExtensionKinds[".png"]);
            // The upper-case spelling is not a key, so a lookup with an extension that has not
            // been lower-cased misses.
            Assert.False(FileClassification.ExtensionKinds.ContainsKey(".PDF"));
            Assert.Contains(".bmp", FileClassification.BinaryExtensions);
            Assert.DoesNotContain(".png", FileClassification.BinaryExtensions);
            // No binary extension also appears in ExtensionKinds, so the two tables are disjoint.
            Assert.DoesNotContain(FileClassification.BinaryExtensions, FileClassification.ExtensionKinds.ContainsKey);
            Assert.True(FileClassification.ExtensionSet.Contains(".md"));
        }

        [Fact]
        public void OllamaEmbedder_from_defaults_reports_dimension_and_disposes()
        {
            var embedder = new OllamaEmbedder();
            // The default constructor's dimension equals OllamaDefaults.Dimension. The test only
            // reads it through the interface and then disposes.
            Assert.Equal(OllamaDefaults.Dimension, ((IEmbeddingProvider)embedder).Dimension);
            ((IDisposable)embedder).Dispose();
        }
    }
}
