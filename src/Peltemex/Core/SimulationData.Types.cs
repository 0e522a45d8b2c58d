/*
 * An immutable summary of one resource's simulated time split and rates, with value equality,
 * hashing, ordering and a multi-line text form. The constructor stores every value exactly as
 * passed, so nothing here derives a rate from the times or checks that they agree. Equals,
 * GetHashCode and CompareTo walk the same fields in the same order. The hourly array is handled by
 * the private helpers at the end, which compare it by content, so two instances built from
 * separate but identical arrays are equal and hash alike.
 */
using System;
using System.Linq;

namespace Peltemex.Core;

/*
    Summary from simulation data
    */
[Serializable]
public readonly struct SimResourceUtilization : IEquatable<SimResourceUtilization>, IComparable<SimResourceUtilization>, IComparable
{
    public Guid ResourceId { get; }

    public string ResourceName { get; }

    public string ResourceType { get; }

    /// <summary>
    /// Available time (total minus downtime)
    /// </summary>
    public TimeSpan AvailableTime { get; }

    /// <summary>
    /// Total time utilized (production + changeover)
    /// </summary>
    public TimeSpan UsedTime { get; }

    /// <summary>
    /// Time used for actual production
    /// </summary>
    public TimeSpan ProductionTime { get; }

    /// <summary>
    /// Time used for changeovers
    /// </summary>
    public TimeSpan ChangeoverTime { get; }

    /// <summary>
    /// Time available but not utilized
    /// </summary>
    public TimeSpan IdleTime { get; }

    /// <summary>
    /// Time unavailable due to breakdown/maintenance
    /// </summary>
    public TimeSpan DownTime { get; }

    /// <summary>
    /// Used time divided by available time
    /// </summary>
    public double UtilizationRate { get; }

    /// <summary>
    /// Production time divided by available time
    /// </summary>
    public double ProductiveRate { get; }

    /// <summary>
    /// Available time divided by total time
    /// </summary>
    public double AvailabilityRate { get; }

    /// <summary>
    /// Idle time divided by available time
    /// </summary>
    public double IdleRate { get; }

    /// <summary>
    /// Down time divided by total time
    /// </summary>
    public double DownRate { get; }

    /// <summary>
    /// Expected utilization from experience
    /// </summary>
    public double IndustryBenchmark { get; }

    /// <summary>
    /// From benchmark or segment
    /// </summary>
    public double TargetUtilization { get; }

    /// <summary>
    /// Target utilization minus actual utilization
    /// </summary>
    public double PerformanceGap { get; }

    /// <summary>
    /// Tuple of hour (0–23) and utilization
    /// </summary>
    public Tuple<int, double>[] HourlyUtilization { get; }

    /// <summary>
    /// Callers must supply rates consistent with the times themselves, because nothing is computed
    /// here. For example, 8 hours available and 6 hours used would be passed as a UtilizationRate
    /// of 0.75, and against a target of 0.85 as a PerformanceGap of 0.10.
    /// </summary>
    public SimResourceUtilization(
        Guid resourceId,
        string resourceName,
        string resourceType,
        TimeSpan availableTime,
        TimeSpan usedTime,
        TimeSpan productionTime,
        TimeSpan changeoverTime,
        TimeSpan idleTime,
        TimeSpan downTime,
        double utilizationRate,
        double productiveRate,
        double availabilityRate,
        double idleRate,
        double downRate,
        double industryBenchmark,
        double targetUtilization,
        double performanceGap,
        Tuple<int, double>[] hourlyUtilization)
    {
        ResourceId = resourceId;
        ResourceName = resourceName;
        ResourceType = resourceType;
        AvailableTime = availableTime;
        UsedTime = usedTime;
        ProductionTime = productionTime;
        ChangeoverTime = changeoverTime;
        IdleTime = idleTime;
        DownTime = downTime;
        UtilizationRate = utilizationRate;
        ProductiveRate = productiveRate;
        AvailabilityRate = availabilityRate;
        IdleRate = idleRate;
        DownRate = downRate;
        IndustryBenchmark = industryBenchmark;
        TargetUtilization = targetUtilization;
        PerformanceGap = performanceGap;
        // The array reference is stored as given, not copied. Replacing one of its slots later
        // changes this value's equality, hash and ordering, even though the struct itself is
        // read-only.
        HourlyUtilization = hourlyUtilization;
    }

    /// <summary>
    /// Strings are compared ordinally and case-sensitively. Doubles use Equals rather than ==, so
    /// two NaN rates count as equal, which keeps equality reflexive and in line with the hash.
    /// </summary>
    public bool Equals(SimResourceUtilization other) =>
        ResourceId == other.ResourceId
        && string.Equals(ResourceName, other.ResourceName)
        && string.Equals(ResourceType, other.ResourceType)
        && AvailableTime == other.AvailableTime
        && UsedTime == other.UsedTime
        && ProductionTime == other.ProductionTime
        && ChangeoverTime == other.ChangeoverTime
        && IdleTime == other.IdleTime
        && DownTime == other.DownTime
        && UtilizationRate.Equals(other.UtilizationRate)
        && ProductiveRate.Equals(other.ProductiveRate)
        && AvailabilityRate.Equals(other.AvailabilityRate)
        && IdleRate.Equals(other.IdleRate)
        && DownRate.Equals(other.DownRate)
        && IndustryBenchmark.Equals(other.IndustryBenchmark)
        && TargetUtilization.Equals(other.TargetUtilization)
        && PerformanceGap.Equals(other.PerformanceGap)
        && HourlyEquals(HourlyUtilization, other.HourlyUtilization);

    /// <summary>
    /// A null argument or an object of any other type fails the pattern match and yields false.
    /// </summary>
    public override bool Equals(object obj) => obj is SimResourceUtilization other && Equals(other);

    /// <summary>
    /// Fields are fed in the same order that Equals checks them. A null array and an empty array
    /// both add nothing, so they hash alike even though HourlyEquals tells them apart; that is a
    /// permitted collision.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(ResourceId);
        hash.Add(ResourceName);
        hash.Add(ResourceType);
        hash.Add(AvailableTime);
        hash.Add(UsedTime);
        hash.Add(ProductionTime);
        hash.Add(ChangeoverTime);
        hash.Add(IdleTime);
        hash.Add(DownTime);
        hash.Add(UtilizationRate);
        hash.Add(ProductiveRate);
        hash.Add(AvailabilityRate);
        hash.Add(IdleRate);
        hash.Add(DownRate);
        hash.Add(IndustryBenchmark);
        hash.Add(TargetUtilization);
        hash.Add(PerformanceGap);
        if (HourlyUtilization != null)
        {
            foreach (var entry in HourlyUtilization)
            {
                // Each tuple contributes its own value hash, matching the element-wise Tuple
                // equality used in HourlyEquals, so equal instances always hash equal.
                hash.Add(entry);
            }
        }
        return hash.ToHashCode();
    }

    /// <summary>
    /// The ordering is lexicographic over the fields in declaration order. Since ResourceId comes
    /// first, sorting groups instances by identifier rather than by utilization. A later field only
    /// matters when every earlier one ties; double.CompareTo places NaN before all numbers, and
    /// CompareOrdinal places a null string first.
    /// </summary>
    public int CompareTo(SimResourceUtilization other)
    {
        int result = ResourceId.CompareTo(other.ResourceId);
        if (result != 0) return result;
        result = string.CompareOrdinal(ResourceName, other.ResourceName);
        if (result != 0) return result;
        result = string.CompareOrdinal(ResourceType, other.ResourceType);
        if (result != 0) return result;
        result = AvailableTime.CompareTo(other.AvailableTime);
        if (result != 0) return result;
        result = UsedTime.CompareTo(other.UsedTime);
        if (result != 0) return result;
        result = ProductionTime.CompareTo(other.ProductionTime);
        if (result != 0) return result;
        result = ChangeoverTime.CompareTo(other.ChangeoverTime);
        if (result != 0) return result;
        result = IdleTime.CompareTo(other.IdleTime);
        if (result != 0) return result;
        result = DownTime.CompareTo(other.DownTime);
        if (result != 0) return result;
        result = UtilizationRate.CompareTo(other.UtilizationRate);
        if (result != 0) return result;
        result = ProductiveRate.CompareTo(other.ProductiveRate);
        if (result != 0) return result;
        result = AvailabilityRate.CompareTo(other.AvailabilityRate);
        if (result != 0) return result;
        result = IdleRate.CompareTo(other.IdleRate);
        if (result != 0) return result;
        result = DownRate.CompareTo(other.DownRate);
        if (result != 0) return result;
        result = IndustryBenchmark.CompareTo(other.IndustryBenchmark);
        if (result != 0) return result;
        result = TargetUtilization.CompareTo(other.TargetUtilization);
        if (result != 0) return result;
        result = PerformanceGap.CompareTo(other.PerformanceGap);
        if (result != 0) return result;
        return CompareHourly(HourlyUtilization, other.HourlyUtilization);
    }

    /// <summary>
    /// Any argument that is not a boxed SimResourceUtilization makes the cast throw instead of
    /// returning a comparison result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SimResourceUtilization)obj);

    public override string ToString()
    {
        // Entries are joined with "; " inside "[|" and "|]". For example, hours 0 and 1 at 0.5 and
        // 0.75 print as "[|(0, 0.5); (1, 0.75)|]", and a null entry prints as "null".
        string hourly = HourlyUtilization == null
            ? "null"
            : "[|" + string.Join("; ", HourlyUtilization.Select(entry => entry == null ? "null" : $"({entry.Item1}, {entry.Item2})")) + "|]";
        // Numbers and times are formatted with the current culture, so the text can differ between
        // machines and is meant for reading, not for parsing back.
        return "{ ResourceId = " + ResourceId
            + "\n  ResourceName = \"" + ResourceName + "\""
            + "\n  ResourceType = \"" + ResourceType + "\""
            + "\n  AvailableTime = " + AvailableTime
            + "\n  UsedTime = " + UsedTime
            + "\n  ProductionTime = " + ProductionTime
            + "\n  ChangeoverTime = " + ChangeoverTime
            + "\n  IdleTime = " + IdleTime
            + "\n  DownTime = " + DownTime
            + "\n  UtilizationRate = " + UtilizationRate
            + "\n  ProductiveRate = " + ProductiveRate
            + "\n  AvailabilityRate = " + AvailabilityRate
            + "\n  IdleRate = " + IdleRate
            + "\n  DownRate = " + DownRate
            + "\n  IndustryBenchmark = " + IndustryBenchmark
            + "\n  TargetUtilization = " + TargetUtilization
            + "\n  PerformanceGap = " + PerformanceGap
            + "\n  HourlyUtilization = " + hourly + " }";
    }

    /// <summary>
    /// The reference check covers both-null and same-array. After that, a single null side or a
    /// length mismatch fails. The static object.Equals on each slot tolerates null entries and
    /// otherwise uses the Tuple's value equality on hour and utilization.
    /// </summary>
    private static bool HourlyEquals(Tuple<int, double>[] left, Tuple<int, double>[] right)
    {
        if (ReferenceEquals(left, right)) return true;
        if (left == null || right == null) return false;
        if (left.Length != right.Length) return false;
        for (int index = 0; index < left.Length; index++)
        {
            if (!Equals(left[index], right[index])) return false;
        }
        return true;
    }

    /// <summary>
    /// A null array sorts before any array. Length is compared before content, so [(0, 0.9)] sorts
    /// before [(0, 0.1), (1, 0.1)]: its length of 1 is less than 2, and the larger rate never comes
    /// into play. Equal lengths then fall back to the first differing entry.
    /// </summary>
    private static int CompareHourly(Tuple<int, double>[] left, Tuple<int, double>[] right)
    {
        if (ReferenceEquals(left, right)) return 0;
        if (left == null) return -1;
        if (right == null) return 1;
        int result = left.Length.CompareTo(right.Length);
        if (result != 0) return result;
        for (int index = 0; index < left.Length; index++)
        {
            result = CompareEntry(left[index], right[index]);
            if (result != 0) return result;
        }
        return 0;
    }

    /// <summary>
    /// Entries order by hour first and by utilization only on a tie, with a null entry sorting
    /// first. For example, (3, 0.2) comes before (3, 0.5), while (2, 0.9) comes before both.
    /// </summary>
    private static int CompareEntry(Tuple<int, double> left, Tuple<int, double> right)
    {
        if (ReferenceEquals(left, right)) return 0;
        if (left == null) return -1;
        if (right == null) return 1;
        int result = left.Item1.CompareTo(right.Item1);
        return result != 0 ? result : left.Item2.CompareTo(right.Item2);
    }
}
