/*
 * Gives each column of a Gantt work-order sheet one of eight roles, holds the header spellings
 * that identify each role, and tests whether a column-to-role map describes a schedule.
 * XlsxSheetRole keeps one shared instance per case and compares, equates and hashes on its integer
 * tag alone. GanttHeaderSynonyms builds its role-to-spellings map once from the per-role lists.
 * isGanttSchedule reads only the roles in a map and ignores which columns hold them.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse.Extractors
{
    /// <summary>
    /// The meaning of one column of a Gantt work-order sheet. Cases compare by tag, in the order
    /// declared here.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    internal sealed class XlsxSheetRole : IEquatable<XlsxSheetRole>, IComparable<XlsxSheetRole>, IComparable
    {
        /// <summary>
        /// The only state of a role, 0 to 7 in the order of Tags; all comparison, equality and
        /// hashing go through it.
        /// </summary>
        internal readonly int _tag;

        public static class Tags
        {
            public const int NO = 0;
            public const int SYM = 1;
            public const int TASK = 2;
            public const int START = 3;
            public const int DURATION = 4;
            public const int CUMULATIVE = 5;
            public const int SCORE = 6;
            public const int GRADE = 7;
        }

        /// <summary>
        /// The static case properties return these shared instances, so any two reads of the same
        /// case share one object.
        /// </summary>
        internal static readonly XlsxSheetRole _unique_NO = new XlsxSheetRole(0);
        internal static readonly XlsxSheetRole _unique_SYM = new XlsxSheetRole(1);
        internal static readonly XlsxSheetRole _unique_TASK = new XlsxSheetRole(2);
        internal static readonly XlsxSheetRole _unique_START = new XlsxSheetRole(3);
        internal static readonly XlsxSheetRole _unique_DURATION = new XlsxSheetRole(4);
        internal static readonly XlsxSheetRole _unique_CUMULATIVE = new XlsxSheetRole(5);
        internal static readonly XlsxSheetRole _unique_SCORE = new XlsxSheetRole(6);
        internal static readonly XlsxSheetRole _unique_GRADE = new XlsxSheetRole(7);

        /// <summary>
        /// The tag is not range-checked; a value outside 0 to 7 would make every Is property false.
        /// </summary>
        internal XlsxSheetRole(int _tag)
        {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static XlsxSheetRole NO => _unique_NO;
        public bool IsNO => Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static XlsxSheetRole SYM => _unique_SYM;
        public bool IsSYM => Tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static XlsxSheetRole TASK => _unique_TASK;
        public bool IsTASK => Tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static XlsxSheetRole START => _unique_START;
        public bool IsSTART => Tag == 3;

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static XlsxSheetRole DURATION => _unique_DURATION;
        public bool IsDURATION => Tag == 4;

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static XlsxSheetRole CUMULATIVE => _unique_CUMULATIVE;
        public bool IsCUMULATIVE => Tag == 5;

        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static XlsxSheetRole SCORE => _unique_SCORE;
        public bool IsSCORE => Tag == 6;

        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static XlsxSheetRole GRADE => _unique_GRADE;
        public bool IsGRADE => Tag == 7;

        public int Tag => _tag;

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XlsxSheetRole, string>>(
                new PrintfFormat<FSharpFunc<XlsxSheetRole, string>, Unit, string, string, XlsxSheetRole>("%+A")).Invoke(this);

        /// <summary>
        /// Null sorts before every role. Tags lie in 0 to 7, so the subtraction cannot overflow:
        /// TASK (2) against DURATION (4) gives -2.
        /// </summary>
        public int CompareTo(XlsxSheetRole obj) => obj == null ? 1 : _tag - obj._tag;

        /// <summary>
        /// A non-null argument that is not an XlsxSheetRole throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((XlsxSheetRole)obj);

        public bool Equals(XlsxSheetRole obj) => obj != null && _tag == obj._tag;

        public override bool Equals(object obj) => obj is XlsxSheetRole other && Equals(other);

        /// <summary>
        /// The tag itself is the hash, so equal roles always hash alike.
        /// </summary>
        public override int GetHashCode() => _tag;
    }

    /// <summary>
    /// Header spellings of the Gantt sheet columns, already in normalizeHeader form (no
    /// whitespace, lowercase, no parenthesised text): one list per role, and the map of each role
    /// to its set of spellings.
    /// </summary>
    internal sealed class GanttHeaderSynonyms
    {
        /// <summary>
        /// Created once when the type is initialised; the private constructor allows no other
        /// instance.
        /// </summary>
        internal static readonly GanttHeaderSynonyms Instance = new GanttHeaderSynonyms();

        /// <summary>
        /// Built in the constructor body, which runs after the field initializers below, so the
        /// lists are already set when the map reads them.
        /// </summary>
        internal readonly FSharpMap<XlsxSheetRole, FSharpSet<string>> Synonyms;
        /// <summary>
        /// Both "no" and "no." are listed, since normalizeHeader form keeps the trailing dot.
        /// </summary>
        internal readonly FSharpList<string> SequenceHeaders = ListModule.OfArray(new[] { "no", "no.", "번호", "순번" });
        internal readonly FSharpList<string> SymbolHeaders = ListModule.OfArray(new[] { "sym", "symbol", "기호", "심볼" });
        internal readonly FSharpList<string> TaskHeaders = ListModule.OfArray(new[] { "task", "작업", "작업내역", "작업내용" });
        internal readonly FSharpList<string> StartHeaders = ListModule.OfArray(new[] { "start", "시작", "시작시간", "시작초" });
        internal readonly FSharpList<string> DurationHeaders = ListModule.OfArray(new[] { "duration", "시간", "소요시간", "소요초" });
        internal readonly FSharpList<string> CumulativeHeaders = ListModule.OfArray(new[] { "cumulative", "누계", "누계시간", "누계초" });
        internal readonly FSharpList<string> ScoreHeaders = ListModule.OfArray(new[] { "score", "점수" });
        internal readonly FSharpList<string> GradeHeaders = ListModule.OfArray(new[] { "grade", "등급" });

        private GanttHeaderSynonyms()
        {
            // Keys are ordered by XlsxSheetRole.CompareTo, that is by tag, and each role appears
            // exactly once with the set made from its list.
            Synonyms = MapModule.OfArray(new[]
            {
                Tuple.Create(XlsxSheetRole.NO, SetModule.OfSeq(SequenceHeaders)),
                Tuple.Create(XlsxSheetRole.SYM, SetModule.OfSeq(SymbolHeaders)),
                Tuple.Create(XlsxSheetRole.TASK, SetModule.OfSeq(TaskHeaders)),
                Tuple.Create(XlsxSheetRole.START, SetModule.OfSeq(StartHeaders)),
                Tuple.Create(XlsxSheetRole.DURATION, SetModule.OfSeq(DurationHeaders)),
                Tuple.Create(XlsxSheetRole.CUMULATIVE, SetModule.OfSeq(CumulativeHeaders)),
                Tuple.Create(XlsxSheetRole.SCORE, SetModule.OfSeq(ScoreHeaders)),
                Tuple.Create(XlsxSheetRole.GRADE, SetModule.OfSeq(GradeHeaders)),
            });
        }
    }

    internal static partial class XlsxSheetRoles
    {
        /// <summary>
        /// A role map describes a Gantt schedule when it names the task, start and duration
        /// columns.
        /// </summary>
        internal static bool isGanttSchedule(FSharpMap<int, XlsxSheetRole> roleMap)
        {
            // Only the roles survive, not the column numbers, and the set drops duplicates, so two
            // columns both marked TASK count once.
            FSharpSet<XlsxSheetRole> roles = SetModule.OfList(ListModule.Map(RoleSelector.Instance, MapModule.ToList(roleMap)));
            // SCORE, GRADE and the other roles are optional; an empty map or one missing any of
            // the three gives false.
            return ListModule.ForAll(
                new RoleSetMembership(roles),
                ListModule.OfArray(new[] { XlsxSheetRole.TASK, XlsxSheetRole.START, XlsxSheetRole.DURATION }));
        }

        internal sealed partial class RoleSetMembership
        {
            /// <summary>
            /// Tests each required role against the role set handed to the constructor in
            /// isGanttSchedule.
            /// </summary>
            public override bool Invoke(XlsxSheetRole role) => SetModule.Contains(role, roles);
        }
    }
}
