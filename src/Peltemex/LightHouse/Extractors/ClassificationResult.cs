/*
 * Represents how a classification ended as one of four cases: matched (a strategy name and
 * markdown), rejected by a strategy (one entry), near miss (a list of entries) or unmatched. Each
 * data-carrying case is a nested subclass that passes a fixed integer tag to the base constructor.
 * The Is* properties and the equality and hashing switches dispatch on that tag before
 * downcasting. Ordering is delegated to ClassificationComparers, while equality and hashing are
 * written here, each with an overload that takes a structural comparer.
 */
namespace Peltemex.LightHouse.Extractors;

using System;
using System.Collections;
using App.Comparison;
using Peltemex.LightHouse.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

[Serializable]
public class ClassificationResult : IEquatable<ClassificationResult>, IStructuralEquatable, IComparable<ClassificationResult>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These tag values are what Equals compares first, so results of different cases are never
    /// equal; the switches below rely on each subclass passing its matching constant.
    /// </summary>
    private const int MatchedTag = 0;
    private const int RejectedByStrategyTag = 1;
    private const int NearMissTag = 2;
    private const int UnmatchedTag = 3;

    internal readonly int _tag;
    /// <summary>
    /// Unmatched carries no data, so this one instance is shared, and its hash is simply its tag,
    /// 3.
    /// </summary>
    internal static readonly ClassificationResult _unique_Unmatched = new ClassificationResult(UnmatchedTag);

    internal ClassificationResult(int _tag)
    {
        this._tag = _tag;
    }

    public static ClassificationResult NewMatched(string _strategyName, string _markdown) => new Matched(_strategyName, _markdown);

    public static ClassificationResult NewRejectedByStrategy(RejectedEntry item) => new RejectedByStrategy(item);

    public static ClassificationResult NewNearMiss(FSharpList<NearMissEntry> item) => new NearMiss(item);

    public static ClassificationResult Unmatched => _unique_Unmatched;

    public bool IsMatched => Tag == MatchedTag;

    public bool IsRejectedByStrategy => Tag == RejectedByStrategyTag;

    public bool IsNearMiss => Tag == NearMissTag;

    public bool IsUnmatched => Tag == UnmatchedTag;

    public int Tag => _tag;

    public int CompareTo(ClassificationResult obj)
    {
        return ClassificationComparers.CompareClassifications(this, obj, null);
    }

    public int CompareTo(object obj)
    {
        return CompareTo((ClassificationResult)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ClassificationResult)obj;
        // Passes both the raw object and its cast form to the helper; an argument of another type
        // fails at the cast with InvalidCastException before any comparison runs.
        return ClassificationComparers.CompareClassificationsWithComparer(comp, this, obj, other, null);
    }

    private static int Mix(int hash, int value)
    {
        // Worked example: Mix(1, 5) = -1640531527 + (5 + 64 + 0) = -1640531458.
        return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        switch (Tag)
        {
            case MatchedTag:
            {
                var matched = (Matched)this;
                int hash = 0;
                // Markdown is mixed in before the strategy name, so swapping the two values
                // changes the hash. A null field contributes 0, and both strings use their own
                // GetHashCode rather than comp.
                hash = Mix(hash, matched._markdown == null ? 0 : matched._markdown.GetHashCode());
                hash = Mix(hash, matched._strategyName == null ? 0 : matched._strategyName.GetHashCode());
                return hash;
            }
            case RejectedByStrategyTag:
                // Seeding with the case tag separates cases whose payloads hash alike: a payload
                // hash of 5 gives Mix(1, 5) = -1640531458 here but Mix(2, 5) = -1640531394 for a
                // near miss.
                return Mix(1, ((RejectedByStrategy)this).item.GetHashCode(comp));
            case NearMissTag:
                return Mix(2, ((NearMiss)this).item.GetHashCode(comp));
            default:
                // Only Unmatched reaches this branch.
                return _tag;
        }
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(ClassificationResult obj, IEqualityComparer comp)
    {
        // Checking the tag first guarantees that the downcasts below succeed for both sides.
        if (obj is null || _tag != obj._tag)
        {
            return false;
        }

        switch (Tag)
        {
            case MatchedTag:
            {
                var left = (Matched)this;
                var right = (Matched)obj;
                // This is ordinal string equality, so two null names or two null markdowns count
                // as equal.
                return string.Equals(left._strategyName, right._strategyName)
                    && string.Equals(left._markdown, right._markdown);
            }
            case RejectedByStrategyTag:
                return ((RejectedByStrategy)this).item.Equals(((RejectedByStrategy)obj).item, comp);
            case NearMissTag:
                return ((NearMiss)this).item.Equals((object)((NearMiss)obj).item, comp);
            default:
                return true;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is ClassificationResult other && Equals(other, comp);
    }

    public bool Equals(ClassificationResult obj)
    {
        if (obj is null || _tag != obj._tag)
        {
            return false;
        }

        switch (Tag)
        {
            case MatchedTag:
            {
                var left = (Matched)this;
                var right = (Matched)obj;
                return string.Equals(left._strategyName, right._strategyName)
                    && string.Equals(left._markdown, right._markdown);
            }
            case RejectedByStrategyTag:
                return ((RejectedByStrategy)this).item.Equals(((RejectedByStrategy)obj).item);
            case NearMissTag:
                // Without a comparer, the near-miss lists are compared using F# generic equality
                // with equivalence-relation semantics.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((NearMiss)this).item, ((NearMiss)obj).item);
            default:
                return true;
        }
    }

    public sealed override bool Equals(object obj)
    {
        // Because these overrides are sealed, no subclass can change equality or hashing, and null
        // or a foreign type yields false.
        return obj is ClassificationResult other && Equals(other);
    }

    [Serializable]
    public class Matched : ClassificationResult
    {
        internal readonly string _strategyName;
        internal readonly string _markdown;

        internal Matched(string _strategyName, string _markdown) : base(MatchedTag)
        {
            this._strategyName = _strategyName;
            this._markdown = _markdown;
        }

        public string strategyName => _strategyName;

        public string markdown => _markdown;
    }

    [Serializable]
    public class RejectedByStrategy : ClassificationResult
    {
        internal readonly RejectedEntry item;

        internal RejectedByStrategy(RejectedEntry item) : base(RejectedByStrategyTag)
        {
            this.item = item;
        }

        public RejectedEntry Item => item;
    }

    [Serializable]
    public class NearMiss : ClassificationResult
    {
        internal readonly FSharpList<NearMissEntry> item;

        /// <summary>
        /// The list is stored as given; F# lists are immutable, so the list itself cannot change
        /// after construction.
        /// </summary>
        internal NearMiss(FSharpList<NearMissEntry> item) : base(NearMissTag)
        {
            this.item = item;
        }

        public FSharpList<NearMissEntry> Item => item;
    }
}
