/*
 * Defines two comparable types for a document index: OutlineNodeType, a closed set of five outline
 * node kinds, and Document, a ten-field record describing one ingested file. OutlineNodeType keeps
 * one shared instance per kind and an integer tag, and it orders, hashes and tests equality by
 * that tag alone. Document orders by id, file hash, path, kind and size, then passes any remaining
 * tie to LightHouseComparers. Its equality and hashing use all ten fields. The parameterless
 * GetHashCode overrides call the comparer-taking overloads with F#'s generic equality comparer, so
 * both hashing paths give the same result.
 */
using System;
using System.Collections;
using App.Comparison;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class OutlineNodeType : IEquatable<OutlineNodeType>, IStructuralEquatable, IComparable<OutlineNodeType>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Holds the kind as one of the Tags values, 0 to 4; ordering, hashing and equality read
        /// only this field.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// These constants match the tag stored in each shared instance, so callers can switch on
        /// Tag instead of testing the Is properties one by one.
        /// </summary>
        public static class Tags
        {
            public const int Section = 0;
            public const int Page = 1;
            public const int Sheet = 2;
            public const int Slide = 3;
            public const int Heading = 4;
        }

        /// <summary>
        /// Each kind has one shared instance that the static properties return, so reference
        /// equality also holds for the built-in kinds. Equals still compares tags, which covers any
        /// instance made through the internal constructor.
        /// </summary>
        internal static readonly OutlineNodeType _unique_Section = new OutlineNodeType(0);
        internal static readonly OutlineNodeType _unique_Page = new OutlineNodeType(1);
        internal static readonly OutlineNodeType _unique_Sheet = new OutlineNodeType(2);
        internal static readonly OutlineNodeType _unique_Slide = new OutlineNodeType(3);
        internal static readonly OutlineNodeType _unique_Heading = new OutlineNodeType(4);

        internal OutlineNodeType(int _tag)
        {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static OutlineNodeType Section => _unique_Section;
        public bool IsSection => Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static OutlineNodeType Page => _unique_Page;
        public bool IsPage => Tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static OutlineNodeType Sheet => _unique_Sheet;
        public bool IsSheet => Tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static OutlineNodeType Slide => _unique_Slide;
        public bool IsSlide => Tag == 3;

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static OutlineNodeType Heading => _unique_Heading;
        public bool IsHeading => Tag == 4;

        /// <summary>
        /// The Is properties test this value, so a kind whose tag lies outside 0 to 4 answers false
        /// to all of them.
        /// </summary>
        public int Tag => _tag;

        /// <summary>
        /// Formats through F#'s "%+A" printf pattern, so the text is the structured F# rendering of
        /// the case.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OutlineNodeType, string>>(
                new PrintfFormat<FSharpFunc<OutlineNodeType, string>, Unit, string, string, OutlineNodeType>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Tags range from 0 to 4, so a plain subtraction cannot overflow: Heading against Page
        /// gives 4 - 1 = 3, and the reverse gives -3.
        /// </summary>
        public int CompareTo(OutlineNodeType obj)
        {
            // Any instance sorts after null.
            if (obj == null)
            {
                return 1;
            }
            return _tag - obj._tag;
        }

        /// <summary>
        /// A null argument casts to null and returns 1; an argument of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((OutlineNodeType)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((OutlineNodeType)obj);
        }

        /// <summary>
        /// The tag itself is the hash, so the five kinds hash to 0 through 4 whatever comparer is
        /// passed.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(OutlineNodeType obj, IEqualityComparer comp)
        {
            return obj != null && _tag == obj._tag;
        }

        /// <summary>
        /// Any object that is not an OutlineNodeType, including null, is unequal rather than an
        /// error.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            OutlineNodeType other = obj as OutlineNodeType;
            return other != null && Equals(other, comp);
        }

        public bool Equals(OutlineNodeType obj)
        {
            return obj != null && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            OutlineNodeType other = obj as OutlineNodeType;
            return other != null && Equals(other);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Document : IEquatable<Document>, IStructuralEquatable, IComparable<Document>, IComparable, IStructuralComparable
    {
        internal long documentId;
        internal string fileHashValue;
        internal string originalPathValue;
        internal FileKind docKind;
        internal long sizeInBytes;
        /// <summary>
        /// An empty FSharpOption means the count is not known; it is not the same as zero.
        /// </summary>
        internal FSharpOption<int> pageOrSheetCount;
        internal FSharpOption<string> titleValue;
        internal FSharpOption<string> summaryValue;
        internal string indexerVersionValue;
        internal DateTime ingestedTime;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public long Id => documentId;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string FileHash => fileHashValue;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string OriginalPath => originalPathValue;
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FileKind DocType => docKind;
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public long SizeBytes => sizeInBytes;
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<int> PageOrSheetCnt => pageOrSheetCount;
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<string> Title => titleValue;
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<string> SummaryText => summaryValue;
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public string IndexerVersion => indexerVersionValue;
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public DateTime IngestedAt => ingestedTime;

        /// <summary>
        /// Stores each argument as given, with no validation, so null strings are kept and later
        /// compare or hash as null.
        /// </summary>
        public Document(long id, string fileHash, string originalPath, FileKind docType, long sizeBytes, FSharpOption<int> pageOrSheetCnt, FSharpOption<string> title, FSharpOption<string> summaryText, string indexerVersion, DateTime ingestedAt)
        {
            documentId = id;
            fileHashValue = fileHash;
            originalPathValue = originalPath;
            docKind = docType;
            sizeInBytes = sizeBytes;
            pageOrSheetCount = pageOrSheetCnt;
            titleValue = title;
            summaryValue = summaryText;
            indexerVersionValue = indexerVersion;
            ingestedTime = ingestedAt;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Document, string>>(
                new PrintfFormat<FSharpFunc<Document, string>, Unit, string, string, Document>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Returns -1, 0 or 1 without subtracting, because long differences can overflow an int.
        /// For left 5 and right 9 it gives 0 - 1 = -1.
        /// </summary>
        private static int CompareLong(long left, long right)
        {
            return (left > right ? 1 : 0) - (left < right ? 1 : 0);
        }

        /// <summary>
        /// Compares field by field and stops at the first difference: id, then file hash, then
        /// path, then kind, then size.
        /// </summary>
        public int CompareTo(Document obj)
        {
            if (obj == null)
            {
                return 1;
            }
            int result = CompareLong(documentId, obj.documentId);
            if (result != 0)
            {
                return result;
            }
            // CompareOrdinal orders by raw character code, so the order does not depend on
            // culture, and a null string sorts before a non-null one.
            result = string.CompareOrdinal(fileHashValue, obj.fileHashValue);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(originalPathValue, obj.originalPathValue);
            if (result != 0)
            {
                return result;
            }
            result = docKind.CompareTo((object)obj.docKind, LanguagePrimitives.GenericComparer);
            if (result != 0)
            {
                return result;
            }
            result = CompareLong(sizeInBytes, obj.sizeInBytes);
            if (result != 0)
            {
                return result;
            }
            // Only documents that match on all five leading fields get here; the tie is settled by
            // LightHouseComparers.CompareDocument, called with a null third argument.
            return LightHouseComparers.CompareDocument(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((Document)obj);
        }

        /// <summary>
        /// Same sequence as the typed CompareTo, but the kind comparison and the final tie-break
        /// get the caller's comparer instead of the generic one.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Document other = (Document)obj;
            if (other == null)
            {
                return 1;
            }
            int result = CompareLong(documentId, other.documentId);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(fileHashValue, other.fileHashValue);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(originalPathValue, other.originalPathValue);
            if (result != 0)
            {
                return result;
            }
            result = docKind.CompareTo((object)other.docKind, comp);
            if (result != 0)
            {
                return result;
            }
            result = CompareLong(sizeInBytes, other.sizeInBytes);
            if (result != 0)
            {
                return result;
            }
            return LightHouseComparers.CompareDocumentWith(comp, this, other, null);
        }

        /// <summary>
        /// Mixes the running hash with shifted copies of itself before adding the next value and a
        /// fixed constant. For example, hash 0 and value 5 give -1640531527 + 5 + 0 = -1640531522.
        /// </summary>
        private static int Combine(int hash, int value)
        {
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        private static int HashString(string value)
        {
            return value == null ? 0 : value.GetHashCode();
        }

        /// <summary>
        /// Folds the high 32 bits into the low 32 bits so both halves affect the hash. For example,
        /// 4294967298 gives low part 2 XOR high part 1 = 3.
        /// </summary>
        private static int HashLong(long value)
        {
            return (int)value ^ (int)(value >> 32);
        }

        /// <summary>
        /// Folds in all ten fields, from ingestedTime back to documentId. Because Combine depends
        /// on order, moving a line here changes every hash value. The set of fields matches those
        /// compared in Equals, so equal documents hash equally.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            // Starting at zero, the first Combine call contributes only the constant plus the
            // ingestedTime hash.
            int hash = 0;
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, ingestedTime));
            hash = Combine(hash, HashString(indexerVersionValue));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, summaryValue));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, titleValue));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, pageOrSheetCount));
            hash = Combine(hash, HashLong(sizeInBytes));
            hash = Combine(hash, docKind.GetHashCode(comp));
            hash = Combine(hash, HashString(originalPathValue));
            hash = Combine(hash, HashString(fileHashValue));
            hash = Combine(hash, HashLong(documentId));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The option fields and the kind go through the supplied comparer, while the strings use
        /// ordinal string.Equals and the time uses DateTime.Equals.
        /// </summary>
        public bool Equals(Document obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            return documentId == obj.documentId
                && string.Equals(fileHashValue, obj.fileHashValue)
                && string.Equals(originalPathValue, obj.originalPathValue)
                && docKind.Equals(obj.docKind, comp)
                && sizeInBytes == obj.sizeInBytes
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, pageOrSheetCount, obj.pageOrSheetCount)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, titleValue, obj.titleValue)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, summaryValue, obj.summaryValue)
                && string.Equals(indexerVersionValue, obj.indexerVersionValue)
                && DateTime.Equals(ingestedTime, obj.ingestedTime);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            Document other = obj as Document;
            return other != null && Equals(other, comp);
        }

        /// <summary>
        /// Uses the same fields as the comparer overload but F#'s default equality for the options
        /// and the kind, so it needs no comparer argument.
        /// </summary>
        public bool Equals(Document obj)
        {
            if (obj == null)
            {
                return false;
            }
            return documentId == obj.documentId
                && string.Equals(fileHashValue, obj.fileHashValue)
                && string.Equals(originalPathValue, obj.originalPathValue)
                && docKind.Equals(obj.docKind)
                && sizeInBytes == obj.sizeInBytes
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(pageOrSheetCount, obj.pageOrSheetCount)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(titleValue, obj.titleValue)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(summaryValue, obj.summaryValue)
                && string.Equals(indexerVersionValue, obj.indexerVersionValue)
                && DateTime.Equals(ingestedTime, obj.ingestedTime);
        }

        public override bool Equals(object obj)
        {
            Document other = obj as Document;
            return other != null && Equals(other);
        }
    }
}
