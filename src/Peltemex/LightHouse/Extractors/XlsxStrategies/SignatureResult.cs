/*
 * Holds one strategy's verdict as four fields behind read-only properties. Equality and hashing
 * both cover all four fields. Ordering is handed to SignatureComparer.Compare. The fields are
 * internal and not readonly, so code in the same assembly can still change them after
 * construction.
 */
using System;
using App.Comparison;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse.Extractors.XlsxStrategies;

/// <summary>
/// One strategy's verdict on a document: whether the score reached the threshold, the score, the
/// threshold it was measured against, and the per-signal breakdown text.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SignatureResult : IEquatable<SignatureResult>, IComparable<SignatureResult>, IComparable
{
    internal bool matched;
    internal int score;
    internal int threshold;
    internal string detail;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool Matched => matched;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int Score => score;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int Threshold => threshold;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Detail => detail;

    /// <summary>
    /// Arguments are stored unchecked; matched is not derived from score and threshold here, so it
    /// need not agree with them.
    /// </summary>
    public SignatureResult(bool matched, int score, int threshold, string detail)
    {
        this.matched = matched;
        this.score = score;
        this.threshold = threshold;
        this.detail = detail;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SignatureResult, string>>(
            new PrintfFormat<FSharpFunc<SignatureResult, string>, Unit, string, string, SignatureResult>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Ordering is left entirely to SignatureComparer.Compare, with null passed as its third
    /// argument.
    /// </summary>
    public int CompareTo(SignatureResult obj) => SignatureComparer.Compare(this, obj, null);

    /// <summary>
    /// A non-SignatureResult argument throws InvalidCastException from the cast; null goes on to
    /// the typed overload.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SignatureResult)obj);

    /// <summary>
    /// A null obj gives false; detail uses string.Equals, which is ordinal and treats two nulls as
    /// equal.
    /// </summary>
    public bool Equals(SignatureResult obj) =>
        obj != null && matched == obj.matched && score == obj.score && threshold == obj.threshold
        && string.Equals(detail, obj.detail);

    public override bool Equals(object obj) => obj is SignatureResult other && Equals(other);

    /// <summary>
    /// Folds detail, threshold, score, then matched into the running value, a null detail adding 0;
    /// equal results hash equally because Equals checks the same fields.
    /// </summary>
    public override int GetHashCode()
    {
        int h = 0;
        h = -1640531527 + ((detail == null ? 0 : detail.GetHashCode()) + ((h << 6) + (h >> 2)));
        h = -1640531527 + (threshold + ((h << 6) + (h >> 2)));
        h = -1640531527 + (score + ((h << 6) + (h >> 2)));
        h = -1640531527 + ((matched ? 1 : 0) + ((h << 6) + (h >> 2)));
        return h;
    }
}
