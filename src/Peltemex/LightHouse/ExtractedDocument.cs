/*
 * Defines three record classes: an extracted image, an extracted document that holds outline
 * nodes, segments and images, and a query made of text, a TopK count and an optional file id. Each
 * class takes all its values in the constructor and exposes them through read-only properties.
 * Each one implements structural equality, hashing and ordering over its fields, so instances can
 * be used as dictionary keys, set members or sort inputs. Equality and hashing are worked out here
 * field by field. Ordering compares one leading field here, and for images and documents a tie is
 * passed to LightHouseComparers. Document equality and hashing walk the image array, so
 * ExtractedImage's rules feed into ExtractedDocument's.
 */
using System;
using Microsoft.FSharp.Core;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using App.Comparison;

namespace Peltemex.LightHouse {
  /// <summary>
  /// An image taken from a document: raw bytes, a format, optional width and height, a locator
  /// string and an ordinal, all compared structurally.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ExtractedImage : IEquatable<ExtractedImage>, IStructuralEquatable, IComparable<ExtractedImage>, IComparable, IStructuralComparable {
    /// <summary>
    /// The constructor stores this array by reference, so changing its contents later changes this
    /// record's equality, hash and ordering.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal byte[] ImageBytes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ImageFormat FormatKind;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> WidthOption;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> HeightOption;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string LocatorText;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int OrdinalIndex;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public byte[] Bytes { [DebuggerNonUserCode] get {
      return ImageBytes;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ImageFormat Format { [DebuggerNonUserCode] get {
      return FormatKind;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<int> Width { [DebuggerNonUserCode] get {
      return WidthOption;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<int> Height { [DebuggerNonUserCode] get {
      return HeightOption;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string RefLocator { [DebuggerNonUserCode] get {
      return LocatorText;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public int Ordinal { [DebuggerNonUserCode] get {
      return OrdinalIndex;
    }
    }
    /// <summary>
    /// Keeps all fields and properties from being trimmed, because the %+A formatting in ToString
    /// reads them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExtractedImage))]
    public ExtractedImage(byte[] bytes, ImageFormat format, FSharpOption<int> width, FSharpOption<int> height, string refLocator, int ordinal) {
      ImageBytes = bytes;
      FormatKind = format;
      WidthOption = width;
      HeightOption = height;
      LocatorText = refLocator;
      OrdinalIndex = ordinal;
    }
    /// <summary>
    /// Uses F# structured %+A formatting, which prints the record with its field names.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExtractedImage, string>, Unit, string, string, ExtractedImage>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders first by the byte arrays under F# generic comparison, and only a tie reaches
    /// LightHouseComparers.CompareExtractedImage, called with null as its last argument. A null
    /// argument makes this instance sort after it, so the result is 1.
    /// </summary>
    public int CompareTo(ExtractedImage obj) {
      if (obj != null) {
        int a = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(LanguagePrimitives.GenericComparer, ImageBytes, obj.ImageBytes);
        if (a < 0) {
          return a;
        }
        if (a > 0) {
          return a;
        }
        return LightHouseComparers.CompareExtractedImage(this, obj, null);
      }
      return 1;
    }
    /// <summary>
    /// Casts without a type check: null reaches the typed overload and gives 1, and an object of
    /// another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) {
      return CompareTo((ExtractedImage) obj);
    }
    /// <summary>
    /// Works like the typed overload, except that the supplied comparer is used for the bytes and
    /// is also passed on to CompareExtractedImageWith, so a custom comparer reaches both steps.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      ExtractedImage other;
      other = (ExtractedImage) obj;
      if (other != null) {
        int a = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(comp, ImageBytes, other.ImageBytes);
        if (a < 0) {
          return a;
        }
        if (a > 0) {
          return a;
        }
        return LightHouseComparers.CompareExtractedImageWith(comp, this, other, null);
      }
      return 1;
    }
    /// <summary>
    /// Folds the fields in reverse declaration order, Ordinal first and Bytes last. Each step adds
    /// the constant, the field's hash, and the accumulator shifted left 6 plus shifted right 2, and
    /// int overflow wraps silently. Example: acc starts at 0, so with Ordinal 0 the first step
    /// gives -1640531527. A null locator adds 0. Every field that Equals compares is hashed, so
    /// equal records hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      int acc;
      acc = 0;
      acc = -1640531527 + (OrdinalIndex + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + ((LocatorText == null ? 0 : LocatorText.GetHashCode()) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, HeightOption) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, WidthOption) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (FormatKind.GetHashCode(comp) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<byte[]>(comp, ImageBytes) + ((acc << 6) + (acc >> 2)));
      return acc;
    }
    /// <summary>
    /// Routes through the structural overload with F#'s default generic equality comparer, so the
    /// two hash paths stay the same.
    /// </summary>
    public override sealed int GetHashCode() {
      return ((IStructuralEquatable) this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Compares in declaration order and stops at the first mismatch. Byte arrays and the options
    /// go through comp, which matches arrays element by element rather than by reference. The
    /// locator always uses ordinal, case-sensitive string.Equals whatever comp is.
    /// </summary>
    public bool Equals(ExtractedImage obj, IEqualityComparer comp) {
      return obj != null && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<byte[]>(comp, ImageBytes, obj.ImageBytes) && FormatKind.Equals(obj.FormatKind, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, WidthOption, obj.WidthOption) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, HeightOption, obj.HeightOption) && string.Equals(LocatorText, obj.LocatorText) && OrdinalIndex == obj.OrdinalIndex;
    }
    /// <summary>
    /// Any value that is not an ExtractedImage, including null, compares unequal instead of
    /// throwing, unlike the CompareTo(object) overloads.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      ExtractedImage other;
      other = obj as ExtractedImage;
      return other != null && Equals(other, comp);
    }
    /// <summary>
    /// The ER equality calls treat NaN as equal to itself. None of the fields compared directly
    /// here is floating point, so for them this follows the same field order and rules as the
    /// comparer overload.
    /// </summary>
    public bool Equals(ExtractedImage obj) {
      return obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<byte[]>(ImageBytes, obj.ImageBytes) && FormatKind.Equals(obj.FormatKind) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(WidthOption, obj.WidthOption) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(HeightOption, obj.HeightOption) && string.Equals(LocatorText, obj.LocatorText) && OrdinalIndex == obj.OrdinalIndex;
    }
    /// <summary>
    /// The as cast turns a value of another type into null, so it compares unequal.
    /// </summary>
    public override sealed bool Equals(object obj) {
      return this.Equals(obj as ExtractedImage);
    }
  }
  /// <summary>
  /// The output of extracting one file: its kind, an optional page or sheet count, an optional
  /// title, and arrays of outline nodes, segments and images.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ExtractedDocument : IEquatable<ExtractedDocument>, IStructuralEquatable, IComparable<ExtractedDocument>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FileKind DocKind;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> PageCountOption;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> TitleOption;
    /// <summary>
    /// The three arrays are kept as passed in, and equality and hashing walk their elements.
    /// Mutating an element after the document is stored in a hashed collection therefore leaves it
    /// under a stale hash.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ExtractedOutlineNode[] OutlineNodes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ExtractedSegment[] SegmentList;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ExtractedImage[] ImageList;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FileKind DocType { [DebuggerNonUserCode] get {
      return DocKind;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<int> PageOrSheetCnt { [DebuggerNonUserCode] get {
      return PageCountOption;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<string> Title { [DebuggerNonUserCode] get {
      return TitleOption;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ExtractedOutlineNode[] Outline { [DebuggerNonUserCode] get {
      return OutlineNodes;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public ExtractedSegment[] Segments { [DebuggerNonUserCode] get {
      return SegmentList;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public ExtractedImage[] Images { [DebuggerNonUserCode] get {
      return ImageList;
    }
    }
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExtractedDocument))]
    public ExtractedDocument(FileKind docType, FSharpOption<int> pageOrSheetCnt, FSharpOption<string> title, ExtractedOutlineNode[] outline, ExtractedSegment[] segments, ExtractedImage[] images) {
      DocKind = docType;
      PageCountOption = pageOrSheetCnt;
      TitleOption = title;
      OutlineNodes = outline;
      SegmentList = segments;
      ImageList = images;
    }
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExtractedDocument, string>, Unit, string, string, ExtractedDocument>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Only DocType is compared here, through its own structural CompareTo with F#'s generic
    /// comparer. A tie goes to LightHouseComparers.CompareExtractedDocument, and a null argument
    /// gives 1.
    /// </summary>
    public int CompareTo(ExtractedDocument obj) {
      if (obj != null) {
        int a = DocKind.CompareTo((object) obj.DocKind, LanguagePrimitives.GenericComparer);
        if (a < 0) {
          return a;
        }
        if (a > 0) {
          return a;
        }
        return LightHouseComparers.CompareExtractedDocument(this, obj, null);
      }
      return 1;
    }
    /// <summary>
    /// An argument of another type throws InvalidCastException from the cast, and null gives 1.
    /// </summary>
    public int CompareTo(object obj) {
      return CompareTo((ExtractedDocument) obj);
    }
    /// <summary>
    /// The supplied comparer is used for DocType and is also passed on to
    /// CompareExtractedDocumentWith for the tie case.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      ExtractedDocument other;
      other = (ExtractedDocument) obj;
      if (other != null) {
        int a = DocKind.CompareTo((object) other.DocKind, comp);
        if (a < 0) {
          return a;
        }
        if (a > 0) {
          return a;
        }
        return LightHouseComparers.CompareExtractedDocumentWith(comp, this, other, null);
      }
      return 1;
    }
    /// <summary>
    /// Folds Images first and DocType last, the reverse of declaration order, with the same
    /// shift-and-add step as ExtractedImage. Each array contributes F# generic hashing of its
    /// elements, so image hashes flow into the document hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      int acc;
      acc = 0;
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ExtractedImage[]>(comp, ImageList) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ExtractedSegment[]>(comp, SegmentList) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ExtractedOutlineNode[]>(comp, OutlineNodes) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, TitleOption) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, PageCountOption) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (DocKind.GetHashCode(comp) + ((acc << 6) + (acc >> 2)));
      return acc;
    }
    public override sealed int GetHashCode() {
      return ((IStructuralEquatable) this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Compares in declaration order, kind first and images last, and stops at the first mismatch.
    /// Arrays are compared element by element through comp, so two documents built from separate
    /// but equal arrays are equal.
    /// </summary>
    public bool Equals(ExtractedDocument obj, IEqualityComparer comp) {
      return obj != null && DocKind.Equals(obj.DocKind, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, PageCountOption, obj.PageCountOption) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, TitleOption, obj.TitleOption) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ExtractedOutlineNode[]>(comp, OutlineNodes, obj.OutlineNodes) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ExtractedSegment[]>(comp, SegmentList, obj.SegmentList) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ExtractedImage[]>(comp, ImageList, obj.ImageList);
    }
    public bool Equals(object obj, IEqualityComparer comp) {
      ExtractedDocument other;
      other = obj as ExtractedDocument;
      return other != null && Equals(other, comp);
    }
    /// <summary>
    /// Follows the same order with ER equality. Elements of the three arrays are compared by their
    /// own equality, for example ExtractedImage.Equals.
    /// </summary>
    public bool Equals(ExtractedDocument obj) {
      return obj != null && DocKind.Equals(obj.DocKind) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(PageCountOption, obj.PageCountOption) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(TitleOption, obj.TitleOption) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ExtractedOutlineNode[]>(OutlineNodes, obj.OutlineNodes) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ExtractedSegment[]>(SegmentList, obj.SegmentList) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ExtractedImage[]>(ImageList, obj.ImageList);
    }
    public override sealed bool Equals(object obj) {
      return this.Equals(obj as ExtractedDocument);
    }
  }
  /// <summary>
  /// Holds query text, a TopK count and an optional file id. Unlike the other two records, its
  /// whole ordering is computed in this class.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class Query : IEquatable<Query>, IStructuralEquatable, IComparable<Query>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string QueryText;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int TopCount;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> FileIdOption;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Text { [DebuggerNonUserCode] get {
      return QueryText;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int TopK { [DebuggerNonUserCode] get {
      return TopCount;
    }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<string> FileId { [DebuggerNonUserCode] get {
      return FileIdOption;
    }
    }
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Query))]
    public Query(string text, int topK, FSharpOption<string> fileId) {
      QueryText = text;
      TopCount = topK;
      FileIdOption = fileId;
    }
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Query, string>, Unit, string, string, Query>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders by text with ordinal comparison, which ignores culture and is case-sensitive, then by
    /// TopK, then by FileId under F# generic comparison. The text result is returned as is, so
    /// callers should test only its sign. The TopK step builds -1, 0 or 1 from two tests instead of
    /// subtracting, so extreme values cannot overflow: 3 against 5 gives 0 - 1 = -1, and
    /// int.MinValue against 1 also gives -1.
    /// </summary>
    public int CompareTo(Query obj) {
      if (obj != null) {
        int a = string.CompareOrdinal(QueryText, obj.QueryText);
        if (a < 0) {
          return a;
        }
        if (a > 0) {
          return a;
        }
        int b = (TopCount > obj.TopCount ? 1 : 0) - (TopCount < obj.TopCount ? 1 : 0);
        if (b < 0) {
          return b;
        }
        if (b > 0) {
          return b;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, FileIdOption, obj.FileIdOption);
      }
      return 1;
    }
    public int CompareTo(object obj) {
      return CompareTo((Query) obj);
    }
    /// <summary>
    /// comp is used only in the FileId step. Text and TopK are compared exactly as in the typed
    /// overload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      Query other;
      other = (Query) obj;
      if (other != null) {
        int a = string.CompareOrdinal(QueryText, other.QueryText);
        if (a < 0) {
          return a;
        }
        if (a > 0) {
          return a;
        }
        int b = (TopCount > other.TopCount ? 1 : 0) - (TopCount < other.TopCount ? 1 : 0);
        if (b < 0) {
          return b;
        }
        if (b > 0) {
          return b;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, FileIdOption, other.FileIdOption);
      }
      return 1;
    }
    /// <summary>
    /// Hashes FileId first, then TopK, then Text, with the same step as the other records. A null
    /// text adds 0. Example: acc starts at 0, so the first step is -1640531527 plus the FileId
    /// hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      int acc;
      acc = 0;
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, FileIdOption) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (TopCount + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + ((QueryText == null ? 0 : QueryText.GetHashCode()) + ((acc << 6) + (acc >> 2)));
      return acc;
    }
    public override sealed int GetHashCode() {
      return ((IStructuralEquatable) this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Text is compared ordinally and TopK exactly, and only FileId goes through comp. These are
    /// the fields the hash uses, so equal queries hash alike.
    /// </summary>
    public bool Equals(Query obj, IEqualityComparer comp) {
      return obj != null && string.Equals(QueryText, obj.QueryText) && TopCount == obj.TopCount && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, FileIdOption, obj.FileIdOption);
    }
    /// <summary>
    /// Anything that is not a Query, including null, is unequal and does not throw.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      Query other;
      other = obj as Query;
      return other != null && Equals(other, comp);
    }
    /// <summary>
    /// Does the same checks as the comparer overload, but FileId uses ER equality with no comparer
    /// argument.
    /// </summary>
    public bool Equals(Query obj) {
      return obj != null && string.Equals(QueryText, obj.QueryText) && TopCount == obj.TopCount && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(FileIdOption, obj.FileIdOption);
    }
    public override sealed bool Equals(object obj) {
      return this.Equals(obj as Query);
    }
  }
}
