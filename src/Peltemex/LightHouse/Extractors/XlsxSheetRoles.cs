/*
 * Works out whether the first rows of a spreadsheet read like a Gantt-style schedule, and
 * describes its columns if so. tryDetect takes at most five rows. CandidatePairSequence turns them
 * into candidate header blocks of one or two rows. RoleMapBuilder runs buildRoleMap on each block,
 * and the first map accepted by GanttSchedulePredicate is returned. buildRoleMap normalizes each
 * cell with normalizeHeader and looks it up in the shared synonym sets through tryMatch, giving a
 * map from 1-based column number to role. buildPreamble turns such a map into a Korean sentence
 * that lists column letters and role labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using App.Comparison;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Peltemex.LightHouse.Extractors
{
    internal static partial class XlsxSheetRoles
    {
        /// <summary>
        /// Reads the role-to-synonym-set map from GanttHeaderSynonyms.Instance on every access.
        /// tryMatch compares normalized header text against each set in this map.
        /// </summary>
        internal static FSharpMap<XlsxSheetRole, FSharpSet<string>> synonyms
        {
            get
            {
                return GanttHeaderSynonyms.Instance.Synonyms;
            }
        }

        /// <summary>
        /// These header lists come from GanttHeaderSynonyms.Instance, one list per role.
        /// </summary>
        internal static FSharpList<string> SequenceHeaders
        {
            get
            {
                return GanttHeaderSynonyms.Instance.SequenceHeaders;
            }
        }

        internal static FSharpList<string> SymbolHeaders
        {
            get
            {
                return GanttHeaderSynonyms.Instance.SymbolHeaders;
            }
        }

        internal static FSharpList<string> TaskHeaders
        {
            get
            {
                return GanttHeaderSynonyms.Instance.TaskHeaders;
            }
        }

        internal static FSharpList<string> StartHeaders
        {
            get
            {
                return GanttHeaderSynonyms.Instance.StartHeaders;
            }
        }

        internal static FSharpList<string> DurationHeaders
        {
            get
            {
                return GanttHeaderSynonyms.Instance.DurationHeaders;
            }
        }

        internal static FSharpList<string> CumulativeHeaders
        {
            get
            {
                return GanttHeaderSynonyms.Instance.CumulativeHeaders;
            }
        }

        internal static FSharpList<string> ScoreHeaders
        {
            get
            {
                return GanttHeaderSynonyms.Instance.ScoreHeaders;
            }
        }

        internal static FSharpList<string> GradeHeaders
        {
            get
            {
                return GanttHeaderSynonyms.Instance.GradeHeaders;
            }
        }

        // normalizeHeader
        internal static string normalizeHeader(string s)
        {
            // Null and empty input both normalize to "", and tryMatch treats "" as no match.
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            else
            {
                // Removes each parenthesized segment up to the first closing parenthesis, so
                // "Start (sec)" keeps only "Start " and nested parentheses leave a trailing ")".
                // An unclosed "(" stays in the text.
                string input = Regex.Replace(s, "\\([^)]*\\)", "");
                FSharpFunc<char, bool> predicate = NonWhitespacePredicate.Instance;
                // Drops every whitespace character, including those inside the text, so "작업 내역"
                // becomes "작업내역".
                string s2 = StringModule.Filter(predicate, input);
                string s4 = s2.ToLowerInvariant();
                // After lower-casing, four Hanja terms are rewritten to their Hangul forms so that
                // mixed-script headers can hit the same synonym entries. For example, "開始 時間" ends
                // up as "시작시간".
                return s4.Replace("時間", "시간").Replace("開始", "시작").Replace("作業", "작업").Replace("番號", "번호");
            }
        }

        // tryMatch
        internal static FSharpOption<XlsxSheetRole> tryMatch(string normalized)
        {
            // An empty string never matches a role, even if some synonym set happened to contain
            // "".
            if (string.IsNullOrEmpty(normalized))
            {
                return null;
            }
            else
            {
                FSharpFunc<Tuple<XlsxSheetRole, FSharpSet<string>>, FSharpOption<XlsxSheetRole>> predicate = new RoleMatcher(normalized);
                IEnumerable<Tuple<XlsxSheetRole, FSharpSet<string>>> source = MapModule.ToSeq(synonyms);
                // Walks the synonym map in key order and returns the first role whose set contains
                // the text exactly. If two sets share a string, the role earlier in that order
                // wins.
                return SeqModule.TryPick(predicate, source);
            }
        }

        // buildRoleMap
        internal static FSharpMap<int, XlsxSheetRole> buildRoleMap(FSharpList<string[]> rows, Unit unitVar)
        {
            // The list must be non-empty, because Head throws on an empty list. Each candidate
            // from CandidatePairSequence holds one or two rows.
            string[] head = ListModule.Head(rows);
            string[] ext;
            FSharpList<string[]> t;

            // A second row exists only when the tail is itself non-empty. For a one-row list the
            // tail is the empty list, whose TailOrNull is null, so the data row falls back to an
            // empty array.
            if (rows.TailOrNull != null && (t = rows.TailOrNull).TailOrNull != null)
            {
                ext = t.HeadOrDefault;
            }
            else
            {
                ext = Array.Empty<string>();
            }
            string[] dataRow = ext;

            // Scans as many columns as the longer of the two rows. Cells missing from the shorter
            // row are read as "".
            int h = head.Length;
            int d = dataRow.Length;
            int i;
            if (h < d)
            {
                i = d;
            }
            else
            {
                i = h;
            }

            FSharpMap<int, XlsxSheetRole> empty = MapModule.Empty<int, XlsxSheetRole>();
            int current = 0;
            int finish = i - 1;
            if (finish >= current)
            {
                do
                {
                    // First tries the header cell on its own.
                    string s0 = normalizeHeader(current < head.Length ? head[current] : "");
                    FSharpOption<XlsxSheetRole> tryMatchResult = tryMatch(s0);
                    if (tryMatchResult != null)
                    {
                        FSharpOption<XlsxSheetRole> value = tryMatchResult;
                        XlsxSheetRole value2 = value.Value;
                        // Keys are 1-based column numbers, which columnIndexToLetter expects. For
                        // example, index 0 is stored as 1 and later shown as "A".
                        empty = MapModule.Add(current + 1, value2, empty);
                    }
                    else
                    {
                        string s2 = normalizeHeader(current < dataRow.Length ? dataRow[current] : "");
                        // If the header cell alone fails, it is joined with the cell below to
                        // catch headers split over two rows. For example, "작업" over "내역" is tried
                        // as "작업내역". The guard skips columns where both cells are blank.
                        if (s0.Length > 0 || s2.Length > 0)
                        {
                            FSharpOption<XlsxSheetRole> tryMatchResult2 = tryMatch(s0 + s2);
                            if (tryMatchResult2 != null)
                            {
                                FSharpOption<XlsxSheetRole> value = tryMatchResult2;
                                XlsxSheetRole value2 = value.Value;
                                empty = MapModule.Add(current + 1, value2, empty);
                            }
                        }
                    }
                    current++;
                }
                while (current != finish + 1);
            }
            return empty;
        }

        // columnIndexToLetter
        internal static string columnIndexToLetter(int idx)
        {
            // Zero and negative numbers give "", so the numbering is 1-based.
            if (idx <= 0)
            {
                return "";
            }
            else
            {
                StringBuilder s = new StringBuilder();
                int i = idx;
                while (i > 0)
                {
                    // Uses bijective base 26, which has no zero digit, hence the subtraction of
                    // one before each step. For example, 28 gives 27%26=1 ('B') then i=27/26=1
                    // ('A'), so the result is "AB". 26 gives 25 ('Z') then i=0, so the result is
                    // "Z".
                    int code = (i - 1) % 26;
                    StringBuilder sb = s.Insert(0, (char)(65 + code));
                    i = (i - 1) / 26;
                }
                return s.ToString();
            }
        }

        // roleLabel
        internal static string roleLabel(XlsxSheetRole role)
        {
            // Each label pairs the role's case name with a Korean description for the preamble
            // text.
            if (role.IsNO)
            {
                return "NO(순번)";
            }
            else if (role.IsSYM)
            {
                return "SYM(심볼)";
            }
            else if (role.IsTASK)
            {
                return "TASK(작업내역)";
            }
            else if (role.IsSTART)
            {
                return "START(시작초)";
            }
            else if (role.IsDURATION)
            {
                return "DURATION(소요초)";
            }
            else if (role.IsCUMULATIVE)
            {
                return "CUMULATIVE(누계초)";
            }
            else if (role.IsSCORE)
            {
                return "SCORE(점수)";
            }
            else
            {
                // GRADE is the only case not tested above, so it falls through to this branch.
                return "GRADE(등급)";
            }
        }

        // buildPreamble
        internal static string buildPreamble(FSharpMap<int, XlsxSheetRole> roleMap)
        {
            FSharpList<Tuple<int, XlsxSheetRole>> pairs = MapModule.ToList(roleMap);
            // Puts the pairs in ascending column order so that the listed columns read left to
            // right.
            FSharpList<Tuple<int, XlsxSheetRole>> sorted = ListModule.SortBy(IndexSelector.Instance, pairs);
            // Each pair becomes "letter=label", for example (3, TASK) becomes "C=TASK(작업내역)".
            FSharpList<string> mapped = ListModule.Map(ColumnRoleFormatter.Instance, sorted);
            string body = StringModule.Concat(", ", (IEnumerable<string>)mapped);
            // Joins the entries with ", " and inserts them into a fixed Korean sentence. The
            // sentence says the sheet is a Gantt schedule, gives the column meanings, and says the
            // narrow columns are visualization bars that hold no data.
            return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(
                new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("이 시트는 작업 일정표(Gantt)입니다. 컬럼 의미: %s. 좁은 컬럼들은 Gantt 시각화 막대(데이터 없음).")
            ).Invoke(body);
        }

        // tryDetect
        internal static FSharpOption<FSharpMap<int, XlsxSheetRole>> tryDetect(IEnumerable<string[]> denseRows)
        {
            // Truncate: take(5)
            FSharpList<string[]> head = SeqModule.ToList(SeqModule.Truncate(5, denseRows));
            // candidate header rows: each row alone, then each row with the next one
            IEnumerable<FSharpList<string[]>> candidates = new CandidatePairSequence(head, 0, null, 0, null);

            // map buildRoleMap
            IEnumerable<FSharpMap<int, XlsxSheetRole>> roleMaps = SeqModule.Map(RoleMapBuilder.Instance, candidates);
            // tryFind isGanttSchedule
            return SeqModule.TryFind(GanttSchedulePredicate.Instance, roleMaps);
        }

        // Closures

        [Serializable]
        internal sealed class NonWhitespacePredicate : FSharpFunc<char, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal NonWhitespacePredicate()
            {
            }

            /// <summary>
            /// Used by normalizeHeader to keep only non-whitespace characters.
            /// </summary>
            public override bool Invoke(char c)
            {
                return !char.IsWhiteSpace(c);
            }

            internal static readonly NonWhitespacePredicate Instance = new NonWhitespacePredicate();
        }

        /// <summary>
        /// Captures the normalized header so that TryPick can test it against each (role, synonym
        /// set) pair.
        /// </summary>
        [Serializable]
        internal sealed class RoleMatcher : FSharpFunc<Tuple<XlsxSheetRole, FSharpSet<string>>, FSharpOption<XlsxSheetRole>>
        {
            public string normalized;

            [System.Diagnostics.DebuggerNonUserCode]
            internal RoleMatcher(string normalized)
            {
                this.normalized = normalized;
            }

            /// <summary>
            /// Returns Some(role) when the captured text is a member of the pair's set, otherwise
            /// None (null).
            /// </summary>
            public override FSharpOption<XlsxSheetRole> Invoke(Tuple<XlsxSheetRole, FSharpSet<string>> tupledArg)
            {
                XlsxSheetRole role = tupledArg.Item1;
                FSharpSet<string> synSet = tupledArg.Item2;
                bool exists = SetModule.Contains(normalized, synSet);
                if (exists)
                {
                    return FSharpOption<XlsxSheetRole>.Some(role);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Picks the role out of a (column, role) pair.
        /// </summary>
        [Serializable]
        internal sealed class RoleSelector : FSharpFunc<Tuple<int, XlsxSheetRole>, XlsxSheetRole>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal RoleSelector()
            {
            }

            public override XlsxSheetRole Invoke(Tuple<int, XlsxSheetRole> tupledArg)
            {
                return tupledArg.Item2;
            }

            internal static readonly RoleSelector Instance = new RoleSelector();
        }

        [Serializable]
        internal sealed partial class RoleSetMembership : FSharpFunc<XlsxSheetRole, bool>
        {
            /// <summary>
            /// The set of roles that this closure holds.
            /// </summary>
            public FSharpSet<XlsxSheetRole> roles;

            [System.Diagnostics.DebuggerNonUserCode]
            internal RoleSetMembership(FSharpSet<XlsxSheetRole> roles)
            {
                this.roles = roles;
            }
        }

        /// <summary>
        /// Forwards a one-argument string function unchanged. CurriedPartial uses it to wrap the
        /// second stage of the "%s=%s" formatter.
        /// </summary>
        [Serializable]
        internal sealed class StringFunctionWrapper : FSharpFunc<string, string>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> innerFunction;

            [System.Diagnostics.DebuggerNonUserCode]
            internal StringFunctionWrapper(FSharpFunc<string, string> innerFunction)
            {
                this.innerFunction = innerFunction;
            }

            public override string Invoke(string second)
            {
                return innerFunction.Invoke(second);
            }
        }

        /// <summary>
        /// Adapts the curried "%s=%s" printf function so it can be applied as two separate string
        /// arguments.
        /// </summary>
        [Serializable]
        internal sealed class CurriedPartial : FSharpFunc<string, FSharpFunc<string, string>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> firstStage;

            [System.Diagnostics.DebuggerNonUserCode]
            internal CurriedPartial(FSharpFunc<string, FSharpFunc<string, string>> firstStage)
            {
                this.firstStage = firstStage;
            }

            public override FSharpFunc<string, string> Invoke(string first)
            {
                FSharpFunc<string, string> applied = firstStage.Invoke(first);
                return new StringFunctionWrapper(applied);
            }
        }

        [Serializable]
        internal sealed class ColumnRoleFormatter : FSharpFunc<Tuple<int, XlsxSheetRole>, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ColumnRoleFormatter()
            {
            }

            public override string Invoke(Tuple<int, XlsxSheetRole> tupledArg)
            {
                int idx = tupledArg.Item1;
                XlsxSheetRole role = tupledArg.Item2;
                FSharpFunc<string, FSharpFunc<string, string>> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(
                    new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s=%s")
                );
                // InvokeFast applies the column letter, then the role label, to the curried
                // formatter and returns the joined text.
                return FSharpFunc<string, string>.InvokeFast<string>(new CurriedPartial(format), columnIndexToLetter(idx), roleLabel(role));
            }

            internal static readonly ColumnRoleFormatter Instance = new ColumnRoleFormatter();
        }

        /// <summary>
        /// Sort key for buildPreamble, taking the column number from each pair.
        /// </summary>
        [Serializable]
        internal sealed class IndexSelector : FSharpFunc<Tuple<int, XlsxSheetRole>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IndexSelector()
            {
            }

            public override int Invoke(Tuple<int, XlsxSheetRole> tupledArg)
            {
                return tupledArg.Item1;
            }

            internal static readonly IndexSelector Instance = new IndexSelector();
        }

        /// <summary>
        /// A state machine that yields candidate header blocks, interleaving each row with the pair
        /// it starts. For three rows r0, r1, r2 it yields [r0], [r0;r1], [r1], [r1;r2], [r2]. The
        /// last row yields only itself.
        /// </summary>
        [Serializable]
        internal sealed class CandidatePairSequence : GeneratedSequenceBase<FSharpList<string[]>>
        {
            /// <summary>
            /// The rows to draw candidates from, at most five when built by tryDetect.
            /// </summary>
            public FSharpList<string[]> candidates;

            /// <summary>
            /// Position of the row last yielded on its own. A pair starts at this row and includes
            /// the next one.
            /// </summary>
            public int index;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public IEnumerator<int> @enum;

            /// <summary>
            /// 0 means not started, 1 means enumerator just made, 2 means a single row was just
            /// yielded, 3 means a pair was just yielded, and 4 means finished.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int state;

            /// <summary>
            /// The block most recently yielded, exposed through LastGenerated.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<string[]> current;

            public CandidatePairSequence(FSharpList<string[]> candidates, int index, IEnumerator<int> @enum, int state, FSharpList<string[]> current)
            {
                this.candidates = candidates;
                this.index = index;
                this.@enum = @enum;
                this.state = state;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<FSharpList<string[]>> next)
            {
                switch (this.state)
                {
                    case 1:
                        return this.finish();
                    // After a single row, a pair is yielded only if a following row exists.
                    // Otherwise the next row index is taken from the enumerator.
                    case 2:
                        if (this.index + 1 < this.candidates.Length)
                        {
                            this.state = 3;
                            this.current = FSharpList<string[]>.Cons(this.candidates[this.index], FSharpList<string[]>.Cons(this.candidates[this.index + 1], FSharpList<string[]>.Empty));
                            return 1;
                        }
                        // The value set here is not read again, because index is taken from the
                        // enumerator before any later use.
                        this.index = 0;
                        break;
                    case 3:
                        this.index = 0;
                        break;
                    // Once finished, every further call reports no more items.
                    case 4:
                        this.current = null;
                        return 0;
                    default:
                        // For an empty list this range is empty, so the sequence ends without
                        // yielding anything.
                        this.@enum = Operators.OperatorIntrinsics.RangeInt32(0, 1, this.candidates.Length - 1).GetEnumerator();
                        this.state = 1;
                        break;
                }

                // Advances to the next row and yields it alone, putting the machine in state 2 so
                // that the next call can try the pair.
                if (this.@enum.MoveNext())
                {
                    this.index = this.@enum.Current;
                    this.state = 2;
                    this.current = FSharpList<string[]>.Cons(this.candidates[this.index], FSharpList<string[]>.Empty);
                    return 1;
                }
                return this.finish();
            }

            /// <summary>
            /// Disposes the index enumerator and clears the current value so the sequence ends in
            /// state 4.
            /// </summary>
            private int finish()
            {
                this.state = 4;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                this.@enum = null;
                this.state = 4;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Runs until state 4 is reached. It disposes the enumerator only if iteration had
            /// started, and rethrows the last exception caught, if any.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (this.state != 4)
                {
                    try
                    {
                        if (this.state != 0)
                        {
                            this.state = 4;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                        }
                        this.state = 4;
                        this.current = null;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// Reports true only while iteration is underway, when the enumerator may still need
            /// disposing.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.state)
                    {
                        case 0:
                        case 4:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            public override FSharpList<string[]> LastGenerated
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Each new enumeration starts from state 0 over the same rows, so the sequence can be
            /// walked more than once.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            public override IEnumerator<FSharpList<string[]>> GetFreshEnumerator()
            {
                return new XlsxSheetRoles.CandidatePairSequence(this.candidates, 0, null, 0, null);
            }
        }

        /// <summary>
        /// Adapts isGanttSchedule into a function value so that tryDetect can pass it to
        /// SeqModule.TryFind.
        /// </summary>
        [Serializable]
        internal sealed class GanttSchedulePredicate : FSharpFunc<FSharpMap<int, XlsxSheetRole>, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal GanttSchedulePredicate()
            {
            }

            public override bool Invoke(FSharpMap<int, XlsxSheetRole> roleMap)
            {
                return isGanttSchedule(roleMap);
            }

            internal static readonly GanttSchedulePredicate Instance = new GanttSchedulePredicate();
        }

        [Serializable]
        internal sealed class RoleMapBuilder : FSharpFunc<FSharpList<string[]>, FSharpMap<int, XlsxSheetRole>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal RoleMapBuilder()
            {
            }

            public override FSharpMap<int, XlsxSheetRole> Invoke(FSharpList<string[]> rows)
            {
                // Passes null for the Unit argument, since buildRoleMap does not use that value.
                return buildRoleMap(rows, null);
            }

            internal static readonly RoleMapBuilder Instance = new RoleMapBuilder();
        }
    }
}
