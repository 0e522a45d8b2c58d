/*
 * Defines two closed four-case enumerations, a maintenance kind and a failure severity, each as a
 * sealed class whose cases are told apart only by an integer tag from 0 to 3. Each case has one
 * cached instance, reached through a static property and tested with a matching Is property.
 * Equality, hashing and ordering all reduce to the tag, so cases sort in declaration order. The
 * optional comparer arguments of the structural interfaces are ignored.
 */
namespace Peltemex.Core;

using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class MaintenanceType : IEquatable<MaintenanceType>, IStructuralEquatable, IComparable<MaintenanceType>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ToString reads this array by tag, so its order must match the tags given below, and any tag
    /// outside 0 to 3 would make ToString throw.
    /// </summary>
    private static readonly string[] Names = { "Preventive", "Predictive", "Corrective", "ConditionBased" };

    internal readonly int _tag;

    /// <summary>
    /// The public static properties return these cached instances, so each case is a single shared
    /// object, though Equals still compares tags rather than references.
    /// </summary>
    internal static readonly MaintenanceType _unique_Preventive = new MaintenanceType(0);
    internal static readonly MaintenanceType _unique_Predictive = new MaintenanceType(1);
    internal static readonly MaintenanceType _unique_Corrective = new MaintenanceType(2);
    internal static readonly MaintenanceType _unique_ConditionBased = new MaintenanceType(3);

    internal MaintenanceType(int _tag)
    {
        this._tag = _tag;
    }

    public static MaintenanceType Preventive => _unique_Preventive;
    public bool IsPreventive => Tag == 0;

    public static MaintenanceType Predictive => _unique_Predictive;
    public bool IsPredictive => Tag == 1;

    public static MaintenanceType Corrective => _unique_Corrective;
    public bool IsCorrective => Tag == 2;

    public static MaintenanceType ConditionBased => _unique_ConditionBased;
    public bool IsConditionBased => Tag == 3;

    public int Tag => _tag;

    internal object __DebugDisplay() => ToString();

    public override string ToString() => Names[_tag];

    public int CompareTo(MaintenanceType obj)
    {
        if (obj == null)
            return 1;
        // The tag difference gives both sign and size, for example Corrective (2) against
        // Preventive (0) yields 2, the reverse yields -2.
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    /// <summary>
    /// A null argument casts to null and returns 1, while an object of another type throws on the
    /// cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MaintenanceType)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((MaintenanceType)obj);

    /// <summary>
    /// The tag itself serves as the hash, so the four cases hash to 0, 1, 2 and 3 whatever comparer
    /// is passed.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is not consulted; two values are equal exactly when their tags match.
    /// </summary>
    public bool Equals(MaintenanceType obj, IEqualityComparer comp) => obj != null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is MaintenanceType other && Equals(other, comp);

    public bool Equals(MaintenanceType obj) => obj != null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is MaintenanceType other && Equals(other);
}

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class FailureSeverity : IEquatable<FailureSeverity>, IStructuralEquatable, IComparable<FailureSeverity>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Names follow tag order from least to most severe, which is also the order CompareTo yields.
    /// </summary>
    private static readonly string[] Names = { "Minor", "Moderate", "Major", "Catastrophic" };

    internal readonly int _tag;

    /// <summary>
    /// Severity order follows these tags, so Minor sorts before Catastrophic.
    /// </summary>
    internal static readonly FailureSeverity _unique_Minor = new FailureSeverity(0);
    internal static readonly FailureSeverity _unique_Moderate = new FailureSeverity(1);
    internal static readonly FailureSeverity _unique_Major = new FailureSeverity(2);
    internal static readonly FailureSeverity _unique_Catastrophic = new FailureSeverity(3);

    internal FailureSeverity(int _tag)
    {
        this._tag = _tag;
    }

    public static FailureSeverity Minor => _unique_Minor;
    public bool IsMinor => Tag == 0;

    public static FailureSeverity Moderate => _unique_Moderate;
    public bool IsModerate => Tag == 1;

    public static FailureSeverity Major => _unique_Major;
    public bool IsMajor => Tag == 2;

    public static FailureSeverity Catastrophic => _unique_Catastrophic;
    public bool IsCatastrophic => Tag == 3;

    public int Tag => _tag;

    internal object __DebugDisplay() => ToString();

    public override string ToString() => Names[_tag];

    public int CompareTo(FailureSeverity obj)
    {
        if (obj == null)
            return 1;
        // For example, Major (2) compared with Minor (0) gives 2, marking Major as the more
        // severe.
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    public int CompareTo(object obj) => CompareTo((FailureSeverity)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((FailureSeverity)obj);

    public int GetHashCode(IEqualityComparer comp) => _tag;

    /// <summary>
    /// Delegates to the comparer overload, which ignores its argument and returns the tag.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(FailureSeverity obj, IEqualityComparer comp) => obj != null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is FailureSeverity other && Equals(other, comp);

    public bool Equals(FailureSeverity obj) => obj != null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is FailureSeverity other && Equals(other);
}
