using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Provides helper functions for Industrial Statistics calculations
/// </summary>
public static class SimulationHelpers
{
    /// <summary>
    /// Calculates Utilization Rate
    /// Formula: (Used Time / Available Time) × 100
    /// </summary>
    public static double calculateUtilizationRate(TimeSpan usedTime, TimeSpan availableTime)
    {
        // A zero or negative available time returns 0 instead of dividing by zero. Nothing is
        // clamped, so used time above available time gives more than 100.
        if (availableTime.TotalSeconds > 0)
            return (usedTime.TotalSeconds / availableTime.TotalSeconds) * 100.0;
        return 0.0;
    }

    /// <summary>
    /// Calculates Productive Rate
    /// Formula: (Production Time / Available Time) × 100
    /// </summary>
    public static double calculateProductiveRate(TimeSpan productionTime, TimeSpan availableTime)
    {
        if (availableTime.TotalSeconds > 0)
            return (productionTime.TotalSeconds / availableTime.TotalSeconds) * 100.0;
        return 0.0;
    }

    /// <summary>
    /// Calculates Availability Rate
    /// Formula: ((Available Time - Down Time) / Available Time) × 100
    /// </summary>
    public static double calculateAvailabilityRate(TimeSpan availableTime, TimeSpan downTime)
    {
        // Down time longer than available time makes this rate negative.
        if (availableTime.TotalSeconds > 0)
            return ((availableTime.TotalSeconds - downTime.TotalSeconds) / availableTime.TotalSeconds) * 100.0;
        return 0.0;
    }

    /// <summary>
    /// Calculates Idle Rate
    /// Formula: (Idle Time / Available Time) × 100
    /// </summary>
    public static double calculateIdleRate(TimeSpan idleTime, TimeSpan availableTime)
    {
        if (availableTime.TotalSeconds > 0)
            return (idleTime.TotalSeconds / availableTime.TotalSeconds) * 100.0;
        return 0.0;
    }

    /// <summary>
    /// Calculates Down Rate
    /// Formula: (Down Time / Available Time) × 100
    /// </summary>
    public static double calculateDownRate(TimeSpan downTime, TimeSpan availableTime)
    {
        if (availableTime.TotalSeconds > 0)
            return (downTime.TotalSeconds / availableTime.TotalSeconds) * 100.0;
        return 0.0;
    }

    /// <summary>
    /// Gets industry benchmark for Utilization Rate
    /// </summary>
    public static double getIndustryBenchmark(string industryType)
    {
        // Matching ignores case; a null name throws here.
        switch (industryType.ToLower())
        {
            case "automotive":
                return 87.5; // Automotive industry standard
            case "electronics":
            case "semiconductor":
                return 92.5; // Electronics industry standard
            case "food":
            case "beverage":
                return 80.0; // Food & Beverage standard
            case "pharmaceutical":
                return 75.0; // Pharmaceutical standard
            case "metal":
            case "steel":
                return 85.0; // Metal industry standard
            case "plastic":
                return 80.0; // Plastic industry standard
            case "logistics":
            case "packaging":
                return 77.5; // Logistics & Packaging standard
            // Any sector not listed above falls back to 80.0.
            default:
                return 80.0; // Default standard
        }
    }

    /// <summary>
    /// Calculates OEE Availability
    /// Formula: Actual Production Time / Planned Production Time
    /// </summary>
    public static double calculateOeeAvailability(TimeSpan actualTime, TimeSpan plannedTime)
    {
        // Returns a fraction rather than a percentage like the rate methods: 7 h actual against 8
        // h planned gives 0.875.
        if (plannedTime.TotalSeconds > 0)
            return actualTime.TotalSeconds / plannedTime.TotalSeconds;
        return 0.0;
    }

    /// <summary>
    /// Calculates OEE Performance
    /// Formula: (Total Production / Actual Time) × Standard Cycle Time
    /// </summary>
    public static double calculateOeePerformance(int productionQty, double standardCycleTime, TimeSpan actualTime)
    {
        // standardCycleTime must be in seconds per unit to match TotalSeconds; 90 units at 40 s in
        // 3600 s gives 1.0, also a fraction.
        if (actualTime.TotalSeconds > 0)
            return (productionQty * standardCycleTime) / actualTime.TotalSeconds;
        return 0.0;
    }

    /// <summary>
    /// Calculates Time Loss
    /// Formula: (Planned Production Time - Actual Time) / Planned Time × 100
    /// </summary>
    public static double calculateTimeLoss(TimeSpan plannedTime, TimeSpan actualTime)
    {
        // Negative when actual time exceeds planned time, e.g. 9 h against 8 h gives -12.5.
        if (plannedTime.TotalSeconds > 0)
            return ((plannedTime.TotalSeconds - actualTime.TotalSeconds) / plannedTime.TotalSeconds) * 100.0;
        return 0.0;
    }
}
