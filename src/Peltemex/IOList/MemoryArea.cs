/*
 * Represents one of three memory areas (input word, output word, memory word) as a closed set of
 * cases told apart by an integer tag. Each case is a shared instance built once in a static field,
 * and the Is properties and Tag read that tag. Equality, hashing and ordering all work on the tag
 * alone, so two instances with the same tag are equal and sort together even if they are different
 * objects. Text forms come from the F# printf formatter.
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
public sealed class MemoryArea : IEquatable<MemoryArea>, IStructuralEquatable, IComparable<MemoryArea>, IComparable, IStructuralComparable {
  /// <summary>
  /// Case number: 0 is input word, 1 is output word and 2 is memory word. It fixes both identity
  /// and sort order.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// These are created once at type initialization, and the public properties return them, so
  /// callers share one instance per case.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly MemoryArea _unique_InputWord = new MemoryArea(0);

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly MemoryArea _unique_OutputWord = new MemoryArea(1);

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly MemoryArea _unique_MemoryWord = new MemoryArea(2);

  /// <summary>
  /// The constructor is internal, so only this assembly can create instances, and the tag is stored
  /// without a range check.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemoryArea))]
  [DebuggerNonUserCode]
  internal MemoryArea(int _tag) {
    this._tag = _tag;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static MemoryArea InputWord {
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    get => _unique_InputWord;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsInputWord => Tag == 0;

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static MemoryArea OutputWord {
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    get => _unique_OutputWord;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsOutputWord => Tag == 1;

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static MemoryArea MemoryWord {
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    get => _unique_MemoryWord;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsMemoryWord => Tag == 2;

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag => _tag;

  /// <summary>
  /// Backs the class's DebuggerDisplay attribute by formatting this value with the F# %A structured
  /// specifier.
  /// </summary>
  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() =>
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MemoryArea, string>>(new PrintfFormat<FSharpFunc<MemoryArea, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

  public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MemoryArea, string>>(
          new PrintfFormat<FSharpFunc<MemoryArea, string>, Unit, string, string, MemoryArea>("%+A")).Invoke(
      this);

  public int CompareTo(MemoryArea obj) {
    if (this is null)
      return obj is null ? 0 : -1;

    if (obj is null)
      return 1;

    var num = _tag;
    var num2 = obj._tag;
    if (num == num2)
      return 0;

    // Returns the tag difference, so the sign orders cases by tag and the magnitude can exceed
    // one: InputWord against MemoryWord gives 0 - 2 = -2.
    return num - num2;
  }

  /// <summary>
  /// Casts before comparing, so an argument that is not a MemoryArea throws InvalidCastException
  /// instead of returning a value.
  /// </summary>
  public int CompareTo(object obj) =>
      CompareTo((MemoryArea)obj);

  public int CompareTo(object obj, IComparer comp) {
    var memoryArea = (MemoryArea)obj;
    if (this is null)
      return memoryArea is null ? 0 : -1;

    if (memoryArea is null)
      return 1;

    var num = _tag;
    var num2 = memoryArea._tag;
    if (num == num2)
      return 0;

    return num - num2;
  }

  /// <summary>
  /// The hash is the tag itself, 0 to 2 for the exposed cases, which keeps it consistent with the
  /// tag-based Equals.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) =>
      this is null ? 0 : _tag;

  public sealed override int GetHashCode() =>
      GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(MemoryArea obj, IEqualityComparer comp) {
    if (this is null)
      return obj is null;

    if (obj is null)
      return false;

    var num = _tag;
    var num2 = obj._tag;
    return num == num2;
  }

  public bool Equals(object obj, IEqualityComparer comp) =>
      obj is MemoryArea memoryArea && Equals(memoryArea, comp);

  public bool Equals(MemoryArea obj) {
    if (this is null)
      return obj is null;

    if (obj is null)
      return false;

    var num = _tag;
    var num2 = obj._tag;
    return num == num2;
  }

  /// <summary>
  /// Returns false for null or for any object that is not a MemoryArea rather than throwing, unlike
  /// CompareTo(object).
  /// </summary>
  public sealed override bool Equals(object obj) => obj is MemoryArea memoryArea && Equals(memoryArea);
}
