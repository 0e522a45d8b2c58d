/*
 * Models a closed set of file kinds. Seven kinds carry no data and each is one shared instance. An
 * eighth kind, Unsupported, carries an extension string and is a nested subclass. Every instance
 * holds an integer tag from 0 to 7, and equality, ordering and hashing all check that tag first.
 * Only when both tags are 7 do they go on to compare the extension strings ordinally. Display text
 * and ToString come from F# structured printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class FileKind : IEquatable<FileKind>, IStructuralEquatable, IComparable<FileKind>, 
  IComparable, IStructuralComparable
{
  /// <summary>
  /// Case number: 0 Pdf, 1 Docx, 2 Pptx, 3 Xlsx, 4 Text, 5 Markdown, 6 Image, 7 Unsupported.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  /// <summary>
  /// The fieldless cases are built once when the type initializes, so every read of Pdf and the
  /// other case properties returns the same object.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly FileKind _unique_Pdf = new FileKind(0);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly FileKind _unique_Docx = new FileKind(1);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly FileKind _unique_Pptx = new FileKind(2);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly FileKind _unique_Xlsx = new FileKind(3);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly FileKind _unique_Text = new FileKind(4);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly FileKind _unique_Markdown = new FileKind(5);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly FileKind _unique_Image = new FileKind(6);

  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (FileKind))]
  [DebuggerNonUserCode]
  internal FileKind(int _tag)
  {
    this._tag = _tag;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static FileKind Pdf
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    get => FileKind._unique_Pdf;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsPdf => this.Tag == 0;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static FileKind Docx
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    get => FileKind._unique_Docx;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsDocx => this.Tag == 1;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static FileKind Pptx
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    get => FileKind._unique_Pptx;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsPptx => this.Tag == 2;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static FileKind Xlsx
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    get => FileKind._unique_Xlsx;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsXlsx => this.Tag == 3;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static FileKind Text
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    get => FileKind._unique_Text;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsText => this.Tag == 4;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static FileKind Markdown
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    [DebuggerNonUserCode]
    get => FileKind._unique_Markdown;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsMarkdown => this.Tag == 5;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public static FileKind Image
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    [DebuggerNonUserCode]
    get => FileKind._unique_Image;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsImage => this.Tag == 6;

  /// <summary>
  /// Each call allocates a new Unsupported instance. Two results with the same extension are
  /// distinct objects but compare equal through Equals.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
  [DebuggerNonUserCode]
  public static FileKind NewUnsupported(string _ext) => 
    new FileKind.Unsupported(_ext);

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsUnsupported => this.Tag == 7;

  /// <summary>
  /// Tag tells cases apart by number. The Is properties read it rather than testing the runtime
  /// type.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public int Tag => this._tag;

  /// <summary>
  /// Supplies the DebuggerDisplay text, using the same formatter as ToString with a different
  /// format string.
  /// </summary>
  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() => 
    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FileKind, string>>(new PrintfFormat<FSharpFunc<FileKind, string>, Unit, string, string>("%+0.8A")).Invoke(this);

  public override string ToString() => 
    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FileKind, string>>(new PrintfFormat<FSharpFunc<FileKind, string>, Unit, string, string, FileKind>("%+A")).Invoke(this);

  /// <summary>
  /// Orders values first by tag and then, for Unsupported, by extension. A null value sorts before
  /// any non-null one.
  /// </summary>
  public int CompareTo(FileKind obj)
  {
    if (this == null)
      return obj != null ? -1 : 0;
    if (obj == null)
      return 1;
    // Returns the tag difference rather than -1 or 1. For example, Pdf (0) against Image (6) gives
    // -6, and Image against Pdf gives 6.
    if (this._tag != obj._tag)
      return this._tag - obj._tag;
    switch (this.Tag)
    {
      case 0:
      case 1:
      case 2:
      case 3:
      case 4:
      case 5:
      case 6:
        return 0;
      default:
        // Both sides have tag 7 here. The comparison is ordinal and case-sensitive, so "doc"
        // against "Doc" is positive, because 'd' (100) is above 'D' (68).
        return string.CompareOrdinal(((FileKind.Unsupported) this)._ext, ((FileKind.Unsupported) obj)._ext);
    }
  }

  /// <summary>
  /// The cast throws InvalidCastException for an object of another type. A null argument casts to
  /// null and yields 1.
  /// </summary>
  public int CompareTo(object obj) => this.CompareTo((FileKind) obj);

  /// <summary>
  /// Follows the same rules as CompareTo(FileKind). The comparer argument is not consulted;
  /// extensions are still compared ordinally.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    FileKind fileKind = (FileKind) obj;
    if (this == null)
      return fileKind != null ? -1 : 0;
    if (fileKind == null)
      return 1;
    if (this._tag != fileKind._tag)
      return this._tag - fileKind._tag;
    switch (this.Tag)
    {
      case 0:
      case 1:
      case 2:
      case 3:
      case 4:
      case 5:
      case 6:
        return 0;
      default:
        return string.CompareOrdinal(((FileKind.Unsupported) this)._ext, ((FileKind.Unsupported) fileKind)._ext);
    }
  }

  /// <summary>
  /// Fieldless cases hash to their tag, so Pdf hashes to 0, the same value as null.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this == null)
      return 0;
    if (this.Tag != 7)
      return this._tag;
    FileKind.Unsupported fileKind = (FileKind.Unsupported) this;
    int num = 7;
    // num is 7, so the shift term is (7 << 6) + (7 >> 2) = 448 + 1 = 449. The result is the fixed
    // constant plus the extension's hash plus 449, and a null extension contributes 0.
    return -1640531527 + (fileKind._ext != null ? fileKind._ext.GetHashCode() : 0) + ((num << 6) + (num >> 2));
  }

  public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// The comparer argument is not used. Tags decide equality, and for Unsupported the extensions
  /// are compared with string.Equals, which is ordinal and case-sensitive.
  /// </summary>
  public bool Equals(FileKind obj, IEqualityComparer comp)
  {
    if (this == null)
      return obj == null;
    if (obj == null || this._tag != obj._tag)
      return false;
    switch (this.Tag)
    {
      case 0:
      case 1:
      case 2:
      case 3:
      case 4:
      case 5:
      case 6:
        return true;
      default:
        return string.Equals(((FileKind.Unsupported) this)._ext, ((FileKind.Unsupported) obj)._ext);
    }
  }

  public bool Equals(object obj, IEqualityComparer comp)
  {
    // A non-FileKind object, including null, is never equal.
    if (!(obj is FileKind objB))
      return false;
    FileKind fileKind = this;
    IEqualityComparer comp1 = comp;
    return fileKind.Equals(objB, comp1);
  }

  /// <summary>
  /// Same rules as the comparer overload. GetHashCode follows them too: equal values always share a
  /// tag, and for tag 7 they share the extension hash.
  /// </summary>
  public bool Equals(FileKind obj)
  {
    if (this == null)
      return obj == null;
    if (obj == null || this._tag != obj._tag)
      return false;
    switch (this.Tag)
    {
      case 0:
      case 1:
      case 2:
      case 3:
      case 4:
      case 5:
      case 6:
        return true;
      default:
        return string.Equals(((FileKind.Unsupported) this)._ext, ((FileKind.Unsupported) obj)._ext);
    }
  }

  /// <summary>
  /// Sealed together with GetHashCode, so the Unsupported subclass cannot change equality or
  /// hashing.
  /// </summary>
  public sealed override bool Equals(object obj) => obj is FileKind objB && this.Equals(objB);

  /// <summary>
  /// The only case with data. Its constructor fixes the tag at 7 through base(7).
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof (FileKind.UnsupportedDebugProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Unsupported : FileKind
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _ext;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (FileKind))]
    [DebuggerNonUserCode]
    internal Unsupported(string _ext)
      : base(7)
    {
      this._ext = _ext;
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
    public string ext
    {
      [DebuggerNonUserCode] get => this._ext;
    }
  }

  /// <summary>
  /// Used by the debugger to show an Unsupported value's extension as a plain ext property.
  /// </summary>
  [SpecialName]
  internal class UnsupportedDebugProxy
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FileKind.Unsupported _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (FileKind))]
    [DebuggerNonUserCode]
    public UnsupportedDebugProxy(FileKind.Unsupported obj)
    {
      this._obj = obj;
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
    public string ext
    {
      [DebuggerNonUserCode] get => this._obj._ext;
    }
  }
}
