/*
 * Holds five motion values (target position, target velocity, acceleration, deceleration and an
 * optional jerk) as an immutable F# record with full value semantics. Equality, hashing and
 * ordering all walk the same five fields. Ordering goes field by field from target position down
 * to jerk, while hashing folds them in the reverse order. Each overload that takes a comparer
 * passes it on to the per-field F# generic helpers, and the parameterless overloads supply the F#
 * default comparers instead.
 */
namespace Peltemex.Core;

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// Has no setters: the five backing fields are fixed at construction, so a copy can never drift
/// from its source and the hash stays stable while a value sits in a set or dictionary.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
[Struct]
public readonly struct MotionParameters : IEquatable<MotionParameters>, IComparable<MotionParameters>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly double _targetPosition;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly double _targetVelocity;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly double _acceleration;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly double _deceleration;

    /// <summary>
    /// A null reference here is FSharpOption's None, meaning no jerk was given;
    /// default(MotionParameters) has four zero doubles and None.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<double> _jerk;

    /// <summary>
    /// Stores every argument as given with no range, sign or NaN checks, so negative, zero or
    /// infinite values pass through unchanged.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Peltemex.Core.MotionParameters))]
    public MotionParameters(double targetPosition, double targetVelocity, double acceleration, double deceleration, FSharpOption<double> jerk)
    {
        this._targetPosition = targetPosition;
        this._targetVelocity = targetVelocity;
        this._acceleration = acceleration;
        this._deceleration = deceleration;
        this._jerk = jerk;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public double TargetPosition
    {
        [DebuggerNonUserCode]
        get
        {
            return this._targetPosition;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public double TargetVelocity
    {
        [DebuggerNonUserCode]
        get
        {
            return this._targetVelocity;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public double Acceleration
    {
        [DebuggerNonUserCode]
        get
        {
            return this._acceleration;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public double Deceleration
    {
        [DebuggerNonUserCode]
        get
        {
            return this._deceleration;
        }
    }

    /// <summary>
    /// Returns the stored option as is; callers must test for None (null) before reading Value.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpOption<double> Jerk
    {
        [DebuggerNonUserCode]
        get
        {
            return this._jerk;
        }
    }

    public override string ToString()
    {
        // Formats with the F# "%+A" structured printer, which writes each record field's name and
        // value; the format object is rebuilt on every call.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MotionParameters, string>>(new PrintfFormat<FSharpFunc<MotionParameters, string>, Unit, string, string, MotionParameters>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders lexicographically: target position first, then velocity, acceleration, deceleration
    /// and finally jerk, and each later field is read only when all earlier ones compare equal.
    /// Example: a value with position 1 and velocity 9 against one with position 2 and velocity 0
    /// returns a negative result from the first comparison alone.
    /// </summary>
    public int CompareTo(MotionParameters obj)
    {
        int tempResult0 = LanguagePrimitives.GenericComparer.Compare(this._targetPosition, obj._targetPosition);
        if (tempResult0 < 0)
        {
            return tempResult0;
        }
        else
        {
            if (tempResult0 > 0)
            {
                return tempResult0;
            }
            else
            {
                int tempResult1 = LanguagePrimitives.GenericComparer.Compare(this._targetVelocity, obj._targetVelocity);
                if (tempResult1 < 0)
                {
                    return tempResult1;
                }
                else
                {
                    if (tempResult1 > 0)
                    {
                        return tempResult1;
                    }
                    else
                    {
                        int tempResult2 = LanguagePrimitives.GenericComparer.Compare(this._acceleration, obj._acceleration);
                        if (tempResult2 < 0)
                        {
                            return tempResult2;
                        }
                        else
                        {
                            if (tempResult2 > 0)
                            {
                                return tempResult2;
                            }
                            else
                            {
                                int tempResult3 = LanguagePrimitives.GenericComparer.Compare(this._deceleration, obj._deceleration);
                                if (tempResult3 < 0)
                                {
                                    return tempResult3;
                                }
                                else
                                {
                                    if (tempResult3 > 0)
                                    {
                                        return tempResult3;
                                    }
                                    else
                                    {
                                        // Reached only when all four doubles compared equal; under
                                        // F# generic comparison a None jerk sorts before any Some.
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(LanguagePrimitives.GenericComparer, this._jerk, obj._jerk);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unboxes obj, so a null argument throws NullReferenceException and any other type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MotionParameters)obj);

    /// <summary>
    /// Uses the same field order as the typed CompareTo but routes each field through comp; obj is
    /// unboxed again at every field, so null or a wrong type throws as in the single-argument
    /// overload.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        int tempResult0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._targetPosition, ((MotionParameters)obj)._targetPosition);
        if (tempResult0 < 0)
        {
            return tempResult0;
        }
        else
        {
            if (tempResult0 > 0)
            {
                return tempResult0;
            }
            else
            {
                int tempResult1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._targetVelocity, ((MotionParameters)obj)._targetVelocity);
                if (tempResult1 < 0)
                {
                    return tempResult1;
                }
                else
                {
                    if (tempResult1 > 0)
                    {
                        return tempResult1;
                    }
                    else
                    {
                        int tempResult2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._acceleration, ((MotionParameters)obj)._acceleration);
                        if (tempResult2 < 0)
                        {
                            return tempResult2;
                        }
                        else
                        {
                            if (tempResult2 > 0)
                            {
                                return tempResult2;
                            }
                            else
                            {
                                int tempResult3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._deceleration, ((MotionParameters)obj)._deceleration);
                                if (tempResult3 < 0)
                                {
                                    return tempResult3;
                                }
                                else
                                {
                                    if (tempResult3 > 0)
                                    {
                                        return tempResult3;
                                    }
                                    else
                                    {
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, this._jerk, ((MotionParameters)obj)._jerk);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts from 0 and folds in the jerk hash first and the target position hash last. Each step
    /// adds a fixed constant, the field's hash under comp and two shifted copies of the running
    /// value, so earlier fields still affect the result. Example: with acc at 4 before a step, the
    /// shifts contribute (4 &lt;&lt; 6) + (4 &gt;&gt; 2) = 256 + 1 = 257.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        int acc = 0;
        acc = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, this._jerk) + ((acc) << (6)) + ((acc) >> (2)));
        acc = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._deceleration) + ((acc) << (6)) + ((acc) >> (2)));
        acc = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._acceleration) + ((acc) << (6)) + ((acc) >> (2)));
        acc = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._targetVelocity) + ((acc) << (6)) + ((acc) >> (2)));
        acc = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._targetPosition) + ((acc) << (6)) + ((acc) >> (2)));
        return acc;
    }

    /// <summary>
    /// Supplies the F# generic equality comparer, so hashing goes through the same per-field
    /// helpers as the comparer overload.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Compares the four doubles with plain ==, so a NaN field is never equal here and 0.0 equals
    /// -0.0; only jerk is compared through comp. Returns false at the first field that differs.
    /// </summary>
    public bool Equals(MotionParameters obj, System.Collections.IEqualityComparer comp)
    {
        if (this._targetPosition == obj._targetPosition)
        {
            if (this._targetVelocity == obj._targetVelocity)
            {
                if (this._acceleration == obj._acceleration)
                {
                    if (this._deceleration == obj._deceleration)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this._jerk, obj._jerk);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns false rather than throwing when obj is null or is not a boxed MotionParameters.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        if (obj is MotionParameters)
        {
            MotionParameters objTyped = (MotionParameters)obj;
            return this.Equals(objTyped, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Each field goes through the F# ER equality helper, which treats NaN as equal to NaN. Two
    /// values holding NaN in the same field can therefore be equal here yet unequal under the
    /// comparer overload above.
    /// </summary>
    public bool Equals(MotionParameters obj)
    {
        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this._targetPosition, obj._targetPosition))
        {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this._targetVelocity, obj._targetVelocity))
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this._acceleration, obj._acceleration))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this._deceleration, obj._deceleration))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(this._jerk, obj._jerk);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Like the comparer overload: a null or foreign object gives false, and a boxed
    /// MotionParameters goes to the typed Equals.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is MotionParameters)
        {
            return this.Equals((MotionParameters)obj);
        }
        else
        {
            return false;
        }
    }
}
