/*
 * Defines two closed sets of values, a five-step color rating and a three-step bucket size, each
 * as a sealed class whose public instances are static singletons. Each instance carries an integer
 * tag fixed at construction, and equality, hashing, ordering and ToString all go through that tag
 * alone. The structural interface overloads ignore the comparer they receive and forward to the
 * plain members.
 */
namespace Peltemex.Core;

using System;
using System.Collections;

public sealed class ColorClass : IEquatable<ColorClass>, IStructuralEquatable, IComparable<ColorClass>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Equal tags mean equal values, even for separately constructed instances.
    /// </summary>
    internal readonly int _tag;

    internal ColorClass(int tag)
    {
        _tag = tag;
    }

    public static ColorClass Excellent { get; } = new ColorClass(0);

    public bool IsExcellent => Tag == 0;

    public static ColorClass Good { get; } = new ColorClass(1);

    public bool IsGood => Tag == 1;

    public static ColorClass Fair { get; } = new ColorClass(2);

    public bool IsFair => Tag == 2;

    public static ColorClass Poor { get; } = new ColorClass(3);

    public bool IsPoor => Tag == 3;

    public static ColorClass Critical { get; } = new ColorClass(4);

    public bool IsCritical => Tag == 4;

    public int Tag => _tag;

    /// <summary>
    /// Tags 0 to 3 get their own names, and any other tag prints as Critical.
    /// </summary>
    public override string ToString()
    {
        switch (_tag)
        {
            case 0: return "Excellent";
            case 1: return "Good";
            case 2: return "Fair";
            case 3: return "Poor";
            default: return "Critical";
        }
    }

    /// <summary>
    /// Orders by tag ascending, so Excellent sorts first and Critical last; for example
    /// Good.CompareTo(Poor) gives 1 - 3 = -2. A null argument ranks below every instance, returning
    /// 1.
    /// </summary>
    public int CompareTo(ColorClass obj)
    {
        if (obj is null)
        {
            return 1;
        }
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type, while null passes
    /// through and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((ColorClass)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((ColorClass)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        return _tag;
    }

    /// <summary>
    /// The hash is the tag itself, so Fair hashes to 2, which matches the tag-based Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return _tag;
    }

    public bool Equals(ColorClass obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is ColorClass other && Equals(other, comp);
    }

    public bool Equals(ColorClass obj)
    {
        return obj is not null && _tag == obj._tag;
    }

    public override bool Equals(object obj)
    {
        return obj is ColorClass other && Equals(other);
    }
}

public sealed class BucketSize : IEquatable<BucketSize>, IStructuralEquatable, IComparable<BucketSize>, IComparable, IStructuralComparable
{
    internal readonly int _tag;

    internal BucketSize(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// 5-minute buckets.
    /// </summary>
    public static BucketSize Min5 { get; } = new BucketSize(0);

    public bool IsMin5 => Tag == 0;

    /// <summary>
    /// 10-minute buckets.
    /// </summary>
    public static BucketSize Min10 { get; } = new BucketSize(1);

    public bool IsMin10 => Tag == 1;

    /// <summary>
    /// 1-hour buckets.
    /// </summary>
    public static BucketSize Hour1 { get; } = new BucketSize(2);

    public bool IsHour1 => Tag == 2;

    public int Tag => _tag;

    public override string ToString()
    {
        switch (_tag)
        {
            case 0: return "Min5";
            case 1: return "Min10";
            // Tags other than 0 and 1 print as Hour1.
            default: return "Hour1";
        }
    }

    /// <summary>
    /// Uses the same tag-difference ordering, Min5 &lt; Min10 &lt; Hour1; for example
    /// Hour1.CompareTo(Min5) gives 2 - 0 = 2.
    /// </summary>
    public int CompareTo(BucketSize obj)
    {
        if (obj is null)
        {
            return 1;
        }
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    public int CompareTo(object obj)
    {
        return CompareTo((BucketSize)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((BucketSize)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        return _tag;
    }

    public override int GetHashCode()
    {
        return _tag;
    }

    public bool Equals(BucketSize obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    /// <summary>
    /// Returns false for null or any non-BucketSize object, where CompareTo(object) would throw on
    /// the cast.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is BucketSize other && Equals(other, comp);
    }

    public bool Equals(BucketSize obj)
    {
        return obj is not null && _tag == obj._tag;
    }

    public override bool Equals(object obj)
    {
        return obj is BucketSize other && Equals(other);
    }
}
