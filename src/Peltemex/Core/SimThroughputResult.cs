/*
 * An immutable record of one throughput run, with value equality, ordering, hashing and text
 * output that go through the fields one by one. Ordering compares fields in declaration order and
 * stops at the first difference. Hashing folds the same fields in reverse order. Equality and
 * hashing use the generic comparers from FSharp.Core, so the hourly array is compared by its
 * contents rather than by reference. Printing lays the fields out one per line in a record style,
 * with numbers in invariant culture.
 */
namespace Peltemex.Core;

using System;
using System.Collections;
using System.Globalization;
using Microsoft.FSharp.Core;

[Serializable]
public readonly struct SimThroughputResult :
    IEquatable<SimThroughputResult>,
    IStructuralEquatable,
    IComparable<SimThroughputResult>,
    IComparable,
    IStructuralComparable
{
    /// <summary>
    /// Every argument is stored as given, with no checks. The array is kept by reference, so if the
    /// caller later changes its elements, this value changes too, even though the struct is
    /// readonly.
    /// </summary>
    public SimThroughputResult(
        DateTime startTime,
        DateTime endTime,
        TimeSpan elapsedTime,
        int totalUnitsProduced,
        double throughputPerHour,
        double throughputPerDay,
        double throughputPerWeek,
        double throughputPerMonth,
        double taktTime,
        double averageCycleTime,
        double cycleTimeMargin,
        double targetThroughput,
        double achievementRate,
        double efficiencyRate,
        Tuple<int, double>[] hourlyThroughput)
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

    public DateTime StartTime { get; }
    public DateTime EndTime { get; }
    public TimeSpan ElapsedTime { get; }
    public int TotalUnitsProduced { get; }
    public double ThroughputPerHour { get; }
    public double ThroughputPerDay { get; }
    public double ThroughputPerWeek { get; }
    public double ThroughputPerMonth { get; }
    public double TaktTime { get; }
    public double AverageCycleTime { get; }
    public double CycleTimeMargin { get; }
    public double TargetThroughput { get; }
    public double AchievementRate { get; }
    public double EfficiencyRate { get; }
    /// <summary>
    /// Each tuple pairs an int with a double. The array may be null, as it is in
    /// default(SimThroughputResult), and ToString prints that case as "null".
    /// </summary>
    public Tuple<int, double>[] HourlyThroughput { get; }

    public override string ToString()
    {
        // Entries are joined with "; " inside [| |]. For example, the entries (0, 12) and (1,
        // 11.5) print as "[|(0, 12.0); (1, 11.5)|]".
        string hourly = HourlyThroughput == null
            ? "null"
            : "[|" + string.Join("; ", Array.ConvertAll(HourlyThroughput, FormatHour)) + "|]";

        // The dates and the elapsed time use their default ToString, so they follow the current
        // culture. The count and the doubles are always formatted with the invariant culture. The
        // closing brace is added to the last line.
        string[] lines =
        {
            "{ StartTime = " + StartTime,
            "  EndTime = " + EndTime,
            "  ElapsedTime = " + ElapsedTime,
            "  TotalUnitsProduced = " + TotalUnitsProduced.ToString(CultureInfo.InvariantCulture),
            "  ThroughputPerHour = " + FormatDouble(ThroughputPerHour),
            "  ThroughputPerDay = " + FormatDouble(ThroughputPerDay),
            "  ThroughputPerWeek = " + FormatDouble(ThroughputPerWeek),
            "  ThroughputPerMonth = " + FormatDouble(ThroughputPerMonth),
            "  TaktTime = " + FormatDouble(TaktTime),
            "  AverageCycleTime = " + FormatDouble(AverageCycleTime),
            "  CycleTimeMargin = " + FormatDouble(CycleTimeMargin),
            "  TargetThroughput = " + FormatDouble(TargetThroughput),
            "  AchievementRate = " + FormatDouble(AchievementRate),
            "  EfficiencyRate = " + FormatDouble(EfficiencyRate),
            "  HourlyThroughput = " + hourly + " }",
        };
        // The line break comes from Environment.NewLine, so the same value prints differently on
        // different platforms.
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// A null tuple inside the array prints as "null" instead of throwing.
    /// </summary>
    private static string FormatHour(Tuple<int, double> item) =>
        item == null
            ? "null"
            : "(" + item.Item1.ToString(CultureInfo.InvariantCulture) + ", " + FormatDouble(item.Item2) + ")";

    private static string FormatDouble(double value)
    {
        // Values that are not finite are turned into lowercase words here, so the round-trip
        // formatting below only ever sees finite numbers.
        if (double.IsNaN(value)) return "nan";
        if (double.IsPositiveInfinity(value)) return "infinity";
        if (double.IsNegativeInfinity(value)) return "-infinity";

        string text = value.ToString("R", CultureInfo.InvariantCulture);
        // Round-trip text that has no decimal point and no exponent gets ".0" added, so every
        // double looks fractional. For example, 42 becomes "42.0", while 0.5 and 1E+20 stay as
        // they are.
        return text.IndexOfAny(new[] { '.', 'E', 'e' }) < 0 ? text + ".0" : text;
    }

    public int CompareTo(SimThroughputResult obj) =>
        CompareCore(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A boxed value of another type throws InvalidCastException. A null argument throws
    /// NullReferenceException, because null cannot be unboxed to a struct.
    /// </summary>
    public int CompareTo(object obj) =>
        CompareTo((SimThroughputResult)obj);

    public int CompareTo(object obj, IComparer comp) =>
        CompareCore((SimThroughputResult)obj, comp);

    /// <summary>
    /// The order is lexicographic over the fields in declaration order, and the first non-zero
    /// result decides. The hourly array counts last, so it only matters when all other fields are
    /// equal.
    /// </summary>
    private int CompareCore(SimThroughputResult other, IComparer comp)
    {
        int result = DateTime.Compare(StartTime, other.StartTime);
        if (result != 0) return result;

        result = DateTime.Compare(EndTime, other.EndTime);
        if (result != 0) return result;

        result = comp.Compare(ElapsedTime, other.ElapsedTime);
        if (result != 0) return result;

        result = TotalUnitsProduced.CompareTo(other.TotalUnitsProduced);
        if (result != 0) return result;

        result = CompareDouble(ThroughputPerHour, other.ThroughputPerHour, comp);
        if (result != 0) return result;

        result = CompareDouble(ThroughputPerDay, other.ThroughputPerDay, comp);
        if (result != 0) return result;

        result = CompareDouble(ThroughputPerWeek, other.ThroughputPerWeek, comp);
        if (result != 0) return result;

        result = CompareDouble(ThroughputPerMonth, other.ThroughputPerMonth, comp);
        if (result != 0) return result;

        result = CompareDouble(TaktTime, other.TaktTime, comp);
        if (result != 0) return result;

        result = CompareDouble(AverageCycleTime, other.AverageCycleTime, comp);
        if (result != 0) return result;

        result = CompareDouble(CycleTimeMargin, other.CycleTimeMargin, comp);
        if (result != 0) return result;

        result = CompareDouble(TargetThroughput, other.TargetThroughput, comp);
        if (result != 0) return result;

        result = CompareDouble(AchievementRate, other.AchievementRate, comp);
        if (result != 0) return result;

        result = CompareDouble(EfficiencyRate, other.EfficiencyRate, comp);
        if (result != 0) return result;

        return comp.Compare(HourlyThroughput, other.HourlyThroughput);
    }

    /// <summary>
    /// The operators settle every pair of ordered numbers. Only when x or y is NaN do all three
    /// tests fail, and the comparer decides. For example, NaN against 1.0 falls through to
    /// comp.Compare.
    /// </summary>
    private static int CompareDouble(double x, double y, IComparer comp)
    {
        if (x < y) return -1;
        if (x > y) return 1;
        if (x == y) return 0;
        return comp.Compare(x, y);
    }

    /// <summary>
    /// Fields are folded from the last declared to the first, starting from 0. The array's hash
    /// goes through comp, so arrays with equal contents give equal hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, HourlyThroughput));
        hash = Combine(hash, EfficiencyRate.GetHashCode());
        hash = Combine(hash, AchievementRate.GetHashCode());
        hash = Combine(hash, TargetThroughput.GetHashCode());
        hash = Combine(hash, CycleTimeMargin.GetHashCode());
        hash = Combine(hash, AverageCycleTime.GetHashCode());
        hash = Combine(hash, TaktTime.GetHashCode());
        hash = Combine(hash, ThroughputPerMonth.GetHashCode());
        hash = Combine(hash, ThroughputPerWeek.GetHashCode());
        hash = Combine(hash, ThroughputPerDay.GetHashCode());
        hash = Combine(hash, ThroughputPerHour.GetHashCode());
        hash = Combine(hash, TotalUnitsProduced);
        hash = Combine(hash, ElapsedTime.GetHashCode());
        hash = Combine(hash, EndTime.GetHashCode());
        hash = Combine(hash, StartTime.GetHashCode());
        return hash;
    }

    /// <summary>
    /// This uses unchecked int arithmetic, so overflow wraps around. The right shift keeps the
    /// sign, so negative hashes stay negative. For example, hash 0 with value 5 gives -1640531527 +
    /// 5 = -1640531522.
    /// </summary>
    private static int Combine(int hash, int value) =>
        -1640531527 + (value + ((hash << 6) + (hash >> 2)));

    public override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The doubles are compared with ==, so a value holding a NaN field is not equal to itself
    /// under this overload. Only the elapsed time and the hourly array go through comp.
    /// </summary>
    public bool Equals(SimThroughputResult obj, IEqualityComparer comp) =>
        DateTime.Equals(StartTime, obj.StartTime)
        && DateTime.Equals(EndTime, obj.EndTime)
        && comp.Equals(ElapsedTime, obj.ElapsedTime)
        && TotalUnitsProduced == obj.TotalUnitsProduced
        && ThroughputPerHour == obj.ThroughputPerHour
        && ThroughputPerDay == obj.ThroughputPerDay
        && ThroughputPerWeek == obj.ThroughputPerWeek
        && ThroughputPerMonth == obj.ThroughputPerMonth
        && TaktTime == obj.TaktTime
        && AverageCycleTime == obj.AverageCycleTime
        && CycleTimeMargin == obj.CycleTimeMargin
        && TargetThroughput == obj.TargetThroughput
        && AchievementRate == obj.AchievementRate
        && EfficiencyRate == obj.EfficiencyRate
        && comp.Equals(HourlyThroughput, obj.HourlyThroughput);

    /// <summary>
    /// This returns false for null and for any object that is not a SimThroughputResult.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is SimThroughputResult other && Equals(other, comp);

    /// <summary>
    /// double.Equals treats NaN as equal to NaN, unlike the == used in the comparer overload. The
    /// equivalence-relation comparer from FSharp.Core compares the hourly arrays element by
    /// element.
    /// </summary>
    public bool Equals(SimThroughputResult obj) =>
        DateTime.Equals(StartTime, obj.StartTime)
        && DateTime.Equals(EndTime, obj.EndTime)
        && ElapsedTime.Equals(obj.ElapsedTime)
        && TotalUnitsProduced == obj.TotalUnitsProduced
        && ThroughputPerHour.Equals(obj.ThroughputPerHour)
        && ThroughputPerDay.Equals(obj.ThroughputPerDay)
        && ThroughputPerWeek.Equals(obj.ThroughputPerWeek)
        && ThroughputPerMonth.Equals(obj.ThroughputPerMonth)
        && TaktTime.Equals(obj.TaktTime)
        && AverageCycleTime.Equals(obj.AverageCycleTime)
        && CycleTimeMargin.Equals(obj.CycleTimeMargin)
        && TargetThroughput.Equals(obj.TargetThroughput)
        && AchievementRate.Equals(obj.AchievementRate)
        && EfficiencyRate.Equals(obj.EfficiencyRate)
        && LanguagePrimitives.GenericEqualityERComparer.Equals(HourlyThroughput, obj.HourlyThroughput);

    /// <summary>
    /// This returns false for null or for a different type. Otherwise it defers to the typed
    /// Equals, so its NaN handling is the same.
    /// </summary>
    public override bool Equals(object obj) =>
        obj is SimThroughputResult other && Equals(other);
}
