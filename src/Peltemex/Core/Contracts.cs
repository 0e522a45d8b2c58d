/*
 * Defines two closed sets of values, HMI layout kinds and UI component kinds, as sealed classes
 * whose cases are shared singleton instances identified by an integer tag. The tag drives every
 * member: the Is* checks, the display name lookup, ordering, equality and hashing. Both classes
 * follow the same pattern, so a change to one usually belongs in the other.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

// ============================================================================
// CONTRATOS HMI
// ============================================================================
[Serializable]
public sealed class HMILayoutType : IEquatable<HMILayoutType>, IStructuralEquatable, IComparable<HMILayoutType>, IComparable, IStructuralComparable {
    /// <summary>
    /// Entry i is the display name for tag i, so this order must match the tags 0 to 4 given to the
    /// instances below.
    /// </summary>
    static readonly string[] names = { "HMILayoutGrid", "HMILayoutFlow", "HMILayoutTree", "HMILayoutDashboard", "HMILayoutCustom" };

    /// <summary>
    /// One shared instance per case, handed out by the static properties, so callers never
    /// construct values themselves.
    /// </summary>
    static readonly HMILayoutType grid = new HMILayoutType(0);
    static readonly HMILayoutType flow = new HMILayoutType(1);
    static readonly HMILayoutType tree = new HMILayoutType(2);
    static readonly HMILayoutType dashboard = new HMILayoutType(3);
    static readonly HMILayoutType custom = new HMILayoutType(4);

    /// <summary>
    /// The case number, 0 to 4, and the only state an instance carries.
    /// </summary>
    internal readonly int tag;

    /// <summary>
    /// A tag outside 0 to 4 would make ToString throw IndexOutOfRangeException, because names has
    /// five entries.
    /// </summary>
    internal HMILayoutType(int tag) {
        this.tag = tag;
    }

    public static HMILayoutType HMILayoutGrid => grid;
    public bool IsHMILayoutGrid => Tag == 0;
    public static HMILayoutType HMILayoutFlow => flow;
    public bool IsHMILayoutFlow => Tag == 1;
    public static HMILayoutType HMILayoutTree => tree;
    public bool IsHMILayoutTree => Tag == 2;
    public static HMILayoutType HMILayoutDashboard => dashboard;
    public bool IsHMILayoutDashboard => Tag == 3;
    public static HMILayoutType HMILayoutCustom => custom;
    public bool IsHMILayoutCustom => Tag == 4;

    public int Tag => tag;

    public override string ToString() => names[tag];

    public int CompareTo(HMILayoutType obj) {
        if (obj is null)
            return 1;
        // Tags are small, so the subtraction cannot overflow. For example, Flow (1) against
        // Dashboard (3) gives -2, so Flow sorts first. A null argument ranks below every instance.
        return tag - obj.tag;
    }

    /// <summary>
    /// An argument of another type throws InvalidCastException. A null argument casts without error
    /// and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((HMILayoutType)obj);

    public int CompareTo(object obj, IComparer comp) {
        var other = (HMILayoutType)obj;
        if (other is null)
            return 1;
        return tag - other.tag;
    }

    /// <summary>
    /// The hash is the tag alone and the comparer is ignored, so equal tags always hash equal,
    /// matching Equals.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(HMILayoutType obj, IEqualityComparer comp) => obj is not null && tag == obj.tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is HMILayoutType other && Equals(other, comp);

    /// <summary>
    /// Compares tags, not references, so two separate instances with the same tag, such as one
    /// built by deserialization, are equal.
    /// </summary>
    public bool Equals(HMILayoutType obj) => obj is not null && tag == obj.tag;

    public override bool Equals(object obj) => obj is HMILayoutType other && Equals(other);
}

[Serializable]
public sealed class UIComponentType : IEquatable<UIComponentType>, IStructuralEquatable, IComparable<UIComponentType>, IComparable, IStructuralComparable {
    /// <summary>
    /// Entry i names tag i, from 0 for Button to 7 for Chart.
    /// </summary>
    static readonly string[] names = { "Button", "Lamp", "Gauge", "Switch", "Slider", "TextInput", "Dropdown", "Chart" };

    static readonly UIComponentType button = new UIComponentType(0);
    static readonly UIComponentType lamp = new UIComponentType(1);
    static readonly UIComponentType gauge = new UIComponentType(2);
    /// <summary>
    /// switch is a C# keyword, so the field takes another name while the public property is still
    /// Switch.
    /// </summary>
    static readonly UIComponentType switchControl = new UIComponentType(3);
    static readonly UIComponentType slider = new UIComponentType(4);
    static readonly UIComponentType textInput = new UIComponentType(5);
    static readonly UIComponentType dropdown = new UIComponentType(6);
    static readonly UIComponentType chart = new UIComponentType(7);

    internal readonly int tag;

    internal UIComponentType(int tag) {
        this.tag = tag;
    }

    public static UIComponentType Button => button;
    public bool IsButton => Tag == 0;
    public static UIComponentType Lamp => lamp;
    public bool IsLamp => Tag == 1;
    public static UIComponentType Gauge => gauge;
    public bool IsGauge => Tag == 2;
    public static UIComponentType Switch => switchControl;
    public bool IsSwitch => Tag == 3;
    public static UIComponentType Slider => slider;
    public bool IsSlider => Tag == 4;
    public static UIComponentType TextInput => textInput;
    public bool IsTextInput => Tag == 5;
    public static UIComponentType Dropdown => dropdown;
    public bool IsDropdown => Tag == 6;
    public static UIComponentType Chart => chart;
    public bool IsChart => Tag == 7;

    public int Tag => tag;

    public override string ToString() => names[tag];

    public int CompareTo(UIComponentType obj) {
        if (obj is null)
            return 1;
        // For example, Button (0) against Chart (7) gives -7, so Button sorts first.
        return tag - obj.tag;
    }

    public int CompareTo(object obj) => CompareTo((UIComponentType)obj);

    public int CompareTo(object obj, IComparer comp) {
        var other = (UIComponentType)obj;
        if (other is null)
            return 1;
        return tag - other.tag;
    }

    /// <summary>
    /// Returns the tag, so the hash agrees with the tag-based Equals whatever comparer is passed.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(UIComponentType obj, IEqualityComparer comp) => obj is not null && tag == obj.tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is UIComponentType other && Equals(other, comp);

    public bool Equals(UIComponentType obj) => obj is not null && tag == obj.tag;

    public override bool Equals(object obj) => obj is UIComponentType other && Equals(other);
}
