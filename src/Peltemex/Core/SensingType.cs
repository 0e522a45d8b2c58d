/*
 * Models a value with three exclusive cases, as an F# discriminated union seen from C#. Normal
 * carries an optional time in milliseconds, while Latch and Virtual each carry a required one. The
 * abstract base holds all equality, hashing, ordering and printing logic, and it branches on the
 * runtime case class. Each nested case class only stores its single read-only field. Tag numbers
 * the cases 0, 1 and 2, and ordering compares tags first and times only within the same case.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicOperators;
using Operators = Microsoft.FSharp.Core.Operators;

namespace Peltemex.Core;

/// <summary>
/// RequireQualifiedAccess makes F# callers write SensingType.Normal rather than a bare Normal. The
/// interfaces let values serve as dictionary keys, sort keys and operands of F# structural equality
/// and comparison.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class SensingType : global::System.IEquatable<SensingType>, global::System.Collections.IStructuralEquatable, global::System.IComparable<SensingType>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// DynamicDependency keeps this type's fields, properties and nested case types from being
    /// trimmed, because F# printing and reflection reach them by reflection. The internal
    /// constructor stops outside assemblies from adding cases.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.SensingType))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SensingType()
    {
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static global::Peltemex.Core.SensingType NewNormal(global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32> _timeMs)
    {
        // The option is stored as given, with no range check on a Some value.
        return new global::Peltemex.Core.SensingType.Normal(_timeMs);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Boolean IsNormal
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            // This is a plain type test, so for the three case classes it agrees with Tag == 0.
            return this is global::Peltemex.Core.SensingType.Normal;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static global::Peltemex.Core.SensingType NewLatch(global::System.Int32 _timeMs)
    {
        // The int is stored unchecked, so zero and negative times are accepted.
        return new global::Peltemex.Core.SensingType.Latch(_timeMs);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Boolean IsLatch
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            // For the three case classes this agrees with Tag == 1.
            return this is global::Peltemex.Core.SensingType.Latch;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static global::Peltemex.Core.SensingType NewVirtual(global::System.Int32 _timeMs)
    {
        // Stored unchecked like Latch; the two cases differ only in their class, which Tag, Equals
        // and GetHashCode all distinguish.
        return new global::Peltemex.Core.SensingType.Virtual(_timeMs);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Boolean IsVirtual
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            // For the three case classes this agrees with Tag == 2.
            return this is global::Peltemex.Core.SensingType.Virtual;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Int32 Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            // Tag is computed by type tests rather than stored. Virtual gives 2 and Latch gives 1,
            // and any other subclass falls through to 0, the Normal number.
            return (this is global::Peltemex.Core.SensingType.Virtual) ? 2 : ((this is global::Peltemex.Core.SensingType.Latch) ? 1 : 0);
        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal object __DebugDisplay()
    {
        // Shown by the DebuggerDisplay attributes on the base and case classes. It uses F#'s
        // structured %A formatter with extra format flags, so debugger text follows the same
        // layout as ToString.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.SensingType, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.SensingType, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        // F#'s %A structured printing renders the case name and its field, with + adding more
        // detail.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.SensingType, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.SensingType, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::Peltemex.Core.SensingType>("%+A")).Invoke(this);
    }

    /// <summary>
    /// The order is by case first (Normal, then Latch, then Virtual) and then by time. A null
    /// argument sorts below any value.
    /// </summary>
    public int CompareTo(global::Peltemex.Core.SensingType obj)
    {
        if (obj != null) {
            var thisTag = this.Tag;
            var objTag = obj.Tag;
            // The casts in each branch below are valid only because equal tags mean both sides are
            // the same case class.
            if (thisTag == objTag) {
                if (this is global::Peltemex.Core.SensingType.Normal) {
                    var tmp1 = (global::Peltemex.Core.SensingType.Normal)this;
                    var tmp2 = (global::Peltemex.Core.SensingType.Normal)obj;
                    // The option needs F#'s generic comparison, which orders None before any Some
                    // and then compares the Some payloads as ints.
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, tmp1._timeMs, tmp2._timeMs);
                } else if (this is global::Peltemex.Core.SensingType.Latch) {
                    var tmp1 = (global::Peltemex.Core.SensingType.Latch)this;
                    var tmp2 = (global::Peltemex.Core.SensingType.Latch)obj;
                    // Latch times are plain ints, so Int32.CompareTo gives a negative, zero or
                    // positive result.
                    return tmp1._timeMs.CompareTo(tmp2._timeMs);
                } else {
                    var tmp1 = (global::Peltemex.Core.SensingType.Virtual)this;
                    var tmp2 = (global::Peltemex.Core.SensingType.Virtual)obj;
                    // Reached only when the tag is 2, since tags 0 and 1 were handled above.
                    return tmp1._timeMs.CompareTo(tmp2._timeMs);
                }
            } else {
                // The tags are 0 to 2, so the difference is between -2 and 2 and cannot overflow.
                // For example, Virtual compared with Normal gives 2 - 0 = 2, which means after.
                return thisTag - objTag;
            }
        } else {
            // Any instance ranks above null.
            return 1;
        }
    }

    public int CompareTo(object obj)
    {
        // A null argument passes through the cast and yields 1. An object of another type makes
        // the cast throw InvalidCastException.
        return CompareTo((global::Peltemex.Core.SensingType)obj);
    }

    /// <summary>
    /// This is the IStructuralComparable form, which F# uses when comparing containers that hold
    /// SensingType values. It applies the same case-then-time order as CompareTo(SensingType).
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        // The cast throws for a non-null object that is not a SensingType.
        var other = (global::Peltemex.Core.SensingType)obj;
        if (other != null) {
            var thisTag = this.Tag;
            var otherTag = other.Tag;
            if (thisTag == otherTag) {
                if (this is global::Peltemex.Core.SensingType.Normal) {
                    var tmp1 = (global::Peltemex.Core.SensingType.Normal)this;
                    var tmp2 = (global::Peltemex.Core.SensingType.Normal)other;
                    // The caller's comparer is passed through, so any custom ordering it applies
                    // reaches the optional time.
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, tmp1._timeMs, tmp2._timeMs);
                } else if (this is global::Peltemex.Core.SensingType.Latch) {
                    var tmp1 = (global::Peltemex.Core.SensingType.Latch)this;
                    var tmp2 = (global::Peltemex.Core.SensingType.Latch)other;
                    // The comparer is not consulted for the int fields of Latch and Virtual.
                    return tmp1._timeMs.CompareTo(tmp2._timeMs);
                } else {
                    var tmp1 = (global::Peltemex.Core.SensingType.Virtual)this;
                    var tmp2 = (global::Peltemex.Core.SensingType.Virtual)other;
                    return tmp1._timeMs.CompareTo(tmp2._timeMs);
                }
            } else {
                // Same tag arithmetic as the typed CompareTo, with results from -2 to 2.
                return thisTag - otherTag;
            }
        } else {
            return 1;
        }
    }

    /// <summary>
    /// Mixes a per-case seed (the tag number) with the hash of the time, so equal times in
    /// different cases usually hash differently. It matches Equals(SensingType, comp), which treats
    /// values of different cases as unequal.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        if (this is global::Peltemex.Core.SensingType.Normal) {
            var tmp1 = (global::Peltemex.Core.SensingType.Normal)this;
            var num1 = 0;
            // num1 starts at 0, so its shift terms add 0. The result is the constant plus the
            // comparer's hash of the option.
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, tmp1._timeMs) + ((num1 << 6) + (num1 >> 2)));
            return num1;
        } else {
            if (this is global::Peltemex.Core.SensingType.Latch) {
                var tmp1 = (global::Peltemex.Core.SensingType.Latch)this;
                var num1 = 1;
                // Worked example with Latch(5): (1<<6)+(1>>2) = 64, then 5 + 64 = 69, so the hash
                // is -1640531527 + 69 = -1640531458.
                num1 = -1640531527 + (tmp1._timeMs + ((num1 << 6) + (num1 >> 2)));
                return num1;
            } else {
                var tmp1 = (global::Peltemex.Core.SensingType.Virtual)this;
                var num1 = 2;
                // Worked example with Virtual(5): (2<<6)+(2>>2) = 128, then 5 + 128 = 133, giving
                // -1640531394, which differs from Latch(5).
                num1 = -1640531527 + (tmp1._timeMs + ((num1 << 6) + (num1 >> 2)));
                return num1;
            }
        }
    }

    public sealed override int GetHashCode()
    {
        // F#'s GenericEqualityComparer hashes the Normal option structurally, so values that
        // Equals(object) treats as equal get equal hash codes. Sealing keeps the case classes from
        // breaking that pairing.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// This is the IStructuralEquatable form. A different case, or a null obj, gives false in every
    /// branch, because the is tests fail on null.
    /// </summary>
    public bool Equals(SensingType obj, global::System.Collections.IEqualityComparer comp)
    {
        if (this is global::Peltemex.Core.SensingType.Normal) {
            if (obj is global::Peltemex.Core.SensingType.Normal) {
                var tmp1 = (global::Peltemex.Core.SensingType.Normal)this;
                var tmp2 = (global::Peltemex.Core.SensingType.Normal)obj;
                // The caller's comparer decides equality of the optional time, including two
                // absent times.
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, tmp1._timeMs, tmp2._timeMs);
            } else {
                return false;
            }
        } else {
            if (this is global::Peltemex.Core.SensingType.Latch) {
                if (obj is global::Peltemex.Core.SensingType.Normal) {
                    return false;
                } else {
                    if (obj is global::Peltemex.Core.SensingType.Latch) {
                        var tmp1 = (global::Peltemex.Core.SensingType.Latch)this;
                        var tmp2 = (global::Peltemex.Core.SensingType.Latch)obj;
                        // Latch times are compared directly as ints, and the comparer is not used.
                        return tmp1._timeMs == tmp2._timeMs;
                    } else {
                        return false;
                    }
                }
            } else {
                if (obj is global::Peltemex.Core.SensingType.Normal) {
                    return false;
                } else {
                    if (obj is global::Peltemex.Core.SensingType.Latch) {
                        return false;
                    } else if (obj is global::Peltemex.Core.SensingType.Virtual) {
                        var tmp1 = (global::Peltemex.Core.SensingType.Virtual)this;
                        var tmp2 = (global::Peltemex.Core.SensingType.Virtual)obj;
                        return tmp1._timeMs == tmp2._timeMs;
                    } else {
                        return false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A null value, or one that is not a SensingType, returns false instead of throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        var tmp2 = obj as global::Peltemex.Core.SensingType;
        if (tmp2 != null) {
            return Equals(tmp2, comp);
        } else {
            return false;
        }
    }

    /// <summary>
    /// This is the IEquatable form and works like the comparer form, but uses F#'s own structural
    /// equality for the Normal option. A null argument gives false.
    /// </summary>
    public bool Equals(global::Peltemex.Core.SensingType? obj)
    {
        if (this is global::Peltemex.Core.SensingType.Normal) {
            if (obj is global::Peltemex.Core.SensingType.Normal) {
                var tmp1 = (global::Peltemex.Core.SensingType.Normal)this;
                var tmp2 = (global::Peltemex.Core.SensingType.Normal)obj;
                // Two Normal values with no time are equal, and two Some values are equal when
                // their ints are equal.
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(tmp1._timeMs, tmp2._timeMs);
            } else {
                return false;
            }
        } else {
            if (this is global::Peltemex.Core.SensingType.Latch) {
                if (obj is global::Peltemex.Core.SensingType.Normal) {
                    return false;
                } else {
                    if (obj is global::Peltemex.Core.SensingType.Latch) {
                        var tmp1 = (global::Peltemex.Core.SensingType.Latch)this;
                        var tmp2 = (global::Peltemex.Core.SensingType.Latch)obj;
                        return tmp1._timeMs == tmp2._timeMs;
                    } else {
                        return false;
                    }
                }
            } else {
                if (obj is global::Peltemex.Core.SensingType.Normal) {
                    return false;
                } else {
                    if (obj is global::Peltemex.Core.SensingType.Latch) {
                        return false;
                    } else if (obj is global::Peltemex.Core.SensingType.Virtual) {
                        var tmp1 = (global::Peltemex.Core.SensingType.Virtual)this;
                        var tmp2 = (global::Peltemex.Core.SensingType.Virtual)obj;
                        // Virtual values are equal exactly when their int times are equal.
                        return tmp1._timeMs == tmp2._timeMs;
                    } else {
                        return false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sealing keeps equality defined once, for all cases, in the base class. Non-SensingType and
    /// null arguments give false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        var tmp2 = obj as global::Peltemex.Core.SensingType;
        if (tmp2 != null) {
            return Equals(tmp2);
        } else {
            return false;
        }
    }

    /// <summary>
    /// Case 0, whose time may be absent. The debugger shows it through NormalDebugTypeProxy.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Peltemex.Core.SensingType.NormalDebugTypeProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Normal : global::Peltemex.Core.SensingType
    {
        /// <summary>
        /// Hidden from the debugger so the proxy's timeMs is shown instead. It is read-only, so
        /// hashes and comparisons stay stable after construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32> _timeMs;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.SensingType))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Normal(global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32> _timeMs) : base()
        {
            this._timeMs = _timeMs;
        }

        /// <summary>
        /// CompilationMapping marks this as field 0 of case 0, which is how F# pattern matching and
        /// reflection find the value.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32> timeMs
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._timeMs;
            }
        }
    }

    /// <summary>
    /// Case 1, whose time is always present. The debugger shows it through LatchDebugTypeProxy.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Peltemex.Core.SensingType.LatchDebugTypeProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Latch : global::Peltemex.Core.SensingType
    {
        /// <summary>
        /// Read-only and hidden from the debugger so the proxy shows the value instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::System.Int32 _timeMs;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.SensingType))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Latch(global::System.Int32 _timeMs) : base()
        {
            this._timeMs = _timeMs;
        }

        /// <summary>
        /// Marked as field 0 of case 1 for F# pattern matching and reflection.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::System.Int32 timeMs
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._timeMs;
            }
        }
    }

    /// <summary>
    /// Case 2, which has the same field shape as Latch but is a distinct case. The debugger shows
    /// it through VirtualDebugTypeProxy.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Peltemex.Core.SensingType.VirtualDebugTypeProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Virtual : global::Peltemex.Core.SensingType
    {
        /// <summary>
        /// Read-only and hidden from the debugger, as in the other cases.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::System.Int32 _timeMs;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.SensingType))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Virtual(global::System.Int32 _timeMs) : base()
        {
            this._timeMs = _timeMs;
        }

        /// <summary>
        /// Marked as field 0 of case 2 for F# pattern matching and reflection.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::System.Int32 timeMs
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._timeMs;
            }
        }
    }

    /// <summary>
    /// The debugger builds this view for a Normal value, named in the DebuggerTypeProxy attribute,
    /// so only timeMs is listed.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class NormalDebugTypeProxy
    {
        /// <summary>
        /// The wrapped value, which is hidden so the debugger does not list it twice.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Peltemex.Core.SensingType.Normal _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.SensingType))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public NormalDebugTypeProxy(global::Peltemex.Core.SensingType.Normal obj) : base()
        {
            this._obj = obj;
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32> timeMs
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Reads the internal field directly, which works because the proxy is nested in
                // the same type.
                return this._obj._timeMs;
            }
        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal class LatchDebugTypeProxy
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Peltemex.Core.SensingType.Latch _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.SensingType))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public LatchDebugTypeProxy(global::Peltemex.Core.SensingType.Latch obj) : base()
        {
            this._obj = obj;
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::System.Int32 timeMs
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Returns the wrapped Latch's int time unchanged.
                return this._obj._timeMs;
            }
        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal class VirtualDebugTypeProxy
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Peltemex.Core.SensingType.Virtual _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.SensingType))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public VirtualDebugTypeProxy(global::Peltemex.Core.SensingType.Virtual obj) : base()
        {
            this._obj = obj;
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::System.Int32 timeMs
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Returns the wrapped Virtual's int time unchanged.
                return this._obj._timeMs;
            }
        }
    }
}
