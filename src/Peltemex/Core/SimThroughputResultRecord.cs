/*
 * Holds the figures from one throughput simulation run as an immutable record value, with value
 * semantics supplied through the F# core library. Ordering compares the fifteen fields one at a
 * time in declaration order, from StartTime through HourlyThroughput, and stops at the first field
 * that differs. Hashing folds the same fields in reverse order through a shift-and-add mixer. The
 * two Equals paths differ only in how they treat doubles and the array. ToString hands the whole
 * record to F# structured formatting.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// スループットシミュレーションの結果
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct SimThroughputResult : IEquatable<SimThroughputResult>, IStructuralEquatable, IComparable<SimThroughputResult>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Offset that Combine adds at every mixing step.
        /// </summary>
        private const int HashSeed = -1640531527;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTime StartTime { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTime EndTime { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public TimeSpan ElapsedTime { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int TotalUnitsProduced { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double ThroughputPerHour { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public double ThroughputPerDay { get; }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public double ThroughputPerWeek { get; }
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public double ThroughputPerMonth { get; }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public double TaktTime { get; }
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public double AverageCycleTime { get; }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public double CycleTimeMargin { get; }
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public double TargetThroughput { get; }
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public double AchievementRate { get; }
        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public double EfficiencyRate { get; }
        /// <summary>
        /// Per-hour breakdown held as pairs. The constructor stores the caller's array reference,
        /// so later changes to its elements show through this otherwise read-only struct and change
        /// its equality, ordering and hash.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public Tuple<int, double>[] HourlyThroughput { get; }

        /// <summary>
        /// Assigns every argument unchanged, with no range or consistency checks. For example, an
        /// EndTime earlier than StartTime or a negative unit count is kept as given.
        /// </summary>
        public SimThroughputResult(DateTime startTime, DateTime endTime, TimeSpan elapsedTime, int totalUnitsProduced, double throughputPerHour, double throughputPerDay, double throughputPerWeek, double throughputPerMonth, double taktTime, double averageCycleTime, double cycleTimeMargin, double targetThroughput, double achievementRate, double efficiencyRate, Tuple<int, double>[] hourlyThroughput)
        {
            StartTime = startTime;
            EndTime = endTime;
            ElapsedTime = elapsedTime;
            TotalUnitsProduced = totalUnitsProduced;
            ThroughputPerHour = throughputPerHour;
            ThroughputPerDay = throughputPerDay;
            ThroughputPerWeek = throughputPerWeek;
            ThroughputPerMonth = throughputPerMonth;
            TaktTime = taktTime;
            AverageCycleTime = averageCycleTime;
            CycleTimeMargin = cycleTimeMargin;
            TargetThroughput = targetThroughput;
            AchievementRate = achievementRate;
            EfficiencyRate = efficiencyRate;
            HourlyThroughput = hourlyThroughput;
        }

        /// <summary>
        /// Formats with the F# "%+A" pattern, which prints the record structurally with its field
        /// names and values.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SimThroughputResult, string>>(
                new PrintfFormat<FSharpFunc<SimThroughputResult, string>, Unit, string, string, SimThroughputResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Passes the F# generic comparer, so this typed overload orders exactly as the
        /// comparer-taking overload does with that default.
        /// </summary>
        public int CompareTo(SimThroughputResult other)
        {
            return CompareTo(other, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Unboxes obj directly. A null obj throws NullReferenceException and any other type throws
        /// InvalidCastException, rather than returning a sign.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((SimThroughputResult)obj);
        }

        /// <summary>
        /// Lexicographic comparison, where a field is looked at only when all earlier ones are
        /// equal. Two runs that start at different times are therefore ordered by StartTime alone,
        /// whatever their throughput. obj is unboxed as in the overload above.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (SimThroughputResult)obj;

            int result = DateTime.Compare(StartTime, other.StartTime);
            if (result != 0) return result;

            result = DateTime.Compare(EndTime, other.EndTime);
            if (result != 0) return result;

            // TimeSpan goes through the supplied comparer, so a custom comp can change how elapsed
            // times order.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ElapsedTime, other.ElapsedTime);
            if (result != 0) return result;

            result = TotalUnitsProduced.CompareTo(other.TotalUnitsProduced);
            if (result != 0) return result;

            result = CompareDouble(comp, ThroughputPerHour, other.ThroughputPerHour);
            if (result != 0) return result;

            result = CompareDouble(comp, ThroughputPerDay, other.ThroughputPerDay);
            if (result != 0) return result;

            result = CompareDouble(comp, ThroughputPerWeek, other.ThroughputPerWeek);
            if (result != 0) return result;

            result = CompareDouble(comp, ThroughputPerMonth, other.ThroughputPerMonth);
            if (result != 0) return result;

            result = CompareDouble(comp, TaktTime, other.TaktTime);
            if (result != 0) return result;

            result = CompareDouble(comp, AverageCycleTime, other.AverageCycleTime);
            if (result != 0) return result;

            result = CompareDouble(comp, CycleTimeMargin, other.CycleTimeMargin);
            if (result != 0) return result;

            result = CompareDouble(comp, TargetThroughput, other.TargetThroughput);
            if (result != 0) return result;

            result = CompareDouble(comp, AchievementRate, other.AchievementRate);
            if (result != 0) return result;

            result = CompareDouble(comp, EfficiencyRate, other.EfficiencyRate);
            if (result != 0) return result;

            // Final tiebreak. The arrays are compared through comp, so this returns 0 only when
            // they match under that comparer.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, HourlyThroughput, other.HourlyThroughput);
        }

        /// <summary>
        /// 浮動小数点値を比較（NaN の場合は比較子に委譲）
        /// </summary>
        private static int CompareDouble(IComparer comp, double x, double y)
        {
            // Ordinary numbers settle in these three tests: (1.0, 2.0) gives -1 and (2.5, 2.5)
            // gives 0. Only when x or y is NaN do all three fail and leave the comparer to decide.
            if (x < y) return -1;
            if (x > y) return 1;
            if (x == y) return 0;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);
        }

        /// <summary>
        /// Hashes the fields in reverse declaration order, HourlyThroughput first and StartTime
        /// last, so a field's position decides how many later shifts mix it. Doubles, TimeSpan,
        /// DateTime and the array are hashed through comp, while the int is used as is.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, HourlyThroughput));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, EfficiencyRate));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, AchievementRate));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, TargetThroughput));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, CycleTimeMargin));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, AverageCycleTime));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, TaktTime));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ThroughputPerMonth));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ThroughputPerWeek));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ThroughputPerDay));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ThroughputPerHour));
            hash = Combine(hash, TotalUnitsProduced);
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ElapsedTime));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, EndTime));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, StartTime));
            return hash;
        }

        private static int Combine(int hash, int value)
        {
            // Each step shifts the running hash left by 6 and arithmetically right by 2, then adds
            // both results to the new value and the seed, wrapping on overflow under the default
            // unchecked context. Example: Combine(0, 5) gives -1640531527 + 5 = -1640531522.
            return HashSeed + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Delegates to the comparer-taking overload with the F# default generic equality comparer.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Short-circuits at the first differing field. Doubles use == here, so a NaN field makes a
        /// record unequal even to itself. ElapsedTime and the array are checked through comp.
        /// </summary>
        public bool Equals(SimThroughputResult other, IEqualityComparer comp)
        {
            return DateTime.Equals(StartTime, other.StartTime)
                && DateTime.Equals(EndTime, other.EndTime)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ElapsedTime, other.ElapsedTime)
                && TotalUnitsProduced == other.TotalUnitsProduced
                && ThroughputPerHour == other.ThroughputPerHour
                && ThroughputPerDay == other.ThroughputPerDay
                && ThroughputPerWeek == other.ThroughputPerWeek
                && ThroughputPerMonth == other.ThroughputPerMonth
                && TaktTime == other.TaktTime
                && AverageCycleTime == other.AverageCycleTime
                && CycleTimeMargin == other.CycleTimeMargin
                && TargetThroughput == other.TargetThroughput
                && AchievementRate == other.AchievementRate
                && EfficiencyRate == other.EfficiencyRate
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, HourlyThroughput, other.HourlyThroughput);
        }

        /// <summary>
        /// Returns false for null or any other type instead of throwing, unlike CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is SimThroughputResult other && Equals(other, comp);
        }

        /// <summary>
        /// Doubles use Double.Equals, which treats NaN as equal to NaN. A record with a NaN field
        /// therefore equals a copy of itself here but not under the comparer overload. The array
        /// uses F# equivalence-relation equality, which follows the same NaN rule.
        /// </summary>
        public bool Equals(SimThroughputResult other)
        {
            return DateTime.Equals(StartTime, other.StartTime)
                && DateTime.Equals(EndTime, other.EndTime)
                && ElapsedTime.Equals(other.ElapsedTime)
                && TotalUnitsProduced == other.TotalUnitsProduced
                && ThroughputPerHour.Equals(other.ThroughputPerHour)
                && ThroughputPerDay.Equals(other.ThroughputPerDay)
                && ThroughputPerWeek.Equals(other.ThroughputPerWeek)
                && ThroughputPerMonth.Equals(other.ThroughputPerMonth)
                && TaktTime.Equals(other.TaktTime)
                && AverageCycleTime.Equals(other.AverageCycleTime)
                && CycleTimeMargin.Equals(other.CycleTimeMargin)
                && TargetThroughput.Equals(other.TargetThroughput)
                && AchievementRate.Equals(other.AchievementRate)
                && EfficiencyRate.Equals(other.EfficiencyRate)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(HourlyThroughput, other.HourlyThroughput);
        }

        /// <summary>
        /// Applies the same type test as the comparer overload but routes to the NaN-tolerant typed
        /// Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is SimThroughputResult other && Equals(other);
        }
    }
}
