/*
 * Holds hardware configuration types: two closed, enum-like classes for tag matching and name
 * casing, an abstract hardware component with button, lamp, condition and action subclasses, and a
 * set of base address strings. Each enum-like class keeps one cached instance per case and stores
 * only an integer tag. Equality, ordering, hashing and ToString all read just that tag, so any two
 * instances with the same tag behave as the same case. Component option properties use F# options,
 * where null is the None case.
 */
namespace Peltemex.Core;

using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

/// <summary>
/// 태그 매칭 방식: 주소 또는 이름으로 직접 매칭
/// </summary>
[Serializable]
public sealed class TagMatchMode : IEquatable<TagMatchMode>, IStructuralEquatable, IComparable<TagMatchMode>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag 0 is ByAddress and tag 1 is ByName; every comparison, hash and string below is derived
    /// from this value alone.
    /// </summary>
    private readonly int _tag;

    private static readonly TagMatchMode _uniqueByAddress = new TagMatchMode(0);
    private static readonly TagMatchMode _uniqueByName = new TagMatchMode(1);

    /// <summary>
    /// Internal, so other code in the assembly can build extra instances; any tag other than 0 then
    /// prints as "ByName".
    /// </summary>
    internal TagMatchMode(int tag)
    {
        _tag = tag;
    }

    public static TagMatchMode ByAddress => _uniqueByAddress;
    public bool IsByAddress => Tag == 0;

    public static TagMatchMode ByName => _uniqueByName;
    public bool IsByName => Tag == 1;

    public int Tag => _tag;

    public override string ToString() => _tag switch
    {
        0 => "ByAddress",
        _ => "ByName",
    };

    /// <summary>
    /// Orders by tag difference, so ByAddress.CompareTo(ByName) gives 0 - 1 = -1. A null argument
    /// returns 1, placing null before every instance.
    /// </summary>
    public int CompareTo(TagMatchMode obj)
    {
        if (obj is null)
        {
            return 1;
        }
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    /// <summary>
    /// A null argument casts to null and returns 1; an object of another type throws
    /// InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TagMatchMode)obj);

    /// <summary>
    /// The comparer is ignored, so structural comparison matches plain tag ordering.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((TagMatchMode)obj);

    public int GetHashCode(IEqualityComparer comp) => _tag;

    /// <summary>
    /// Routes through the comparer overload, which ignores the comparer and returns the tag, so
    /// hashes are 0 or 1.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TagMatchMode obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is TagMatchMode other && Equals(other, comp);

    public bool Equals(TagMatchMode obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is TagMatchMode other && Equals(other);
}

[Serializable]
public sealed class NameTransform : IEquatable<NameTransform>, IStructuralEquatable, IComparable<NameTransform>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tags follow declaration order (UpperCase 0 through NoTransform 4), so
    /// CamelCase.CompareTo(UpperCase) returns 2 - 0 = 2.
    /// </summary>
    private readonly int _tag;

    private static readonly NameTransform _uniqueUpperCase = new NameTransform(0);
    private static readonly NameTransform _uniqueLowerCase = new NameTransform(1);
    private static readonly NameTransform _uniqueCamelCase = new NameTransform(2);
    private static readonly NameTransform _uniquePascalCase = new NameTransform(3);
    private static readonly NameTransform _uniqueNoTransform = new NameTransform(4);

    internal NameTransform(int tag)
    {
        _tag = tag;
    }

    public static NameTransform UpperCase => _uniqueUpperCase;
    public bool IsUpperCase => Tag == 0;

    public static NameTransform LowerCase => _uniqueLowerCase;
    public bool IsLowerCase => Tag == 1;

    public static NameTransform CamelCase => _uniqueCamelCase;
    public bool IsCamelCase => Tag == 2;

    public static NameTransform PascalCase => _uniquePascalCase;
    public bool IsPascalCase => Tag == 3;

    public static NameTransform NoTransform => _uniqueNoTransform;
    public bool IsNoTransform => Tag == 4;

    public int Tag => _tag;

    /// <summary>
    /// Any tag outside 0 to 3 prints as "NoTransform".
    /// </summary>
    public override string ToString() => _tag switch
    {
        0 => "UpperCase",
        1 => "LowerCase",
        2 => "CamelCase",
        3 => "PascalCase",
        _ => "NoTransform",
    };

    public int CompareTo(NameTransform obj)
    {
        if (obj is null)
        {
            return 1;
        }
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    public int CompareTo(object obj) => CompareTo((NameTransform)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((NameTransform)obj);

    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(NameTransform obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is NameTransform other && Equals(other, comp);

    public bool Equals(NameTransform obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is NameTransform other && Equals(other);
}

/// <summary>
/// Base settings shared by every hardware element; each subclass adds only type-specific fields.
/// </summary>
[Serializable]
public abstract class HwComponent
{
    public string Name { get; set; } = "";
    /// <summary>
    /// Null here is the F# None case, meaning no tag is assigned; read it through option checks
    /// rather than Value.
    /// </summary>
    public FSharpOption<IOTag> InTag { get; set; } = null;
    public FSharpOption<IOTag> OutTag { get; set; } = null;
    /// <summary>
    /// Each component gets its own empty list, so adding a Guid never affects another instance.
    /// </summary>
    public List<Guid> FlowGuids { get; set; } = new List<Guid>();
    public bool IsEnabled { get; set; } = true;
    public int Priority { get; set; } = 0;
}

/// 버튼(Button): 사용자 입력 트리거 (ButtonZeroSet 등)
[Serializable]
public class HwButton : HwComponent
{
    /// 예: "Basic", "Toggle", "Hold", "Momentary"
    public string ButtonType { get; set; } = "";
    /// <summary>
    /// Defaults to 50 ms.
    /// </summary>
    public int DebounceMs { get; set; } = 50;
}

/// 램프(Lamp): 상태 표시용 출력 (LampErrorReset 등)
[Serializable]
public class HwLamp : HwComponent
{
    /// 예: "Green", "Red", "Yellow", "Blue", "White"
    public string LampColor { get; set; } = "";
    public bool BlinkEnabled { get; set; } = false;
    /// <summary>
    /// Defaults to 1000 ms, while BlinkEnabled starts false.
    /// </summary>
    public int BlinkIntervalMs { get; set; } = 1000;
}

/// 조건(Condition): 상태 판정용 입력 (CylinderEncCheck, PowerOnCheck 등)
[Serializable]
public class HwCondition : HwComponent
{
    /// 예: "Bool", "Analog", "Encoder", "Timeout"
    public string ConditionType { get; set; } = "";
    /// <summary>
    /// Both start as None, meaning no threshold or hysteresis value is set.
    /// </summary>
    public FSharpOption<double> Threshold { get; set; } = null;
    public FSharpOption<double> Hysteresis { get; set; } = null;
}

/// 동작(Action): 출력 명령 (SolValveOnOff, Lift_AMove_Up 등)
[Serializable]
public class HwAction : HwComponent
{
    /// 예: "On/Off", "Pulse", "Timed", "Toggle", "Pwm"
    public string ActionType { get; set; } = "";
    /// <summary>
    /// HoldTime starts as None and RetryCount starts at 0.
    /// </summary>
    public FSharpOption<TimeSpan> HoldTime { get; set; } = null;
    public int RetryCount { get; set; } = 0;
}

[Serializable]
public class FBBaseAddressSet
{
    /// <summary>
    /// A fresh set with every base empty, so presets never share one mutable instance.
    /// </summary>
    public static FBBaseAddressSet Default => new FBBaseAddressSet();

    /// <summary>
    /// All three bases start as empty strings.
    /// </summary>
    public string InputBase { get; set; } = "";
    public string OutputBase { get; set; } = "";
    public string MemoryBase { get; set; } = "";
}
