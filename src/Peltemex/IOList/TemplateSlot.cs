/*
 * Models a template slot that is either a signal, carrying an API definition name and a pattern
 * string, or empty. Signals are built through NewSignal, while Empty is one shared instance. The
 * Is properties and Tag tell the cases apart by runtime type, with Signal as tag 0 and Empty as
 * tag 1. Equality, hashing and ordering compare the case first, then compare the two strings of a
 * signal ordinally, name before pattern. Nested debug view classes give the debugger a field-level
 * view of each case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class TemplateSlot : IEquatable<TemplateSlot>, IStructuralEquatable, IComparable<TemplateSlot>, IComparable, IStructuralComparable {
  /// <summary>
  /// This is the shared instance returned by Empty. Equality does not depend on it, since any
  /// _Empty equals any other.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly TemplateSlot _unique_Empty = new _Empty();

  /// <summary>
  /// The constructor is internal, so only code in this assembly can derive new cases.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TemplateSlot))]
  [DebuggerNonUserCode]
  internal TemplateSlot() {
  }

  /// <summary>
  /// Both strings are stored as given and null is accepted. Comparison orders a null before any
  /// string, and equality treats two nulls as equal.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [DebuggerNonUserCode]
  public static TemplateSlot NewSignal(string apiDefName, string pattern) =>
      new Signal(apiDefName, pattern);

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsSignal => this is Signal;

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static TemplateSlot Empty {
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    get => _unique_Empty;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsEmpty => this is _Empty;

  /// <summary>
  /// Derived from the runtime type: anything that is not _Empty reports 0, the Signal tag.
  /// </summary>
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag => this is _Empty ? 1 : 0;

  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() =>
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemplateSlot, string>>(new PrintfFormat<FSharpFunc<TemplateSlot, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

  public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemplateSlot, string>>(
          new PrintfFormat<FSharpFunc<TemplateSlot, string>, Unit, string, string, TemplateSlot>("%+A")).Invoke(
      this);

  public int CompareTo(TemplateSlot obj) {
    if (this is null)
      return obj is null ? 0 : -1;

    if (obj is null)
      return 1;

    // Maps each side to its case number. Equal numbers mean both are signals or both are empty,
    // which is what makes the cast of obj to Signal below valid.
    var num = !(this is _Empty) ? 0 : 1;
    var num2 = !(obj is _Empty) ? 0 : 1;
    if (num == num2) {
      if (this is Signal) {
        var signal = (Signal)this;
        var signal2 = (Signal)obj;
        // Ordinal comparison by UTF-16 code units, so culture never affects the order. The raw
        // difference is returned, not just -1 or 1.
        int num3 = string.CompareOrdinal(signal.apiDefName, signal2.apiDefName);
        if (num3 < 0)
          return num3;

        if (num3 > 0)
          return num3;

        // Reached only when the API definition names match, so ("Motor", "a*") sorts before
        // ("Motor", "b*").
        return string.CompareOrdinal(signal.pattern, signal2.pattern);
      }

      return 0;
    }

    // Different cases: Signal (0) minus Empty (1) gives -1, so every signal sorts before Empty.
    return num - num2;
  }

  /// <summary>
  /// Throws InvalidCastException when the argument is not a TemplateSlot.
  /// </summary>
  public int CompareTo(object obj) =>
      CompareTo((TemplateSlot)obj);

  public int CompareTo(object obj, IComparer comp) {
    var templateSlot = (TemplateSlot)obj;
    if (this is null)
      return templateSlot is null ? 0 : -1;

    if (templateSlot is null)
      return 1;

    var num = !(this is _Empty) ? 0 : 1;
    var num2 = !(templateSlot is _Empty) ? 0 : 1;
    if (num == num2) {
      if (this is Signal) {
        var signal = (Signal)this;
        var signal2 = (Signal)templateSlot;
        int num3 = string.CompareOrdinal(signal.apiDefName, signal2.apiDefName);
        if (num3 < 0)
          return num3;

        if (num3 > 0)
          return num3;

        return string.CompareOrdinal(signal.pattern, signal2.pattern);
      }

      return 0;
    }

    return num - num2;
  }

  public int GetHashCode(IEqualityComparer comp) {
    if (this is Signal) {
      var signal = (Signal)this;
      // Combines the pattern hash first and then the API definition hash. Each step adds the
      // constant, the new hash, and the running value shifted left by 6 and right by 2.
      var num = 0;
      var num2 = -1640531527;
      string str = signal.pattern;
      int hash;
      // A null string contributes 0 instead of throwing.
      if (str == null)
        hash = 0;
      else
        hash = str.GetHashCode();

      num = num2 + (hash + ((num << 6) + (num >> 2)));
      int num3 = -1640531527;
      str = signal.apiDefName;
      int hash2;
      if (str == null)
        hash2 = 0;
      else
        hash2 = str.GetHashCode();

      // Trace with pattern hash p, name hash n and the constant C: num becomes C + p, since num
      // started at 0 and its shifts add nothing. The result is then C + n + (num << 6) + (num >>
      // 2), wrapping on overflow. String hashes can differ between process runs, so these values
      // should not be persisted.
      return num3 + (hash2 + ((num << 6) + (num >> 2)));
    }

    // Empty hashes to 1, and a Signal never reaches here.
    return !(this is _Empty) ? 0 : 1;
  }

  public sealed override int GetHashCode() =>
      GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(TemplateSlot obj, IEqualityComparer comp) {
    if (this is null)
      return obj is null;

    if (obj is null)
      return false;

    var num = !(this is _Empty) ? 0 : 1;
    var num2 = !(obj is _Empty) ? 0 : 1;
    if (num == num2) {
      if (this is Signal) {
        var signal = (Signal)this;
        var signal2 = (Signal)obj;
        // Static string.Equals is ordinal and null-tolerant: two null names are equal, but a null
        // and a non-null name are not.
        if (string.Equals(signal.apiDefName, signal2.apiDefName))
          return string.Equals(signal.pattern, signal2.pattern);

        return false;
      }

      // Both are Empty, which carry no data, so any two are equal.
      return true;
    }

    return false;
  }

  public bool Equals(object obj, IEqualityComparer comp) =>
      obj is TemplateSlot templateSlot && Equals(templateSlot, comp);

  public bool Equals(TemplateSlot obj) {
    if (this is null)
      return obj is null;

    if (obj is null)
      return false;

    var num = !(this is _Empty) ? 0 : 1;
    var num2 = !(obj is _Empty) ? 0 : 1;
    if (num == num2) {
      if (this is Signal) {
        var signal = (Signal)this;
        var signal2 = (Signal)obj;
        if (string.Equals(signal.apiDefName, signal2.apiDefName))
          return string.Equals(signal.pattern, signal2.pattern);

        return false;
      }

      return true;
    }

    return false;
  }

  /// <summary>
  /// Returns false for null or a non-TemplateSlot object rather than throwing.
  /// </summary>
  public sealed override bool Equals(object obj) => obj is TemplateSlot templateSlot && Equals(templateSlot);

  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(SignalDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Signal : TemplateSlot {
    /// <summary>
    /// Ordering and equality check this name before the pattern, while hashing mixes it in last.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string apiDefName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string pattern;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TemplateSlot))]
    [DebuggerNonUserCode]
    internal Signal(string apiDefName, string pattern) {
      this.apiDefName = apiDefName;
      this.pattern = pattern;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public string ApiDefName => apiDefName;

    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
    [DebuggerNonUserCode]
    public string Pattern => pattern;
  }

  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(EmptyDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _Empty : TemplateSlot {
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TemplateSlot))]
    [DebuggerNonUserCode]
    internal _Empty() {
    }
  }

  /// <summary>
  /// The debugger shows this in place of a Signal, exposing its two fields as properties.
  /// </summary>
  [SpecialName]
  internal class SignalDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Signal _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TemplateSlot))]
    [DebuggerNonUserCode]
    public SignalDebugView(Signal obj) {
      _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public string ApiDefName => _obj.apiDefName;

    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
    [DebuggerNonUserCode]
    public string Pattern => _obj.pattern;
  }

  /// <summary>
  /// Debugger proxy for Empty. It holds the instance but exposes no members, since Empty has no
  /// data.
  /// </summary>
  [SpecialName]
  internal class EmptyDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal _Empty _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TemplateSlot))]
    [DebuggerNonUserCode]
    public EmptyDebugView(_Empty obj) {
      _obj = obj;
    }
  }
}
