/*
 * Defines four motion command interpretations as cached singleton instances told apart by an
 * integer tag, in the same union shape marked by CompilationMapping. Callers get a case from its
 * static property and test it with the Is properties or the Tag. Equality, hash codes and ordering
 * compare only the tag, so Position sorts before Velocity, then Torque, then Pulse.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Represents how a driver interprets the motion command setpoints.
/// </summary>
[Serializable]
[DebuggerDisplay("{ToString(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class MotionControlMode : IEquatable<MotionControlMode>, IStructuralEquatable, IComparable<MotionControlMode>, IComparable, IStructuralComparable
{
    /// <summary>
    /// This is the only state an instance holds: 0 is Position, 1 is Velocity, 2 is Torque and 3 is
    /// Pulse.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// These shared instances are what the case properties hand out, so repeated reads of one case
    /// return the same object.
    /// </summary>
    internal static readonly MotionControlMode _unique_Position = new MotionControlMode(0);
    internal static readonly MotionControlMode _unique_Velocity = new MotionControlMode(1);
    internal static readonly MotionControlMode _unique_Torque = new MotionControlMode(2);
    internal static readonly MotionControlMode _unique_Pulse = new MotionControlMode(3);

    internal MotionControlMode(int tag)
    {
        _tag = tag;
    }

    public static MotionControlMode Position
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get { return _unique_Position; }
    }

    public bool IsPosition => Tag == 0;

    public static MotionControlMode Velocity
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get { return _unique_Velocity; }
    }

    public bool IsVelocity => Tag == 1;

    public static MotionControlMode Torque
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get { return _unique_Torque; }
    }

    public bool IsTorque => Tag == 2;

    public static MotionControlMode Pulse
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get { return _unique_Pulse; }
    }

    public bool IsPulse => Tag == 3;

    public int Tag => _tag;

    public override string ToString()
    {
        switch (_tag)
        {
            case 0: return "Position";
            case 1: return "Velocity";
            case 2: return "Torque";
            // Every tag outside 0 to 2 falls through to the Pulse text.
            default: return "Pulse";
        }
    }

    public int CompareTo(MotionControlMode obj)
    {
        if (obj is null)
        {
            return 1;
        }
        // The tag difference orders the cases; Pulse (3) compared with Velocity (1) returns 2. A
        // null argument returns 1, placing null first.
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    public int CompareTo(object obj)
    {
        // The cast throws for a non-MotionControlMode argument; a null argument passes through and
        // compares as 1.
        return CompareTo((MotionControlMode)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // The comparer argument is ignored, and the result is the plain tag ordering.
        return CompareTo((MotionControlMode)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Returning the tag means two instances with the same case always hash alike, matching
        // Equals.
        return _tag;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(MotionControlMode obj, IEqualityComparer comp)
    {
        return obj is not null && _tag == obj._tag;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is MotionControlMode other && Equals(other, comp);
    }

    public bool Equals(MotionControlMode obj)
    {
        return obj is not null && _tag == obj._tag;
    }

    public override bool Equals(object obj)
    {
        return obj is MotionControlMode other && Equals(other);
    }
}
