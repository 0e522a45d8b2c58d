/*
 * Defines a two-case bound kind, Open or Closed, and a generic range segment whose lower and upper
 * ends are each an optional pair of a boundary value and its bound kind. Both types follow F#
 * union and record conventions. The bound kind is a tagged class with two shared instances. The
 * segment keeps its two ends in fields set by its constructor. Equality, ordering and hashing are
 * structural and built on F# LanguagePrimitives helpers: a segment compares by its lower end first
 * and its upper end second, and bound kinds compare by tag. Text output for both types goes
 * through F# structured printf formatting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// The bound kind is held as a tag integer, 0 for Open and 1 for Closed. Instances come from the
/// two static singletons. Every comparison, equality test and hash reads only the tag, so any two
/// values with the same tag behave identically.
/// </summary>
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class BoundType : IEquatable<BoundType>, System.Collections.IStructuralEquatable, IComparable<BoundType>, IComparable, System.Collections.IStructuralComparable {

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// DynamicDependency keeps this type's fields, properties and nested types from being trimmed,
    /// so reflection-based code such as F# structured printing can still reach them.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.BoundType))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal BoundType(int _tag) { this._tag = _tag; }
      
    /// <summary>Union case for <c>BoundType</c> which represents <c>Open</c></summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static BoundType Open { [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)][System.Diagnostics.DebuggerNonUserCode] get { return global::Peltemex.Core.BoundType._unique_Open; } }
    /// <summary>Gets a value indicating whether this union value has the <c>Open</c> case</summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsOpen {
      [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 0; }
    }

    /// <summary>Union case for <c>BoundType</c> which represents <c>Closed</c></summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static BoundType Closed { [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)][System.Diagnostics.DebuggerNonUserCode] get { return global::Peltemex.Core.BoundType._unique_Closed; } }
    /// <summary>Gets a value indicating whether this union value has the <c>Closed</c> case</summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsClosed {
      [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 1; }
    }

    /// <summary>Returns the tag for this union value</summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int Tag {
      // For the two cases shown here, the tag is 0 (Open) or 1 (Closed).
      [System.Diagnostics.DebuggerNonUserCode] get { return this._tag; }
    }
    /// <summary>
    /// These are the shared instances returned by Open and Closed, created once when the type is
    /// initialized.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly BoundType _unique_Open = new global::Peltemex.Core.BoundType(0);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly BoundType _unique_Closed = new global::Peltemex.Core.BoundType(1);
    /// <summary>
    /// The debugger text applies the %+0.8A structured format to this value through the F# printing
    /// function.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.BoundType, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.BoundType, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this); }

    /// <summary>Prints using <c>sprintf &quot;%+A&quot;</c></summary>
    public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.BoundType, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.BoundType, string>, Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.BoundType>("%+A")).Invoke(this); }
    /// <summary>Structural comparison using primitives specialized to the type</summary>
    public int CompareTo(global::Peltemex.Core.BoundType obj) { if (this != null) { if (obj != null) { 
              int thisTag = this._tag;
              int thatTag = obj._tag;
              // The tags are subtracted. Comparing Open with Closed gives 0 - 1 = -1, so Open
              // sorts before Closed, and equal tags give 0.
              if (thisTag == thatTag)
                  return 0;
              else
                  return thisTag - thatTag;
          } else { return 1; } } else { if (obj != null) { return -1; } else { return 0; } } }
    /// <summary>Structural comparison using primitives specialized to the type</summary>
    public int CompareTo(object obj) { return this.CompareTo((global::Peltemex.Core.BoundType)obj); }
    /// <summary>Structural comparison using primitives specialized to the type</summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) { global::Peltemex.Core.BoundType that = (global::Peltemex.Core.BoundType)obj; if (this != null) { if (that != null) { 
              // The supplied comparer is not consulted; ordering is by tag exactly as in the typed
              // overload. An argument of another type makes the cast on entry throw
              // InvalidCastException.
              int thisTag = this._tag;
              int thatTag = that._tag;
              if (thisTag == thatTag)
                  return 0;
              else
                  return thisTag - thatTag;
          } else { return 1; } } else { if (that != null) { return -1; } else { return 0; } } }
    /// <summary>Get a structural hash code using primitives specialized to the type</summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) { if (this != null) { return this._tag; } else { return 0; } }
    /// <summary>Get a structural hash code using primitives specialized to the type</summary>
    public sealed override int GetHashCode() { return global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer.GetHashCode(this); }
    /// <summary>Structural equality using primitives specialized to the type</summary>
    public bool Equals(global::Peltemex.Core.BoundType obj, System.Collections.IEqualityComparer comp) { 
          // This overload ignores comp and compares tags only, as does the comparer-free overload
          // below. A null argument is unequal to any instance.
          if (this != null) {
              if(obj != null) {
                  int thisTag = this._tag;
                  int thatTag = obj._tag;
                  return (thisTag == thatTag);
              }
              else {return false;}
          } else {return obj == null; }
      }
    /// <summary>Structural equality using primitives specialized to the type</summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) { global::Peltemex.Core.BoundType self = this; global::Peltemex.Core.BoundType that = obj as global::Peltemex.Core.BoundType; if (that != null) { return self.Equals(that, comp); } else { return false; } }
    /// <summary>Structural equality using primitives specialized to the type</summary>
    public bool Equals(global::Peltemex.Core.BoundType obj) { 
          if (this != null) {
              if(obj != null) {
                  int thisTag = this._tag;
                  int thatTag = obj._tag;
                  return (thisTag == thatTag);
              }
              else {return false;}
          } else {return obj == null; }
      }
    /// <summary>Structural equality using primitives specialized to the type</summary>
    public sealed override bool Equals(object obj) { return object.ReferenceEquals(this, obj) || this.Equals(obj as BoundType); }

}

/// <summary>
/// A record of two optional ends. Each end, when present, is a tuple of a boundary value and
/// whether that boundary is Open or Closed. None for an end means that side carries no boundary
/// value.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class RangeSegment<T> : IEquatable<RangeSegment<T>>, System.Collections.IStructuralEquatable, IComparable<RangeSegment<T>>, IComparable, System.Collections.IStructuralComparable {
    /// <summary>
    /// These are the backing fields for Lower and Upper. The constructor assigns them, and the
    /// comparison, equality and hash members read them directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpOption<Tuple<T, BoundType>> _lower;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpOption<Tuple<T, BoundType>> _upper;

    /// <summary>
    /// CompilationMapping marks Lower as record field 0 and Upper as field 1, the order that F#
    /// reflection and printing follow.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Core.FSharpOption<Tuple<T, BoundType>> Lower
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this._lower;
      }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public Microsoft.FSharp.Core.FSharpOption<Tuple<T, BoundType>> Upper
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return _upper;
      }
    }

    /// <summary>
    /// Stores both ends exactly as passed, and None is accepted for either end.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RangeSegment<>))]
    public RangeSegment(Microsoft.FSharp.Core.FSharpOption<Tuple<T, BoundType>> lower, Microsoft.FSharp.Core.FSharpOption<Tuple<T, BoundType>> upper)
    {
        this._lower = lower;
        this._upper = upper;
    }

    public override string ToString()
    {
        // Renders the segment with F# %+A structured formatting, which shows both optional ends.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RangeSegment<T>, string>>(new PrintfFormat<FSharpFunc<RangeSegment<T>, string>, Unit, string, string, RangeSegment<T>>("%+A")).Invoke(this);
    }

    public int CompareTo(RangeSegment<T> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {

          // Ends are compared lexicographically: lower first, with upper consulted only when the
          // lower ends tie. F# generic comparison orders None before any Some and compares Some
          // tuples by value, then by bound kind. For example, lower Some(1, Closed) against
          // Some(1, Open) ties on 1. Closed's tag 1 minus Open's 0 then gives a positive result,
          // so the first segment sorts after the second.
          var num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._lower, obj._lower);

          if (num < 0)
          {
            return num;
          }
          else if (num > 0)
          {
            return num;
          }
          else
          {
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._upper, obj._upper);
          }

        }

        // A non-null segment sorts after a null argument.
        return 1;
      }
      else
      {
        if (obj != null)
        {
          return -1;
        }

        return 0;
      }
    }

    public int CompareTo(object obj) => CompareTo((RangeSegment<T>)obj);

    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      // This uses the same lexicographic order as the typed overload, but passes the caller's
      // comparer down to the tuple and value comparisons. The cast throws InvalidCastException for
      // an argument of another type, while null passes through and sorts first.
      var obj_ = (RangeSegment<T>)obj;
      if (this != null)
      {
        if (obj_ != null)
        {

          var num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this._lower, obj_._lower);

          if (num < 0)
          {
            return num;
          }
          else if (num > 0)
          {
            return num;
          }
          else
          {
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this._upper, obj_._upper);
          }

        }

        return 1;
      }
      else
      {
        if (obj_ != null)
        {
          return -1;
        }

        return 0;
      }
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        var num = 0;
        // The upper end is hashed first and the lower end second. Starting from 0, the first step
        // yields -1640531527 plus the upper end's hash, because 0 shifted either way is still 0.
        // The second step adds the lower end's hash and the shifted previous value to the same
        // constant, so swapping the two ends usually changes the result.
        num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._upper) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._lower) + ((num << 6) + (num >> 2)));
        return num;
      }
      else
      {
        return 0;
      }
    }

    public sealed override int GetHashCode()
    {
        // This routes through the F# generic equality comparer, which hashes this value through
        // the comparer overload above, so both hashing paths agree.
        return Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer.GetHashCode(this);
    }

    public bool Equals(RangeSegment<T> obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {

          // The lower ends are tested first and the upper ends only if those match, each through
          // the supplied comparer.
          if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(
            comp, this._lower, obj._lower))
          {
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.
              GenericEqualityWithComparerIntrinsic(comp, this._upper, obj._upper);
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
        return obj == null;
      }
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      var this_ = this;

      // An argument that is null, or is not a RangeSegment of the same T, gives false.
      var that = obj as RangeSegment<T>;

      if (that != null)
      {
        return this_.Equals(that, comp);
      }

      return false;
    }

    public bool Equals(RangeSegment<T> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {

          // Without a supplied comparer, each end is compared with the F# library's ER generic
          // equality, again lower first. A mismatch there returns false without looking at the
          // upper ends.
          if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this._lower, obj._lower))
          {
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this._upper, obj._upper);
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
        return obj == null;
      }
    }

    public sealed override bool Equals(object obj)
    {
        // Reference identity short-circuits the check. Otherwise, a non-segment becomes null
        // through the as cast and compares unequal.
        return object.ReferenceEquals(this, obj) || this.Equals(obj as RangeSegment<T>);
    }
}
