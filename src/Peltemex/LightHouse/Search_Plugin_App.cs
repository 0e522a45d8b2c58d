/*
 * Defines three immutable result shapes for a search: an image attached to a hit, a single hit
 * with file, location, score, excerpt and images, and a page of hits with a more-available flag
 * and an optional hint. Each follows F# record conventions, so F# code can treat it structurally,
 * with ordered fields, equality, hashing, ordering and %+A printing. SearchHitImage and
 * SearchResults implement comparison and hashing inline, while SearchHit forwards that work to
 * LightHouseComparers. The public members are read-only, and the constructors store arrays as
 * passed, without copying.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using App.Comparison;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse
{
    /// <summary>
    /// Marked as an F# record so that F# reflection and printing see its three fields in the order
    /// given by the Field indexes below.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SearchHitImage : IEquatable<SearchHitImage>, IStructuralEquatable, IComparable<SearchHitImage>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields are internal, so code in the same assembly can still change them after
        /// construction even though the public properties are getters only.
        /// </summary>
        internal string HashValue;
        internal int OrdinalValue;
        /// <summary>
        /// An F# option, so a missing caption is None rather than an empty string.
        /// </summary>
        internal FSharpOption<string> CaptionValue;

        /// <summary>
        /// The index is the field's position in the record, and F# structural printing uses that
        /// order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Hash { get { return HashValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Ordinal { get { return OrdinalValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<string> Caption { get { return CaptionValue; } }

        public SearchHitImage(string hash, int ordinal, FSharpOption<string> caption)
        {
            HashValue = hash;
            OrdinalValue = ordinal;
            CaptionValue = caption;
        }

        public override string ToString()
        {
            // Formats with F# structured printing (%+A), so the output lists each field by name.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SearchHitImage, string>>(
                new PrintfFormat<FSharpFunc<SearchHitImage, string>, Unit, string, string, SearchHitImage>("%+A")).Invoke(this);
        }

        public int CompareTo(SearchHitImage obj)
        {
            // Uses the F# generic comparer, so the Caption option is compared the way F# code
            // would compare it.
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException if obj is another type, while a null obj passes
            // through and is treated as smaller.
            return CompareTo((SearchHitImage)obj);
        }

        /// <summary>
        /// Orders by Hash, then Ordinal, then Caption, and returns the first non-zero step. A
        /// non-null record sorts after null.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (SearchHitImage)obj;
            if (other == null)
                return 1;

            // Ordinal string comparison is culture-independent, which keeps it consistent with the
            // string.Equals checks in Equals.
            int result = string.CompareOrdinal(HashValue, other.HashValue);
            if (result != 0)
                return result;

            // Yields -1, 0 or 1 without subtracting the ints, so it cannot overflow. For example,
            // 3 against 7 gives 0 - 1 = -1.
            result = (OrdinalValue > other.OrdinalValue ? 1 : 0) - (OrdinalValue < other.OrdinalValue ? 1 : 0);
            if (result != 0)
                return result;

            return LanguagePrimitives.GenericComparisonWithComparer(comp, CaptionValue, other.CaptionValue);
        }

        /// <summary>
        /// Folds the fields in reverse order (Caption, Ordinal, Hash) into one value. Because the
        /// seed is 0, the first step is just the constant plus the caption's hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Each step adds the constant and shifted copies of the running value, so the same
            // field values in different positions give different hashes.
            hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, CaptionValue) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (OrdinalValue + ((hash << 6) + (hash >> 2)));
            // Hash uses the string's own hash and not comp, and a null Hash contributes 0.
            int hashOfHash = HashValue == null ? 0 : HashValue.GetHashCode();
            hash = -1640531527 + (hashOfHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares with the same fields as CompareTo, so equal records compare as 0 under ordinal
        /// rules.
        /// </summary>
        public bool Equals(SearchHitImage obj, IEqualityComparer comp)
        {
            if (obj == null)
                return false;
            return string.Equals(HashValue, obj.HashValue)
                && OrdinalValue == obj.OrdinalValue
                && LanguagePrimitives.GenericEqualityWithComparer(comp, CaptionValue, obj.CaptionValue);
        }

        /// <summary>
        /// Returns false for null or for any object that is not a SearchHitImage, instead of
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as SearchHitImage;
            return other != null && Equals(other, comp);
        }

        public bool Equals(SearchHitImage obj)
        {
            if (obj == null)
                return false;
            return string.Equals(HashValue, obj.HashValue)
                && OrdinalValue == obj.OrdinalValue
                && LanguagePrimitives.GenericEqualityER(CaptionValue, obj.CaptionValue);
        }

        public override bool Equals(object obj)
        {
            var other = obj as SearchHitImage;
            return other != null && Equals(other);
        }
    }

    /// <summary>
    /// Holds one hit. Its comparison, hashing and equality go through LightHouseComparers, and
    /// field order is fixed by the Field indexes.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SearchHit : IEquatable<SearchHit>, IStructuralEquatable, IComparable<SearchHit>, IComparable, IStructuralComparable
    {
        internal string FileIdValue;
        internal string FileNameValue;
        internal string RefValue;
        internal string OutlinePathValue;
        /// <summary>
        /// Part of the structural comparison and equality along with every other field.
        /// </summary>
        internal double ScoreValue;
        internal string ExcerptValue;
        internal int TokenCountValue;
        /// <summary>
        /// Stored independently of Images. The constructor does not derive one from the other or
        /// check that they agree.
        /// </summary>
        internal bool HasImagesValue;
        /// <summary>
        /// The array is shared with the caller, so changing its elements later also changes this
        /// hit's equality and hash.
        /// </summary>
        internal SearchHitImage[] ImagesValue;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string FileId { get { return FileIdValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string FileName { get { return FileNameValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Ref { get { return RefValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string OutlinePath { get { return OutlinePathValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double Score { get { return ScoreValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Excerpt { get { return ExcerptValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public int TokenCount { get { return TokenCountValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public bool HasImages { get { return HasImagesValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public SearchHitImage[] Images { get { return ImagesValue; } }

        public SearchHit(string fileId, string fileName, string @ref, string outlinePath,
                double score, string excerpt, int tokenCount, bool hasImages,
                SearchHitImage[] images)
        {
            FileIdValue = fileId;
            FileNameValue = fileName;
            RefValue = @ref;
            OutlinePathValue = outlinePath;
            ScoreValue = score;
            ExcerptValue = excerpt;
            TokenCountValue = tokenCount;
            HasImagesValue = hasImages;
            ImagesValue = images;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SearchHit, string>>(
                new PrintfFormat<FSharpFunc<SearchHit, string>, Unit, string, string, SearchHit>("%+A")).Invoke(this);
        }

        public int CompareTo(SearchHit obj)
        {
            // Passes null as the last argument, and the result rests entirely on
            // LightHouseComparers.
            return LightHouseComparers.CompareSearchHit(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((SearchHit)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // A null obj casts to null, and both the cast value and the raw object are passed on.
            // An object of another type throws here.
            var other = (SearchHit)obj;
            return LightHouseComparers.CompareSearchHitObjectWith(comp, this, obj, other, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return LightHouseComparers.GetSearchHitHashCode(comp, this, null);
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(SearchHit obj, IEqualityComparer comp)
        {
            if (obj == null)
                return false;
            return LightHouseComparers.SearchHitEqualsWith(this, obj, comp, null);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as SearchHit;
            return other != null && Equals(other, comp);
        }

        public bool Equals(SearchHit obj)
        {
            if (obj == null)
                return false;
            // FileId is checked first with ordinal equality, so hits in different files return
            // false before the helper is called.
            return string.Equals(FileIdValue, obj.FileIdValue)
                && LightHouseComparers.SearchHitEqualsER(this, obj, null);
        }

        public override bool Equals(object obj)
        {
            var other = obj as SearchHit;
            return other != null && Equals(other);
        }
    }

    /// <summary>
    /// One page of hits plus whether more are available and an optional hint.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SearchResults : IEquatable<SearchResults>, IStructuralEquatable, IComparable<SearchResults>, IComparable, IStructuralComparable
    {
        internal SearchHit[] ResultsValue;
        /// <summary>
        /// In ordering, true sorts after false.
        /// </summary>
        internal bool MoreAvailableValue;
        internal FSharpOption<string> HintValue;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SearchHit[] Results { get { return ResultsValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool MoreAvailable { get { return MoreAvailableValue; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<string> Hint { get { return HintValue; } }

        public SearchResults(SearchHit[] results, bool moreAvailable, FSharpOption<string> hint)
        {
            ResultsValue = results;
            MoreAvailableValue = moreAvailable;
            HintValue = hint;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SearchResults, string>>(
                new PrintfFormat<FSharpFunc<SearchResults, string>, Unit, string, string, SearchResults>("%+A")).Invoke(this);
        }

        public int CompareTo(SearchResults obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((SearchResults)obj);
        }

        /// <summary>
        /// Orders by Results, then MoreAvailable, then Hint. Results is compared with F# generic
        /// comparison, which in turn reaches each SearchHit's comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (SearchResults)obj;
            if (other == null)
                return 1;

            int result = LanguagePrimitives.GenericComparisonWithComparer(comp, ResultsValue, other.ResultsValue);
            if (result != 0)
                return result;

            // Maps the bools to 1 or 0 before subtracting. For example, true against false gives 1
            // - 0 = 1, and equal flags give 0 so Hint decides.
            result = (MoreAvailableValue ? 1 : 0) - (other.MoreAvailableValue ? 1 : 0);
            if (result != 0)
                return result;

            return LanguagePrimitives.GenericComparisonWithComparer(comp, HintValue, other.HintValue);
        }

        /// <summary>
        /// Uses the same mixing as SearchHitImage, folding Hint, then MoreAvailable as 1 or 0, then
        /// Results.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, HintValue) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((MoreAvailableValue ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // The Results array is hashed through comp, so each SearchHit's hash contributes.
            hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, ResultsValue) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(SearchResults obj, IEqualityComparer comp)
        {
            if (obj == null)
                return false;
            // The fields are checked in declaration order, and the check stops at the first one
            // that differs.
            return LanguagePrimitives.GenericEqualityWithComparer(comp, ResultsValue, obj.ResultsValue)
                && MoreAvailableValue == obj.MoreAvailableValue
                && LanguagePrimitives.GenericEqualityWithComparer(comp, HintValue, obj.HintValue);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as SearchResults;
            return other != null && Equals(other, comp);
        }

        public bool Equals(SearchResults obj)
        {
            if (obj == null)
                return false;
            // Uses the ER form without a comparer, which is the variant that IEquatable and the
            // object Equals override reach.
            return LanguagePrimitives.GenericEqualityER(ResultsValue, obj.ResultsValue)
                && MoreAvailableValue == obj.MoreAvailableValue
                && LanguagePrimitives.GenericEqualityER(HintValue, obj.HintValue);
        }

        public override bool Equals(object obj)
        {
            var other = obj as SearchResults;
            return other != null && Equals(other);
        }
    }
}
