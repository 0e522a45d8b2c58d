/*
 * Defines two F# shaped types used elsewhere in LightHouse. IndexerVersionProbe is a four-case
 * union: Found and OpenFailed each carry a string, and KeyMissing and DbMissing carry nothing and
 * are shared singletons. An integer tag picks the case, and equality, hashing and ordering all
 * compare that tag before any payload. KnowledgeBase is a record that bundles curried F# function
 * values for search, listing, outlining, reading text and reading images, along with an array of
 * active paths. Its IDisposable implementation runs the stored dispose function.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Peltemex.LightHouse;

/// <summary>
/// Tag 0 is Found, 1 is KeyMissing, 2 is DbMissing and 3 is OpenFailed. Only tags 0 and 3 have
/// subclasses holding a payload, so a cast to Found or OpenFailed is valid only after the tag has
/// been checked.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class IndexerVersionProbe : IEquatable<IndexerVersionProbe>, IStructuralEquatable, IComparable<IndexerVersionProbe>, IComparable, IStructuralComparable
{
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly IndexerVersionProbe _unique_KeyMissing = new IndexerVersionProbe(1);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly IndexerVersionProbe _unique_DbMissing = new IndexerVersionProbe(2);
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IndexerVersionProbe))]
  [DebuggerNonUserCode]
  internal IndexerVersionProbe(int _tag) => this._tag = _tag;

  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [DebuggerNonUserCode]
  public static IndexerVersionProbe NewFound(string _version)
  {
    return (IndexerVersionProbe) new IndexerVersionProbe.Found(_version);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsFound
  {
    [DebuggerNonUserCode] get => this.Tag == 0;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static IndexerVersionProbe KeyMissing
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)] [DebuggerNonUserCode] get => IndexerVersionProbe._unique_KeyMissing;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsKeyMissing
  {
    [DebuggerNonUserCode] get => this.Tag == 1;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static IndexerVersionProbe DbMissing
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)] [DebuggerNonUserCode] get => IndexerVersionProbe._unique_DbMissing;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsDbMissing
  {
    [DebuggerNonUserCode] get => this.Tag == 2;
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
  [DebuggerNonUserCode]
  public static IndexerVersionProbe NewOpenFailed(string _reason)
  {
    return (IndexerVersionProbe) new IndexerVersionProbe.OpenFailed(_reason);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsOpenFailed
  {
    [DebuggerNonUserCode] get => this.Tag == 3;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public int Tag
  {
    [DebuggerNonUserCode] get => this._tag;
  }

  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay()
  {
    return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IndexerVersionProbe, string>>(new PrintfFormat<FSharpFunc<IndexerVersionProbe, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IndexerVersionProbe, string>>(new PrintfFormat<FSharpFunc<IndexerVersionProbe, string>, Unit, string, string, IndexerVersionProbe>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders first by tag, so Found &lt; KeyMissing &lt; DbMissing &lt; OpenFailed. For example,
  /// Found("2") against KeyMissing returns 0 - 1 = -1. When the tags match, the payloads are
  /// compared ordinally, not numerically: Found("10") sorts before Found("9") because '1' &lt; '9'.
  /// </summary>
  public int CompareTo(IndexerVersionProbe obj)
  {
    if (this == null)
      return obj == null ? 0 : -1;
    if (obj == null)
      return 1;
    if (this._tag != obj._tag)
      return this._tag - obj._tag;
    switch (this.Tag)
    {
      case 0:
        return string.CompareOrdinal(((IndexerVersionProbe.Found) this)._version, ((IndexerVersionProbe.Found) obj)._version);
      case 3:
        return string.CompareOrdinal(((IndexerVersionProbe.OpenFailed) this)._reason, ((IndexerVersionProbe.OpenFailed) obj)._reason);
      default:
        return 0;
    }
  }

  /// <summary>
  /// A non-null argument that is not an IndexerVersionProbe makes the cast throw
  /// InvalidCastException. A null argument reaches the typed overload and yields 1.
  /// </summary>
  public int CompareTo(object obj) => this.CompareTo((IndexerVersionProbe) obj);

  /// <summary>
  /// The comparer argument is never used, so this gives the same ordering as the typed CompareTo.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    IndexerVersionProbe other = (IndexerVersionProbe) obj;
    if (this == null)
      return other == null ? 0 : -1;
    if ((object) other == null)
      return 1;
    if (this._tag != other._tag)
      return this._tag - other._tag;
    switch (this.Tag)
    {
      case 0:
        return string.CompareOrdinal(((IndexerVersionProbe.Found) this)._version, ((IndexerVersionProbe.Found) other)._version);
      case 3:
        return string.CompareOrdinal(((IndexerVersionProbe.OpenFailed) this)._reason, ((IndexerVersionProbe.OpenFailed) other)._reason);
      default:
        return 0;
    }
  }

  /// <summary>
  /// The comparer is ignored. The payload cases seed num with their tag and mix in the string hash.
  /// The payload-free cases return their tag, so KeyMissing hashes to 1 and DbMissing to 2.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this == null)
      return 0;
    int num;
    switch (this.Tag)
    {
      case 0:
        num = 0;
        string version = ((IndexerVersionProbe.Found) this)._version;
        // With num = 0 the shift terms vanish, so the result is -1640531527 plus the version's
        // hash.
        num = -1640531527 + ((version == null ? 0 : version.GetHashCode()) + ((num << 6) + (num >> 2)));
        break;
      case 3:
        num = 3;
        string reason = ((IndexerVersionProbe.OpenFailed) this)._reason;
        // With num = 3 the terms give (3 << 6) + (3 >> 2) = 192 + 0, so the result is -1640531527
        // + hash + 192. string.GetHashCode is randomized per process on modern .NET, so these
        // values must not be persisted.
        num = -1640531527 + ((reason == null ? 0 : reason.GetHashCode()) + ((num << 6) + (num >> 2)));
        break;
      default:
        num = this._tag;
        break;
    }
    return num;
  }

  public sealed override int GetHashCode()
  {
    // Passes the F# generic comparer, which the overload above ignores anyway.
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Same rules as the typed Equals below: the tags must match, and the string payloads are
  /// compared ordinally with string.Equals. The comparer is unused.
  /// </summary>
  public bool Equals(IndexerVersionProbe obj, IEqualityComparer comp)
  {
    if (this == null)
      return (object) obj == null;
    if (obj == null)
      return false;
    if (this._tag != obj._tag)
      return false;
    switch (this.Tag)
    {
      case 0:
        return string.Equals(((IndexerVersionProbe.Found) this)._version, ((IndexerVersionProbe.Found) obj)._version);
      case 3:
        return string.Equals(((IndexerVersionProbe.OpenFailed) this)._reason, ((IndexerVersionProbe.OpenFailed) obj)._reason);
      default:
        return true;
    }
  }

  public bool Equals(object obj, IEqualityComparer comp)
  {
    IndexerVersionProbe probeVersionProbe1 = this;
    // A null or non-probe argument returns false instead of throwing, unlike CompareTo(object).
    if (!(obj is IndexerVersionProbe probeVersionProbe2))
      return false;
    IEqualityComparer comp1 = comp;
    return probeVersionProbe1.Equals(probeVersionProbe2, comp1);
  }

  /// <summary>
  /// The payload-free cases are equal on tag alone. This agrees with GetHashCode, so equal values
  /// always hash alike.
  /// </summary>
  public bool Equals(IndexerVersionProbe obj)
  {
    if (this == null)
      return (object) obj == null;
    if (obj == null)
      return false;
    if (this._tag != obj._tag)
      return false;
    switch (this.Tag)
    {
      case 0:
        return string.Equals(((IndexerVersionProbe.Found) this)._version, ((IndexerVersionProbe.Found) obj)._version);
      case 3:
        return string.Equals(((IndexerVersionProbe.OpenFailed) this)._reason, ((IndexerVersionProbe.OpenFailed) obj)._reason);
      default:
        return true;
    }
  }

  public sealed override bool Equals(object obj)
  {
    return obj is IndexerVersionProbe other && this.Equals(other);
  }

  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof (IndexerVersionProbe.FoundDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Found : IndexerVersionProbe
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _version;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IndexerVersionProbe))]
    [DebuggerNonUserCode]
    internal Found(string _version) : base(0) => this._version = _version;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public string version
    {
      [DebuggerNonUserCode] get => this._version;
    }
  }

  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof (IndexerVersionProbe.OpenFailedDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class OpenFailed : IndexerVersionProbe
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _reason;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IndexerVersionProbe))]
    [DebuggerNonUserCode]
    internal OpenFailed(string _reason) : base(3) => this._reason = _reason;

    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    [DebuggerNonUserCode]
    public string reason
    {
      [DebuggerNonUserCode] get => this._reason;
    }
  }

  [SpecialName]
  internal class FoundDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IndexerVersionProbe.Found _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IndexerVersionProbe))]
    [DebuggerNonUserCode]
    public FoundDebugView(IndexerVersionProbe.Found obj)
    {
      this._obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public string version
    {
      [DebuggerNonUserCode] get => this._obj._version;
    }
  }

  [SpecialName]
  internal class OpenFailedDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IndexerVersionProbe.OpenFailed _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IndexerVersionProbe))]
    [DebuggerNonUserCode]
    public OpenFailedDebugView(IndexerVersionProbe.OpenFailed obj)
    {
      this._obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    [DebuggerNonUserCode]
    public string reason
    {
      [DebuggerNonUserCode] get => this._obj._reason;
    }
  }
}

/// <summary>
/// An immutable record of operations: each field is written once by the constructor and only read
/// afterwards. Any of them may be null, because the constructor does not check its arguments.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class KnowledgeBase : IDisposable
{
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal FSharpFunc<Query, FSharpFunc<System.Threading.CancellationToken, SearchResults>> searchFunc;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal FSharpFunc<Unit, Tuple<string, string, FileKind, FSharpOption<int>>[]> listFunc;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal FSharpFunc<string, Tuple<long, FSharpOption<long>, int, OutlineNodeType, string, string>[]> outlineFunc;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal FSharpFunc<string, FSharpFunc<string, string>> readFunc;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal FSharpFunc<string, FSharpFunc<string, Tuple<string, string, string, FSharpOption<string>>[]>> readImagesFunc;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string[] activePaths;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal FSharpFunc<Unit, Unit> disposeFunc;

  /// <summary>
  /// Reading this property does not search anything. Callers must write
  /// Search.Invoke(query).Invoke(token).
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public FSharpFunc<Query, FSharpFunc<System.Threading.CancellationToken, SearchResults>> Search
  {
    [DebuggerNonUserCode] get => this.searchFunc;
  }

  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public FSharpFunc<Unit, Tuple<string, string, FileKind, FSharpOption<int>>[]> List
  {
    [DebuggerNonUserCode] get => this.listFunc;
  }

  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public FSharpFunc<string, Tuple<long, FSharpOption<long>, int, OutlineNodeType, string, string>[]> Outline
  {
    [DebuggerNonUserCode] get => this.outlineFunc;
  }

  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public FSharpFunc<string, FSharpFunc<string, string>> Read
  {
    [DebuggerNonUserCode] get => this.readFunc;
  }

  [CompilationMapping(SourceConstructFlags.Field, 4)]
  public FSharpFunc<string, FSharpFunc<string, Tuple<string, string, string, FSharpOption<string>>[]>> ReadImages
  {
    [DebuggerNonUserCode] get => this.readImagesFunc;
  }

  [CompilationMapping(SourceConstructFlags.Field, 5)]
  public string[] ActivePaths
  {
    [DebuggerNonUserCode] get => this.activePaths;
  }

  [CompilationMapping(SourceConstructFlags.Field, 6)]
  public FSharpFunc<Unit, Unit> Dispose
  {
    [DebuggerNonUserCode] get => this.disposeFunc;
  }

  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (KnowledgeBase))]
  public KnowledgeBase(FSharpFunc<Query, FSharpFunc<System.Threading.CancellationToken, SearchResults>> search, FSharpFunc<Unit, Tuple<string, string, FileKind, FSharpOption<int>>[]> list, FSharpFunc<string, Tuple<long, FSharpOption<long>, int, OutlineNodeType, string, string>[]> outline, FSharpFunc<string, FSharpFunc<string, string>> read, FSharpFunc<string, FSharpFunc<string, Tuple<string, string, string, FSharpOption<string>>[]>> readImages, string[] activePaths, FSharpFunc<Unit, Unit> dispose)
  {
    this.searchFunc = search;
    this.listFunc = list;
    this.outlineFunc = outline;
    this.readFunc = read;
    this.readImagesFunc = readImages;
    this.activePaths = activePaths;
    this.disposeFunc = dispose;
  }

  public override string ToString()
  {
    // Uses the F# %+A structured formatter, which prints the field names together with their
    // values.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<KnowledgeBase, string>>(new PrintfFormat<FSharpFunc<KnowledgeBase, string>, Unit, string, string, KnowledgeBase>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Runs the stored function with F# unit, passed as null. Each call runs it again, so whether
  /// repeated disposal is harmless depends on that function.
  /// </summary>
  void IDisposable.Dispose() => this.disposeFunc.Invoke((Unit) null);
}
