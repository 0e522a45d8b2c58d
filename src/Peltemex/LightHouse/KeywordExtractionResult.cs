/*
 * Holds a document's optional topic and its keyword array, with equality, hashing and ordering.
 * These operations all run through F# LanguagePrimitives helpers that treat the option and the
 * string array by content rather than by reference. The object and typed overloads funnel into
 * comparer-taking versions. Ordering defaults to GenericComparer and hashing to
 * GenericEqualityComparer.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse
{
    /// <summary>Result of keyword extraction from a document</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class KeywordExtractionResult : IEquatable<KeywordExtractionResult>, IStructuralEquatable, IComparable<KeywordExtractionResult>, IComparable, IStructuralComparable
    {
        internal FSharpOption<string> topicText;
        /// <summary>
        /// Kept by reference, not copied, so later changes by the caller to the array show through
        /// Keywords and alter equality and hash.
        /// </summary>
        internal string[] keywordList;

        /// <summary>
        /// No null checks: a null topic or keyword array is stored as given.
        /// </summary>
        public KeywordExtractionResult(FSharpOption<string> topic, string[] keywords)
        {
            topicText = topic;
            keywordList = keywords;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<string> Topic => topicText;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string[] Keywords => keywordList;

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<KeywordExtractionResult, string>, Unit, string, string, KeywordExtractionResult>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<KeywordExtractionResult, string>>(format).Invoke(this);
        }

        public int CompareTo(KeywordExtractionResult obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((KeywordExtractionResult)obj);
        }

        /// <summary>
        /// A non-KeywordExtractionResult argument throws InvalidCastException; null reaches the
        /// private overload and returns 1.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((KeywordExtractionResult)obj, comp);
        }

        private int CompareTo(KeywordExtractionResult other, IComparer comp)
        {
            // Every instance orders after a null argument.
            if (other == null)
            {
                return 1;
            }

            // Topic decides first; under F# option ordering None sorts before any Some.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, topicText, other.topicText);
            if (result != 0)
            {
                return result;
            }

            // Keywords only break ties; F# array comparison checks length before elements, so
            // ["z"] sorts before ["a", "b"].
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, keywordList, other.keywordList);
        }

        /// <summary>
        /// Folds keywords, then topic, into the running value; reordering these lines changes every
        /// hash, and the same comparer is passed to both field hashes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, keywordList) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, topicText) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Both fields hold strings, so hashing with this comparer stays consistent with
        /// Equals(obj).
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// A null obj gives false; both fields must match under the given comparer.
        /// </summary>
        public bool Equals(KeywordExtractionResult obj, IEqualityComparer comp)
        {
            return obj != null
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, topicText, obj.topicText)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, keywordList, obj.keywordList);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is KeywordExtractionResult other && Equals(other, comp);
        }

        /// <summary>
        /// F# ER equality compares the arrays element by element, and two null arrays count as
        /// equal.
        /// </summary>
        public bool Equals(KeywordExtractionResult obj)
        {
            return obj != null
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(topicText, obj.topicText)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(keywordList, obj.keywordList);
        }

        public override bool Equals(object obj)
        {
            return obj is KeywordExtractionResult other && Equals(other);
        }
    }
}
