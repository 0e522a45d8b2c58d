/*
 * Holds two lookup tables of three constants each, keyed by subgroup size, for control-chart
 * calculations. Both tables are built once in the static constructor from rows made by Entry, and
 * are read-only afterwards.
 */
using System;
using Microsoft.FSharp.Collections;
namespace Peltemex.Core;


internal static class QualityConstants
{
    /// <summary>
    /// Keys run only from 2 to 10, so looking up any other sample size through the map indexer
    /// throws KeyNotFoundException.
    /// </summary>
    internal static readonly FSharpMap<int, Tuple<double, double, double>> XbarRConstants;
    internal static readonly FSharpMap<int, Tuple<double, double, double>> XbarSConstants;
    static QualityConstants() {
        // MapModule.OfArray turns the rows into an immutable F# map keyed by the first tuple item.
        XbarRConstants =
            MapModule.OfArray<int, Tuple<double, double, double>>(new[] {
                Entry(2, 1.88, 0, 3.267),
                Entry(3, 1.023, 0, 2.574),
                Entry(4, 0.729, 0, 2.282),
                Entry(5, 0.577, 0, 2.114),
                Entry(6, 0.483, 0, 2.004),
                Entry(7, 0.419, 0.076, 1.924),
                Entry(8, 0.373, 0.136, 1.864),
                Entry(9, 0.337, 0.184, 1.816),
                Entry(10, 0.308, 0.223, 1.777)
            });
        XbarSConstants =
            MapModule.OfArray<int, Tuple<double, double, double>>(new[] {
                Entry(2, 2.659, 0, 3.267),
                Entry(3, 1.954, 0, 2.568),
                Entry(4, 1.628, 0, 2.266),
                Entry(5, 1.427, 0, 2.089),
                Entry(6, 1.287, 0.03, 1.97),
                Entry(7, 1.182, 0.118, 1.882),
                Entry(8, 1.099, 0.185, 1.815),
                Entry(9, 1.032, 0.239, 1.761),
                Entry(10, 0.975, 0.284, 1.716)
            });
    }
    /// <summary>
    /// Pairs one sample size with its three constants in the key/value shape that MapModule.OfArray
    /// expects.
    /// </summary>
    private static Tuple<int, Tuple<double, double, double>> Entry(int sampleSize, double first, double second, double third) {
        return new Tuple<int, Tuple<double, double, double>>(sampleSize,
                                                             new Tuple<double, double, double>(first, second, third));
    }
}
