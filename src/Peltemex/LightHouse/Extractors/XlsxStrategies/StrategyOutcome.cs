/*
 * Represents a sheet strategy's result as a two-case value: Built carries markdown text and
 * Rejected carries a RejectedEntry. Callers create values through NewBuilt or NewRejected, then
 * branch on IsBuilt, IsRejected or Tag. Equality, hashing and ordering all check the case tag
 * first and only then the payload, so values of different cases never compare equal. ToString and
 * the debugger text both come from F# structured printing, and debugger proxies show just each
 * case's payload.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse.Extractors.XlsxStrategies;

/// <summary>
/// The output every sheet strategy returns: emit GFM markdown, or declare the sheet is
/// not this strategy's shape with a <see cref="Rejected"/> entry. Failure is a value,
/// never an exception.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class StrategyOutcome : IEquatable<StrategyOutcome>, IStructuralEquatable, IComparable<StrategyOutcome>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Internal, so code outside this assembly cannot derive further cases beyond Built and
    /// Rejected.
    /// </summary>
    internal StrategyOutcome()
    {
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static StrategyOutcome NewBuilt(string _markdown) => new Built(_markdown);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static StrategyOutcome NewRejected(Peltemex.LightHouse.Diagnostics.RejectedEntry item) => new Rejected(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsBuilt => this is Built;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRejected => this is Rejected;

    /// <summary>
    /// Tag is 0 for Built and 1 for Rejected. Comparison and equality depend on these numbers, so
    /// swapping them would change the sort order.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this is Rejected ? 1 : 0;

    /// <summary>
    /// Debugger text follows the same F# printing path as ToString, but with a different format
    /// string.
    /// </summary>
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StrategyOutcome, string>>(
            new PrintfFormat<FSharpFunc<StrategyOutcome, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StrategyOutcome, string>>(
            new PrintfFormat<FSharpFunc<StrategyOutcome, string>, Unit, string, string, StrategyOutcome>("%+A")).Invoke(this);

    public int CompareTo(StrategyOutcome obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((StrategyOutcome)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (StrategyOutcome)obj;
        // A null argument orders before any value, so this method returns 1.
        if (other == null)
        {
            return 1;
        }

        int thisTag = Tag;
        int otherTag = other.Tag;
        if (thisTag != otherTag)
        {
            // Different cases order by tag. Built against Rejected gives 0 - 1 = -1, so every
            // Built sorts before every Rejected.
            return thisTag - otherTag;
        }

        if (this is Built built)
        {
            // Ordinal comparison, so the order follows UTF-16 code units and ignores culture.
            return string.CompareOrdinal(built._markdown, ((Built)other)._markdown);
        }

        var rejected = (Rejected)this;
        // Rejected payloads defer to RejectedEntry's own structural comparison, using the same
        // comparer.
        return rejected.item.CompareTo((object)((Rejected)other).item, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        unchecked
        {
            if (this is Built built)
            {
                // The seed is the case tag, mixed as (seed << 6) + (seed >> 2). That is 0 here and
                // 64 for Rejected with seed 1, so equal payload hashes in different cases still
                // produce different results.
                int seed = 0;
                string markdown = built._markdown;
                // Null markdown hashes as 0, which leaves the result as the fixed constant alone.
                int markdownHash = markdown == null ? 0 : markdown.GetHashCode();
                return -1640531527 + (markdownHash + ((seed << 6) + (seed >> 2)));
            }

            var rejected = (Rejected)this;
            int rejectedSeed = 1;
            return -1640531527 + (rejected.item.GetHashCode(comp) + ((rejectedSeed << 6) + (rejectedSeed >> 2)));
        }
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(StrategyOutcome obj, IEqualityComparer comp)
    {
        // Mismatched cases are unequal before any payload is read, and this check also keeps the
        // casts below valid.
        if (obj == null || Tag != obj.Tag)
        {
            return false;
        }

        if (this is Built built)
        {
            // string.Equals is ordinal and treats two null markdown strings as equal.
            return string.Equals(built._markdown, ((Built)obj)._markdown);
        }

        return ((Rejected)this).item.Equals(((Rejected)obj).item, comp);
    }

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is StrategyOutcome other && Equals(other, comp);

    public bool Equals(StrategyOutcome obj)
    {
        if (obj == null || Tag != obj.Tag)
        {
            return false;
        }

        if (this is Built built)
        {
            return string.Equals(built._markdown, ((Built)obj)._markdown);
        }

        // Unlike the comparer overload, this one compares payloads with RejectedEntry's default
        // Equals.
        return ((Rejected)this).item.Equals(((Rejected)obj).item);
    }

    public sealed override bool Equals(object obj) =>
        obj is StrategyOutcome other && Equals(other);

    [Serializable]
    [DebuggerTypeProxy(typeof(BuiltDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Built : StrategyOutcome
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _markdown;

        internal Built(string _markdown)
        {
            this._markdown = _markdown;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public string markdown => _markdown;
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(RejectedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Rejected : StrategyOutcome
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Peltemex.LightHouse.Diagnostics.RejectedEntry item;

        internal Rejected(Peltemex.LightHouse.Diagnostics.RejectedEntry item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Peltemex.LightHouse.Diagnostics.RejectedEntry Item => item;
    }

    /// <summary>
    /// Debugger proxy, so the inspector shows the markdown instead of the hidden field.
    /// </summary>
    internal class BuiltDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Built _obj;

        public BuiltDebugView(Built obj)
        {
            _obj = obj;
        }

        public string markdown => _obj._markdown;
    }

    internal class RejectedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Rejected _obj;

        public RejectedDebugView(Rejected obj)
        {
            _obj = obj;
        }

        public Peltemex.LightHouse.Diagnostics.RejectedEntry Item => _obj.item;
    }
}
