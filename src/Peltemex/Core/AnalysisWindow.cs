/*
 * Holds a serializable start and end time and orders windows by start, breaking ties by end.
 */
using System;
using Peltemex.Core;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>Analysis time window.</summary>
[Serializable]
public sealed record AnalysisWindow(DateTime From, DateTime To) : IComparable<AnalysisWindow>, IComparable
{
    public int CompareTo(AnalysisWindow? other)
    {
        // Null sorts before any window.
        if (other is null) return 1;
        int result = DateTime.Compare(From, other.From);
        return result != 0 ? result : DateTime.Compare(To, other.To);
    }

    /// <summary>
    /// Objects of another type throw InvalidCastException from the cast.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((AnalysisWindow?)obj);

    public override string ToString() => $"{{ From = {From}\n  To = {To} }}";
}
