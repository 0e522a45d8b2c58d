/*
 * Defines two closed sets of named cases: the eight Western Electric rules, and whether a quality
 * characteristic is a variable or an attribute. Each is a sealed class whose only state is an
 * integer tag, and each case is a static singleton built with a fixed tag. Every query, name,
 * comparison, hash and equality test reads that tag alone. So cases sort by tag, and two instances
 * with the same tag count as equal even when they are different objects.
 */
using System;
using System.Collections;

namespace Peltemex.Core;

/// <summary>
/// Western Electric control chart rules for detecting out-of-control conditions
/// </summary>
[Serializable]
public sealed class WesternElectricRule : IEquatable<WesternElectricRule>, IStructuralEquatable, IComparable<WesternElectricRule>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Indexed by tag, so each name's position must match the tag given to the property of that
    /// name; Rule1 has tag 0 and maps to the first entry.
    /// </summary>
    private static readonly string[] CaseNames =
    {
        "Rule1", "Rule2", "Rule3", "Rule4", "Rule5", "Rule6", "Rule7", "Rule8"
    };

    /// <summary>
    /// The case number; the IsRuleN tests, ToString, ordering, hashing and equality all depend only
    /// on this value.
    /// </summary>
    internal readonly int _tag;

    internal WesternElectricRule(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// Tags run 0 to 7 in property order, one below the rule number.
    /// </summary>
    public static WesternElectricRule Rule1 { get; } = new WesternElectricRule(0);

    public static WesternElectricRule Rule2 { get; } = new WesternElectricRule(1);

    public static WesternElectricRule Rule3 { get; } = new WesternElectricRule(2);

    public static WesternElectricRule Rule4 { get; } = new WesternElectricRule(3);

    public static WesternElectricRule Rule5 { get; } = new WesternElectricRule(4);

    public static WesternElectricRule Rule6 { get; } = new WesternElectricRule(5);

    public static WesternElectricRule Rule7 { get; } = new WesternElectricRule(6);

    public static WesternElectricRule Rule8 { get; } = new WesternElectricRule(7);

    public bool IsRule1 => Tag == 0;

    public bool IsRule2 => Tag == 1;

    public bool IsRule3 => Tag == 2;

    public bool IsRule4 => Tag == 3;

    public bool IsRule5 => Tag == 4;

    public bool IsRule6 => Tag == 5;

    public bool IsRule7 => Tag == 6;

    public bool IsRule8 => Tag == 7;

    public int Tag => _tag;

    public override string ToString() => CaseNames[_tag];

    public int CompareTo(WesternElectricRule obj)
    {
        if (obj == null)
        {
            return 1;
        }
        // Returns the tag difference, so Rule5 against Rule2 gives 4 - 1 = 3, and tags 0 to 7 keep
        // the result within -7 to 7. A null argument sorts below any case.
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    public int CompareTo(object obj) => CompareTo((WesternElectricRule)obj);

    /// <summary>
    /// The comparer argument is not consulted; ordering is by tag, as in the typed overload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((WesternElectricRule)obj);

    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => _tag;

    /// <summary>
    /// Compares tags rather than references, so another instance with the same tag counts as equal.
    /// </summary>
    public bool Equals(WesternElectricRule obj) => obj != null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is WesternElectricRule other && Equals(other);

    public override bool Equals(object obj) => obj is WesternElectricRule other && Equals(other);
}

/// <summary>
/// Type of quality characteristic being measured
/// </summary>
[Serializable]
public sealed class QualityCharacteristicType : IEquatable<QualityCharacteristicType>, IStructuralEquatable, IComparable<QualityCharacteristicType>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Variable has tag 0 and Attribute tag 1, matching these positions.
    /// </summary>
    private static readonly string[] CaseNames = { "Variable", "Attribute" };

    internal readonly int _tag;

    internal QualityCharacteristicType(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// Continuous variable measurement
    /// </summary>
    public static QualityCharacteristicType Variable { get; } = new QualityCharacteristicType(0);

    /// <summary>
    /// Attribute-based measurement (count/proportion)
    /// </summary>
    public static QualityCharacteristicType Attribute { get; } = new QualityCharacteristicType(1);

    public bool IsVariable => Tag == 0;

    public bool IsAttribute => Tag == 1;

    public int Tag => _tag;

    public override string ToString() => CaseNames[_tag];

    public int CompareTo(QualityCharacteristicType obj)
    {
        if (obj == null)
        {
            return 1;
        }
        // Variable sorts before Attribute: 0 - 1 gives -1.
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    public int CompareTo(object obj) => CompareTo((QualityCharacteristicType)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((QualityCharacteristicType)obj);

    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => _tag;

    public bool Equals(QualityCharacteristicType obj) => obj != null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is QualityCharacteristicType other && Equals(other);

    public override bool Equals(object obj) => obj is QualityCharacteristicType other && Equals(other);
}
