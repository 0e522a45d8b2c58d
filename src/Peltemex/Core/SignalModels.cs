/*
 * Three small immutable value types describe how a signal behaves. SignalMode and PlcVendor each
 * hold an integer tag and expose one shared static instance per case. TimePolicy wraps a
 * millisecond count. Equality, hashing and ordering compare only the tag or the millisecond value,
 * and the comparer-taking overloads ignore the comparer and call the plain methods. The
 * constructors are internal, so outside code gets values only through the static properties or
 * NewAppend.
 */
using System;
using System.Collections;

namespace Peltemex.Core;

/// <summary>
/// 신호 모드: Level, OneShot, Latched
/// </summary>
[Serializable]
public sealed class SignalMode : IEquatable<SignalMode>, IStructuralEquatable, IComparable<SignalMode>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ToString indexes this array by tag, so a tag outside 0 to 2 throws IndexOutOfRangeException
    /// there.
    /// </summary>
    private static readonly string[] caseNames = { "Level", "OneShot", "Latched" };

    /// <summary>
    /// Each case has one shared instance, but Equals compares tags, so any other instance with the
    /// same tag is still equal to it.
    /// </summary>
    private static readonly SignalMode levelCase = new SignalMode(0);
    private static readonly SignalMode oneShotCase = new SignalMode(1);
    private static readonly SignalMode latchedCase = new SignalMode(2);

    private readonly int tag;

    internal SignalMode(int tag)
    {
        this.tag = tag;
    }

    public static SignalMode Level => levelCase;

    public bool IsLevel => Tag == 0;

    public static SignalMode OneShot => oneShotCase;

    public bool IsOneShot => Tag == 1;

    public static SignalMode Latched => latchedCase;

    public bool IsLatched => Tag == 2;

    public int Tag => tag;

    public override string ToString()
    {
        return caseNames[tag];
    }

    /// <summary>
    /// A null argument returns 1, so null sorts before every case.
    /// </summary>
    public int CompareTo(SignalMode obj)
    {
        if (obj == null)
        {
            return 1;
        }
        // The tags order the cases as Level, OneShot, Latched; for example, Latched compared to
        // Level gives 2 - 0 = 2.
        return tag - obj.tag;
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for any non-SignalMode object, while null gets
        // through the cast and gives 1.
        return CompareTo((SignalMode)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((SignalMode)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The hash is the tag itself (0, 1 or 2), which matches equality by tag.
        return tag;
    }

    public override int GetHashCode()
    {
        return tag;
    }

    public bool Equals(SignalMode obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // A null or any other type fails the as-cast and gives false instead of throwing.
        SignalMode other = obj as SignalMode;
        if (other != null)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(SignalMode obj)
    {
        if (obj == null)
        {
            return false;
        }
        return tag == obj.tag;
    }

    public override bool Equals(object obj)
    {
        SignalMode other = obj as SignalMode;
        if (other != null)
        {
            return Equals(other);
        }
        return false;
    }
}

/// <summary>
/// 시간 정책: 펄스 신호의 지속 시간 제어
/// Append(ms): milliseconds 단위의 펄스 길이
/// </summary>
[Serializable]
public sealed class TimePolicy : IEquatable<TimePolicy>, IStructuralEquatable, IComparable<TimePolicy>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The value is stored as given, with no range check, so zero or negative lengths are kept
    /// unchanged.
    /// </summary>
    private readonly int milliseconds;

    public static TimePolicy NewAppend(int ms)
    {
        return new TimePolicy(ms);
    }

    internal TimePolicy(int ms)
    {
        milliseconds = ms;
    }

    /// <summary>
    /// ms and Ms return the same stored value.
    /// </summary>
    public int ms => milliseconds;

    public int Ms => milliseconds;

    /// <summary>
    /// There is only one case, so Tag is always 0.
    /// </summary>
    public int Tag => 0;

    public override string ToString()
    {
        // For example, NewAppend(500) prints "Append 500".
        return "Append " + milliseconds;
    }

    public int CompareTo(TimePolicy obj)
    {
        if (obj == null)
        {
            return 1;
        }
        // int.CompareTo returns only the sign of the difference, so extreme millisecond values
        // cannot overflow here.
        return milliseconds.CompareTo(obj.milliseconds);
    }

    public int CompareTo(object obj)
    {
        // A non-TimePolicy argument throws InvalidCastException, and null returns 1.
        return CompareTo((TimePolicy)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((TimePolicy)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The addition wraps in unchecked context; for example, 0 ms hashes to -1640531527 and 1
        // ms to -1640531526.
        return unchecked(-1640531527 + milliseconds);
    }

    public override int GetHashCode()
    {
        // The null comparer is ignored, so both hash overloads always agree.
        return GetHashCode(null);
    }

    public bool Equals(TimePolicy obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // A null or a non-TimePolicy object gives false.
        TimePolicy other = obj as TimePolicy;
        if (other != null)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(TimePolicy obj)
    {
        if (obj == null)
        {
            return false;
        }
        return milliseconds == obj.milliseconds;
    }

    public override bool Equals(object obj)
    {
        TimePolicy other = obj as TimePolicy;
        if (other != null)
        {
            return Equals(other);
        }
        return false;
    }
}

/// <summary>
/// PLC 벤더 타입 (입력 소스 분류용)
/// </summary>
[Serializable]
public sealed class PlcVendor : IEquatable<PlcVendor>, IStructuralEquatable, IComparable<PlcVendor>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The five names are indexed by tag 0 to 4, in the same order as the static cases below.
    /// </summary>
    private static readonly string[] caseNames = { "Mitsubishi", "Siemens", "RockwellAB", "Omron", "Generic" };

    private static readonly PlcVendor mitsubishiCase = new PlcVendor(0);
    private static readonly PlcVendor siemensCase = new PlcVendor(1);
    private static readonly PlcVendor rockwellABCase = new PlcVendor(2);
    private static readonly PlcVendor omronCase = new PlcVendor(3);
    /// <summary>
    /// Generic is tag 4, so it sorts after every named vendor.
    /// </summary>
    private static readonly PlcVendor genericCase = new PlcVendor(4);

    private readonly int tag;

    internal PlcVendor(int tag)
    {
        this.tag = tag;
    }

    public static PlcVendor Mitsubishi => mitsubishiCase;

    public bool IsMitsubishi => Tag == 0;

    public static PlcVendor Siemens => siemensCase;

    public bool IsSiemens => Tag == 1;

    public static PlcVendor RockwellAB => rockwellABCase;

    public bool IsRockwellAB => Tag == 2;

    public static PlcVendor Omron => omronCase;

    public bool IsOmron => Tag == 3;

    public static PlcVendor Generic => genericCase;

    public bool IsGeneric => Tag == 4;

    public int Tag => tag;

    public override string ToString()
    {
        return caseNames[tag];
    }

    public int CompareTo(PlcVendor obj)
    {
        if (obj == null)
        {
            return 1;
        }
        // For example, comparing Generic to Mitsubishi gives 4 - 0 = 4, and a null argument gives
        // 1.
        return tag - obj.tag;
    }

    public int CompareTo(object obj)
    {
        // The cast throws for any object that is not a PlcVendor.
        return CompareTo((PlcVendor)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((PlcVendor)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The hash is the tag (0 to 4), consistent with equality by tag.
        return tag;
    }

    public override int GetHashCode()
    {
        return tag;
    }

    public bool Equals(PlcVendor obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // A null or foreign object fails the as-cast and gives false.
        PlcVendor other = obj as PlcVendor;
        if (other != null)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(PlcVendor obj)
    {
        if (obj == null)
        {
            return false;
        }
        return tag == obj.tag;
    }

    public override bool Equals(object obj)
    {
        PlcVendor other = obj as PlcVendor;
        if (other != null)
        {
            return Equals(other);
        }
        return false;
    }
}
