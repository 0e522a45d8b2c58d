/*
 * Defines a closed set of four IO pairing cases as shared instances told apart only by an integer
 * tag, in the shape of an F# union marked by the CompilationMapping attributes. Static case
 * properties return cached instances, and the Is properties and ToString read the tag. Equality,
 * hashing and ordering all come down to comparing tags, so the cases sort in declaration order:
 * InOut, InOnly, OutOnly, NoMapping.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// IO pairing semantics for mapping pipelines.
/// </summary>
[Serializable]
[DebuggerDisplay("{ToString(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class IoMappingDirection : IEquatable<IoMappingDirection>, IStructuralEquatable, IComparable<IoMappingDirection>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The tag runs from 0 to 3 and selects the case; every member that tests, prints, compares or
    /// hashes an instance reads only this value.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Each case has one cached instance, and the public case properties return these, so for them
    /// reference equality and tag equality agree.
    /// </summary>
    internal static readonly IoMappingDirection _unique_InOut = new IoMappingDirection(0);
    internal static readonly IoMappingDirection _unique_InOnly = new IoMappingDirection(1);
    internal static readonly IoMappingDirection _unique_OutOnly = new IoMappingDirection(2);
    internal static readonly IoMappingDirection _unique_NoMapping = new IoMappingDirection(3);

    internal IoMappingDirection(int tag)
    {
        _tag = tag;
    }

    public static IoMappingDirection InOut
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get { return _unique_InOut; }
    }

    public bool IsInOut => Tag == 0;

    public static IoMappingDirection InOnly
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get { return _unique_InOnly; }
    }

    public bool IsInOnly => Tag == 1;

    public static IoMappingDirection OutOnly
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get { return _unique_OutOnly; }
    }

    public bool IsOutOnly => Tag == 2;

    public static IoMappingDirection NoMapping
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get { return _unique_NoMapping; }
    }

    public bool IsNoMapping => Tag == 3;

    public int Tag => _tag;

    public override string ToString()
    {
        switch (_tag)
        {
            case 0: return "InOut";
            case 1: return "InOnly";
            case 2: return "OutOnly";
            // Any tag other than 0, 1 or 2 prints as NoMapping, not only tag 3.
            default: return "NoMapping";
        }
    }

    public int CompareTo(IoMappingDirection obj)
    {
        if (obj is null)
        {
            return 1;
        }
        // Subtracting the tags gives the sign of the order; InOut (0) against OutOnly (2) gives
        // -2. A null argument sorts below every instance.
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for an object of another type, while a null object
        // reaches the typed overload and yields 1.
        return CompareTo((IoMappingDirection)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // The supplied comparer is never consulted, so ordering is by tag alone.
        return CompareTo((IoMappingDirection)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The hash is the tag itself and the comparer is ignored, so equal tags give equal hashes,
        // which keeps hashing consistent with Equals.
        return _tag;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(IoMappingDirection obj, IEqualityComparer comp)
    {
        return obj is not null && _tag == obj._tag;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is IoMappingDirection other && Equals(other, comp);
    }

    public bool Equals(IoMappingDirection obj)
    {
        return obj is not null && _tag == obj._tag;
    }

    public override bool Equals(object obj)
    {
        return obj is IoMappingDirection other && Equals(other);
    }
}
