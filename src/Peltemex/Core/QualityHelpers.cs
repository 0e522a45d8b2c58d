using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace Peltemex.Core;

/// <summary>
/// Pure helper functions for Quality batch calculations.
/// </summary>
public static class QualityHelpers
{
    /// <summary>
    /// Keyed by subgroup size 2 to 10. Looking up any other size throws KeyNotFoundException, so
    /// callers must keep subgroup sizes in that range.
    /// </summary>
    public static FSharpMap<int, Tuple<double, double, double>> xbarRConstants =>
        QualityConstants.XbarRConstants;
    public static FSharpMap<int, Tuple<double, double, double>> xbarSConstants =>
        QualityConstants.XbarSConstants;
    /// <summary>
    /// Calculates the arithmetic mean of an array of floats.
    /// </summary>
    public 
    static double calculateMean(double[] values) {
        // Returning 0 for an empty array avoids the InvalidOperationException that Average throws
        // on an empty sequence.
        if (values.Length == 0) {
            return 0;
        }
        else {
            return values.Average();
        }
    }
    /// <summary>
    /// Calculates the range (max - min) of an array of floats.
    /// </summary>
    public 
    static double calculateRange(double[] values) {
        // Max and Min throw on an empty sequence, so an empty array gives a range of 0 instead.
        if (values.Length == 0) {
            return 0;
        }
        else {
            double max = values.Max();
            double min = values.Min();
            return max - min;
        }
    }
    /// <summary>
    /// Calculates the sample standard deviation of an array of floats.
    /// </summary>
    public 
    static double calculateStdDev(double[] values) {
        // Fewer than two values gives 0, because the n-1 divisor below would be zero for one
        // value.
        if (values.Length >= 2) {
            double mean = calculateMean(values);
            double variance =
                values.Select(v => Math.Pow(v - mean, 2d)).Average();
            // This rescales the population variance by n/(n-1) to get the sample variance. For
            // example, values 2 and 4 have mean 3 and mean squared deviation 1; 1 * 2/1 = 2, so
            // the result is about 1.414.
            return Math.Sqrt(variance * values.Length / (values.Length - 1));
        }
        else {
            return 0;
        }
    }
    /// <summary>
    /// Calculates the control limits (UCL, CL, LCL) for an X-bar and R chart.
    /// </summary>
    public 
    static ControlLimits calculateXbarRLimits
        (SubgroupData[] subgroups, FSharpOption<double> usl, FSharpOption<double> lowerSpecLimit) {
        // The sample size comes only from the first subgroup, so all subgroups are assumed to
        // share it. An empty array throws IndexOutOfRangeException here.
        int n = subgroups[0].SampleSize;
        Tuple<double, double, double> item = xbarRConstants[n];
        double a2 = item.Item1;
        double xDoubleBar =
            subgroups.Average(sg => sg.Mean);
        double rDoubleBar =
            subgroups.Average(sg => sg.Range);
        // Spec limits pass through unchanged. For example, with n=5, A2=0.577, a grand mean of 10
        // and a mean range of 2, the limits are UCL 11.154 and LCL 8.846.
        return new ControlLimits(xDoubleBar + (a2 * rDoubleBar),
                                 xDoubleBar,
                                 xDoubleBar - (a2 * rDoubleBar),
                                 usl,
                                 lowerSpecLimit);
    }
    /// <summary>
    /// Checks for Rule 1: One point more than 3 sigma from the center line.
    /// </summary>
    public 
    static bool checkRule1(SubgroupData[] subgroups, ControlLimits limits) {
        bool loop = false;
        int i = 0;
        // The loop stops at the first out-of-limit point. A mean exactly on a limit does not
        // count.
        while (!loop && (i < subgroups.Length)) {
            SubgroupData sg = subgroups[i];
            bool flag4;
            if (sg.Mean > limits.UCL) {
                flag4 = true;
            }
            else {
                flag4 = sg.Mean < limits.LCL;
            }
            loop = flag4;
            i++;
        }
        return loop;
    }
    /// <summary>
    /// Checks for Rule 2: 9 points in a row on the same side of the center line.
    /// </summary>
    public 
    static bool checkRule2(SubgroupData[] subgroups, ControlLimits limits) {
        if (subgroups.Length < 9) {
            return false;
        }
        else {
            SubgroupData[][] windows =
                ArrayModule.Windowed<SubgroupData>(9, subgroups);
            bool loop = false;
            int i = 0;
            while (!loop && (i < windows.Length)) {
                SubgroupData[] window = windows[i];
                // A mean exactly on the center line breaks the run on either side.
                loop = window.All((sg) => sg.Mean > limits.CL) || window.All((sg) => sg.Mean < limits.CL);
                i++;
            }
            return loop;
        }
    }
    /// <summary>
    /// Checks for Rule 3: 6+ points in a row, all increasing or all decreasing.
    /// </summary>
    public 
    static bool checkRule3(SubgroupData[] subgroups) {
        if (subgroups.Length < 6) {
            return false;
        }
        else {
            SubgroupData[][] windows =
                ArrayModule.Windowed<SubgroupData>(6, subgroups);
            bool loop = false;
            int i = 0;
            while (!loop && (i < windows.Length)) {
                SubgroupData[] window = windows[i];
                // Six points give five consecutive comparisons. Two equal means break both the
                // rising and the falling trend.
                bool increasing =
                    ArrayModule.Pairwise<SubgroupData>(window)
                        .All((Tuple<SubgroupData, SubgroupData> pair) => {
                            SubgroupData prev = pair.Item1;
                            SubgroupData curr = pair.Item2;
                            return curr.Mean > prev.Mean;
                        });
                bool decreasing =
                    ArrayModule.Pairwise<SubgroupData>(window)
                        .All((Tuple<SubgroupData, SubgroupData> pair) => {
                            SubgroupData prev = pair.Item1;
                            SubgroupData curr = pair.Item2;
                            return curr.Mean < prev.Mean;
                        });
                bool flag4;
                if (increasing) {
                    flag4 = true;
                }
                else {
                    flag4 = decreasing;
                }
                loop = flag4;
                i++;
            }
            return loop;
        }
    }
    /// <summary>
    /// Calculates the control limits (UCL, CL, LCL) for a P-Chart.
    /// P-Charts monitor the proportion of defective items in a sample. Total samples will vary.
    /// </summary>
    public 
    static ControlLimits calculatePLimits(SubgroupData[] subgroups) {
        if (subgroups.Length == 0) {
            // Empty input fails here rather than dividing by zero in the averages.
            throw new ArgumentException(LanguagePrimitives.ErrorStrings.InputArrayEmptyString, "array");
        }
        else {
            // Average proportion across all records (p-bar).
            double pBar =
                subgroups.Average(record => record.DefectRate);
            // Average sample size across all records (n).
            double averageSampleSize =
                subgroups.Average(record => (double)record.SampleSize);
            // The average sample size gives one pair of limits for all subgroups, even when sizes
            // vary. For example, with pBar=0.1 and n=100, sqrt(0.09/100)=0.03, so UCL=0.19 and
            // LCL=0.01.
            double ucl =
                pBar + (3 * Math.Sqrt(pBar * (1 - pBar) / averageSampleSize));
            // A proportion cannot go below zero, so the LCL is clamped at 0. When pBar is 0 or 1,
            // both limits collapse onto pBar.
            double lcl =
                Math.Max(0,
                         pBar - (3 * Math.Sqrt(pBar * (1 - pBar) / averageSampleSize)));
            return new ControlLimits(ucl,
                                     pBar,
                                     lcl,
                                     FSharpOption<double>.None,
                                     FSharpOption<double>.None);
        }
    }
}
