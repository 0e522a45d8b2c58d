/*
 * Defines a one-case error kind for IO-list generation: tag 0, holding a Guid. Comparison, hashing
 * and equality all check the tag first and then the Guid. With only one case, every result rests
 * on the Guid.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;

/// <summary>
/// Kind of a generation error. ParentCallNotFound (tag 0) carries the id of the ApiCall whose
/// parent Call is missing. Equality, hash and order go by tag, then by the id.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class ErrorType : IEquatable<ErrorType>, IStructuralEquatable, IComparable<ErrorType>, IComparable, IStructuralComparable {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly Guid item;

  [DebuggerNonUserCode]
  internal ErrorType(Guid item) {
    this.item = item;
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static ErrorType NewParentCallNotFound(Guid item) => new ErrorType(item);

  public bool IsParentCallNotFound => Tag == 0;

  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  public Guid Item => item;

  public int Tag => 0;

  internal object __DebugDisplay() =>
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ErrorType, string>>(new PrintfFormat<FSharpFunc<ErrorType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

  public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ErrorType, string>>(
          new PrintfFormat<FSharpFunc<ErrorType, string>, Unit, string, string, ErrorType>("%+A")).Invoke(this);

  public int CompareTo(ErrorType obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

  public int CompareTo(object obj) => CompareTo((ErrorType)obj);

  public int CompareTo(object obj, IComparer comp) {
    // The cast throws InvalidCastException for a non-null object of another type. A null passes
    // through, and the check below returns 1.
    var other = (ErrorType)obj;
    if (other is null)
      return 1;

    // Tag is always 0, so this difference is 0 and the Guid comparison below decides.
    var num = Tag - other.Tag;
    if (num != 0)
      return num;

    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, other.item);
  }

  /// <summary>
  /// The hash combines the tag with the comparer's hash of the Guid. These are the same fields
  /// Equals checks, so equal values hash alike.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) =>
      Peltemex.Core.RecordSupport.Mix(Tag, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item));

  public sealed override int GetHashCode() =>
      GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(ErrorType obj, IEqualityComparer comp) =>
      obj is not null && Tag == obj.Tag && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

  public bool Equals(object obj, IEqualityComparer comp) =>
      obj is ErrorType errorType && Equals(errorType, comp);

  /// <summary>
  /// Compares the Guids with the == operator rather than through a comparer.
  /// </summary>
  public bool Equals(ErrorType obj) =>
      obj is not null && Tag == obj.Tag && item == obj.item;

  public sealed override bool Equals(object obj) => obj is ErrorType errorType && Equals(errorType);
}
