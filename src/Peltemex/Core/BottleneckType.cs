/*
 * Models three bottleneck kinds (critical path, long duration and frequent execution) as an F#
 * union, with one shared instance per case. Each instance carries only an integer tag, from 0 to
 * 2. Equality, ordering and hashing all use that tag alone, and text output goes through F# "%A"
 * formatting.
 */
#pragma warning disable 1591

namespace Peltemex.Core
{

  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Microsoft.FSharp.Core;

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public sealed class BottleneckType : IEquatable<BottleneckType>, IComparable<BottleneckType>, IComparable, IStructuralEquatable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BottleneckType _unique_CriticalPath = new BottleneckType(0);

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(BottleneckType))]
    [DebuggerNonUserCode]
    internal BottleneckType(int _tag)
    {
      this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static BottleneckType CriticalPath
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        get => _unique_CriticalPath;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCriticalPath
    {
        [DebuggerNonUserCode]
        get => this.Tag == 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BottleneckType _unique_LongDuration = new BottleneckType(1);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static BottleneckType LongDuration
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        get => _unique_LongDuration;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLongDuration
    {
        [DebuggerNonUserCode]
        get => this.Tag == 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BottleneckType _unique_FrequentExecution = new BottleneckType(2);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static BottleneckType FrequentExecution
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        get => _unique_FrequentExecution;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFrequentExecution
    {
        [DebuggerNonUserCode]
        get => this.Tag == 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
        [DebuggerNonUserCode]
        get => this._tag;
    }

    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay()
    {
      // Formats with "%+0.8A" for the debugger view, so the value shows as its case name instead
      // of the type name.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BottleneckType, string>>(new PrintfFormat<FSharpFunc<BottleneckType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      // "%+A" prints the case name, for example "LongDuration", rather than the default type name.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BottleneckType, string>>(new PrintfFormat<FSharpFunc<BottleneckType, string>, Unit, string, string, BottleneckType>("%+A")).Invoke(this);
    }

    public int CompareTo(BottleneckType obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag = this._tag;
          int tag2 = obj._tag;
          // Orders by tag, so CriticalPath (0) compared with FrequentExecution (2) gives -1. A
          // null argument gives 1 in the outer branch, which sorts null before any case.
          return tag == tag2 ? 0 : (tag < tag2 ? -1 : 1);
        }
        else
          return 1;
      }
      else
        return obj != null ? -1 : 0;
    }

    public int CompareTo(object obj)
    {
      // An argument that is not a BottleneckType makes this cast throw InvalidCastException; a
      // null argument passes through and returns 1.
      return this.CompareTo((BottleneckType) obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
      BottleneckType bottleneckType = (BottleneckType) obj;
      if (this != null)
      {
        // The comparer passed in is not used; ordering is by tag alone, the same as in
        // CompareTo(BottleneckType).
        if ((BottleneckType) obj != null)
        {
          int tag = this._tag;
          int tag2 = bottleneckType._tag;
          return tag == tag2 ? 0 : (tag < tag2 ? -1 : 1);
        }
        else
          return 1;
      }
      else
        return (BottleneckType) obj != null ? -1 : 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      // The hash is the tag itself, so the three cases hash to 0, 1 and 2, and the comparer is
      // ignored.
      return this == null ? 0 : this._tag;
    }

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(BottleneckType obj, IEqualityComparer comp)
    {
      // Two instances are equal when their tags match, even if they are not the same object.
      return this == null ? obj == null : obj != null && this._tag == obj._tag;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      // An argument of any other type, or null, gives false without reaching the tag check.
      return obj is BottleneckType other && this.Equals(other, comp);
    }

    public bool Equals(BottleneckType obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag = this._tag;
          int tag2 = obj._tag;
          // Matches by tag rather than by reference, so an instance built with the same tag equals
          // the shared case.
          return tag == tag2;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    public sealed override bool Equals(object obj)
    {
      // Keeps object equality in line with GetHashCode, which also uses only the tag.
      return obj is BottleneckType other && this.Equals(other);
    }


  }
}
