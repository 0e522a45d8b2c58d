/*
 * Supplies ordering, equality and hash functions for the record types Document, Chunk,
 * ExtractedChunk, ExtractedImage, ExtractedDocument and SearchHit. Each ordering compares fields
 * one after another and returns the first nonzero result, so earlier fields decide and later ones
 * only break ties. Each type has a plain ordering and a With ordering that takes an IComparer.
 * Plain forms pass LanguagePrimitives.GenericComparer for their F# option, array and format
 * fields, and With forms pass the caller's comparer there, while strings, ints, bools and
 * DateTimes are compared directly in both. Chunk and SearchHit also get shift-and-add hash
 * functions, and SearchHit gets two equality tests that treat a NaN score differently.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace App.Comparison
{
    /// <summary>
    /// Holds no fields. Each method reads only its arguments, and the Unit parameters carry no
    /// data.
    /// </summary>
    internal static class LightHouseComparers
    {
        /// <summary>
        /// Orders documents by page or sheet count, then title, then summary, then indexer version,
        /// then ingestion time. The three option fields go through F# generic comparison, where
        /// None sorts before any Some, so a document with no page count comes before one with Some
        /// 1. Both arguments are dereferenced, so neither may be null.
        /// </summary>
        internal static int CompareDocument(global::Peltemex.LightHouse.Document @this, global::Peltemex.LightHouse.Document obj, Unit unitVar)
        {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, @this.pageOrSheetCount, obj.pageOrSheetCount);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            // Title only matters when the page counts tie.
            int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, @this.titleValue, obj.titleValue);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, @this.summaryValue, obj.summaryValue);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4;
            // CompareOrdinal compares UTF-16 code units, so "B" (66) sorts before "a" (97), and a
            // null version sorts before any non-null one. Only the sign of the result is used.
            num4 = string.CompareOrdinal(@this.indexerVersionValue, obj.indexerVersionValue);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            // DateTime.Compare looks only at Ticks, so two times with equal ticks but a different
            // Kind compare as equal.
            return DateTime.Compare(@this.ingestedTime, obj.ingestedTime);
        }

        /// <summary>
        /// Uses the same field order as CompareDocument. Here comp reaches only the three option
        /// fields, while the version string and the time are compared the same fixed way as in the
        /// plain form.
        /// </summary>
        internal static int CompareDocumentWith(IComparer comp, global::Peltemex.LightHouse.Document @this, global::Peltemex.LightHouse.Document objTemp, Unit unitVar)
        {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, @this.pageOrSheetCount, objTemp.pageOrSheetCount);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, @this.titleValue, objTemp.titleValue);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, @this.summaryValue, objTemp.summaryValue);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4 = string.CompareOrdinal(@this.indexerVersionValue, objTemp.indexerVersionValue);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            return DateTime.Compare(@this.ingestedTime, objTemp.ingestedTime);
        }

        /// <summary>
        /// n carries the result of an earlier comparison made by the caller. A nonzero n is
        /// returned as is, and only 0 lets the comparison go on to the locator, ordinal,
        /// token count and text.
        /// </summary>
        internal static int CompareChunk(global::Peltemex.LightHouse.Chunk @this, global::Peltemex.LightHouse.Chunk obj, int n, Unit unitVar)
        {
            // Any nonzero n ends the comparison early. Only 0 falls through.
            if (n != 0)
            {
                return n;
            }
            int num;
            // The locator is the first key once n is 0, so chunks group by locator before their
            // ordinals are looked at.
            num = string.CompareOrdinal(@this.refLocatorValue, obj.refLocatorValue);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2;
            int num3 = @this.ordinalValue;
            int num4 = obj.ordinalValue;
            // Builds -1, 0 or 1 from two tests instead of subtracting, so extreme values cannot
            // overflow. For int.MaxValue against -1, plain subtraction would wrap to a negative
            // number, but this gives 1 - 0 = 1.
            num2 = ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            // The token count breaks ties between chunks with equal locator and ordinal, so a
            // chunk with 12 tokens sorts before one with 40.
            num4 = @this.tokenCountValue;
            int num5 = obj.tokenCountValue;
            num3 = ((num4 > num5) ? 1 : 0) - ((num4 < num5) ? 1 : 0);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            // The text is the last key, so only chunks that match on every earlier field are
            // ordered by their content.
            return string.CompareOrdinal(@this.textValue, obj.textValue);
        }

        /// <summary>
        /// CompareChunk starts from an n that the caller supplies, but this form computes its own
        /// first key from the optional outline id, compared through comp. It then goes on with the
        /// same four keys as CompareChunk.
        /// </summary>
        internal static int CompareChunkWith(IComparer comp, global::Peltemex.LightHouse.Chunk @this, global::Peltemex.LightHouse.Chunk objTemp, Unit unitVar)
        {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<long>>(comp, @this.outlineIdValue, objTemp.outlineIdValue);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            // The locator and the keys after it are compared directly and never see comp.
            int num2 = string.CompareOrdinal(@this.refLocatorValue, objTemp.refLocatorValue);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3;
            int num4 = @this.ordinalValue;
            int num5 = objTemp.ordinalValue;
            num3 = ((num4 > num5) ? 1 : 0) - ((num4 < num5) ? 1 : 0);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            num5 = @this.tokenCountValue;
            int num6 = objTemp.tokenCountValue;
            num4 = ((num5 > num6) ? 1 : 0) - ((num5 < num6) ? 1 : 0);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            return string.CompareOrdinal(@this.textValue, objTemp.textValue);
        }

        /// <summary>
        /// Folds seven fields into one int. At each step num becomes the constant plus the field's
        /// hash plus (num &lt;&lt; 6) + (num &gt;&gt; 2), so every result depends on all earlier
        /// fields and on their order. The fold also takes in documentIdValue and idValue, which
        /// neither chunk ordering reads.
        /// </summary>
        internal static int GetChunkHashCode(IEqualityComparer comp, global::Peltemex.LightHouse.Chunk @this, Unit unitVar)
        {
            int num = 0;
            int num2 = -1640531527;
            string text = @this.textValue;
            int num3;
            // A null text hashes as 0 rather than throwing.
            if (text == null)
            {
                num3 = 0;
            }
            else
            {
                num3 = text.GetHashCode();
            }
            // num is still 0 here, so both shift terms are 0 and num becomes the constant plus the
            // text hash. With a null text that is -1640531527.
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            // Int fields enter as their own value, so a token count of 5 adds 5 to the shifted
            // mix.
            num = -1640531527 + (@this.tokenCountValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.ordinalValue + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            text = @this.refLocatorValue;
            int num5;
            if (text == null)
            {
                num5 = 0;
            }
            else
            {
                num5 = text.GetHashCode();
            }
            num = num4 + (num5 + ((num << 6) + (num >> 2)));
            // The optional outline id is hashed through comp, so this part of the result depends
            // on the equality comparer the caller passes.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<long>>(comp, @this.outlineIdValue) + ((num << 6) + (num >> 2)));
            int num6 = -1640531527;
            long longValue = @this.documentIdValue;
            // Folds the 64-bit id to 32 bits by XOR of its low and high halves. 0x1_0000_0002
            // gives 2 ^ 1 = 3, and -1 gives -1 ^ -1 = 0.
            num = num6 + (((int)longValue ^ (int)(longValue >> 32)) + ((num << 6) + (num >> 2)));
            int num7 = -1640531527;
            longValue = @this.idValue;
            num = num7 + (((int)longValue ^ (int)(longValue >> 32)) + ((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// This mirrors CompareChunk for extracted chunks: a nonzero n from the caller wins, and
        /// otherwise the fields are compared in the same order.
        /// </summary>
        internal static int CompareExtractedChunk(global::Peltemex.LightHouse.ExtractedChunk @this, global::Peltemex.LightHouse.ExtractedChunk obj, int n, Unit unitVar)
        {
            if (n != 0)
            {
                return n;
            }
            int num;
            num = string.CompareOrdinal(@this.refLocator, obj.refLocator);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2;
            int num3 = @this.ordinal;
            int num4 = obj.ordinal;
            // Uses the same sign-only idiom as CompareChunk, so ordinals near int.MinValue and
            // int.MaxValue still compare correctly.
            num2 = ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            num4 = @this.tokenCount;
            int num5 = obj.tokenCount;
            num3 = ((num4 > num5) ? 1 : 0) - ((num4 < num5) ? 1 : 0);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            // Text is the final key here too. Two null texts give 0, and null sorts before any
            // string.
            return string.CompareOrdinal(@this.text, obj.text);
        }

        /// <summary>
        /// The optional outline index comes first here, compared through comp. The remaining keys
        /// and their order match CompareExtractedChunk.
        /// </summary>
        internal static int CompareExtractedChunkWith(IComparer comp, global::Peltemex.LightHouse.ExtractedChunk @this, global::Peltemex.LightHouse.ExtractedChunk objTemp, Unit unitVar)
        {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, @this.outlineIndex, objTemp.outlineIndex);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            // The locator is compared ordinally, whatever comp is.
            int num2 = string.CompareOrdinal(@this.refLocator, objTemp.refLocator);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3;
            int num4 = @this.ordinal;
            int num5 = objTemp.ordinal;
            num3 = ((num4 > num5) ? 1 : 0) - ((num4 < num5) ? 1 : 0);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            num5 = @this.tokenCount;
            int num6 = objTemp.tokenCount;
            num4 = ((num5 > num6) ? 1 : 0) - ((num5 < num6) ? 1 : 0);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            return string.CompareOrdinal(@this.text, objTemp.text);
        }

        /// <summary>
        /// Orders images by format, width, height, locator, then ordinal index. The format goes
        /// through its own CompareTo with the generic comparer. The two optional sizes go through
        /// F# generic comparison, so an image with no width sorts before one with any width.
        /// </summary>
        internal static int CompareExtractedImage(global::Peltemex.LightHouse.ExtractedImage @this, global::Peltemex.LightHouse.ExtractedImage obj, Unit unitVar)
        {
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            global::Peltemex.LightHouse.ImageFormat format = @this.FormatKind;
            global::Peltemex.LightHouse.ImageFormat otherFormat = obj.FormatKind;
            num = format.CompareTo((object)otherFormat, genericComparer);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            // Width is compared before height, so a 100x900 image sorts before a 200x10 one.
            int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, @this.WidthOption, obj.WidthOption);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, @this.HeightOption, obj.HeightOption);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4 = string.CompareOrdinal(@this.LocatorText, obj.LocatorText);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            int num5 = @this.OrdinalIndex;
            int num6 = obj.OrdinalIndex;
            // The last key returns -1, 0 or 1 directly. Ordinals 3 and 7 give 0 - 1 = -1.
            return ((num5 > num6) ? 1 : 0) - ((num5 < num6) ? 1 : 0);
        }

        /// <summary>
        /// Uses the same key order as CompareExtractedImage, but comp is handed to the format's
        /// CompareTo and to the two option comparisons.
        /// </summary>
        internal static int CompareExtractedImageWith(IComparer comp, global::Peltemex.LightHouse.ExtractedImage @this, global::Peltemex.LightHouse.ExtractedImage objTemp, Unit unitVar)
        {
            int num;
            global::Peltemex.LightHouse.ImageFormat format = @this.FormatKind;
            global::Peltemex.LightHouse.ImageFormat otherFormat = objTemp.FormatKind;
            num = format.CompareTo((object)otherFormat, comp);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, @this.WidthOption, objTemp.WidthOption);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, @this.HeightOption, objTemp.HeightOption);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4 = string.CompareOrdinal(@this.LocatorText, objTemp.LocatorText);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            int num5 = @this.OrdinalIndex;
            int num6 = objTemp.OrdinalIndex;
            return ((num5 > num6) ? 1 : 0) - ((num5 < num6) ? 1 : 0);
        }

        /// <summary>
        /// Orders extracted documents by page count, then title, then the outline node, segment and
        /// image arrays. Each goes through F# generic comparison with GenericComparer, and the
        /// arrays are compared structurally by their elements rather than by reference.
        /// </summary>
        internal static int CompareExtractedDocument(global::Peltemex.LightHouse.ExtractedDocument @this, global::Peltemex.LightHouse.ExtractedDocument obj, Unit unitVar)
        {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, @this.PageCountOption, obj.PageCountOption);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, @this.TitleOption, obj.TitleOption);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            // The outline arrays are only reached when page count and title both tie, and the
            // images only when everything before them ties.
            int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Peltemex.LightHouse.ExtractedOutlineNode[]>(LanguagePrimitives.GenericComparer, @this.OutlineNodes, obj.OutlineNodes);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Peltemex.LightHouse.ExtractedSegment[]>(LanguagePrimitives.GenericComparer, @this.SegmentList, obj.SegmentList);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Peltemex.LightHouse.ExtractedImage[]>(LanguagePrimitives.GenericComparer, @this.ImageList, obj.ImageList);
        }

        /// <summary>
        /// Uses the same five keys in the same order as CompareExtractedDocument, with comp passed
        /// down into the option and array comparisons.
        /// </summary>
        internal static int CompareExtractedDocumentWith(IComparer comp, global::Peltemex.LightHouse.ExtractedDocument @this, global::Peltemex.LightHouse.ExtractedDocument objTemp, Unit unitVar)
        {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, @this.PageCountOption, objTemp.PageCountOption);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, @this.TitleOption, objTemp.TitleOption);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Peltemex.LightHouse.ExtractedOutlineNode[]>(comp, @this.OutlineNodes, objTemp.OutlineNodes);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Peltemex.LightHouse.ExtractedSegment[]>(comp, @this.SegmentList, objTemp.SegmentList);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Peltemex.LightHouse.ExtractedImage[]>(comp, @this.ImageList, objTemp.ImageList);
        }

        /// <summary>
        /// Compares the fields that follow the file identity: score, then excerpt, token count,
        /// image flag and image array. CompareSearchHit calls it only once its four identity
        /// strings tie. A lower score sorts first, so 0.2 comes before 0.9.
        /// </summary>
        internal static int CompareSearchHitByScore(global::Peltemex.LightHouse.SearchHit @this, global::Peltemex.LightHouse.SearchHit obj, Unit unitVar)
        {
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            double score = @this.ScoreValue;
            double otherScore = obj.ScoreValue;
            int num2;
            // Each pair of ordinary numbers is settled by one of the three direct tests. The final
            // else is reached only when at least one score is NaN, because NaN fails <, > and ==
            // alike. That case is handed to the generic comparer.
            if (score < otherScore)
            {
                num2 = -1;
            }
            else if (score > otherScore)
            {
                num2 = 1;
            }
            else if (score == otherScore)
            {
                num2 = 0;
            }
            else
            {
                num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, score, otherScore);
            }

            num = num2;
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            // The excerpt is compared ordinally and decides only between equal scores.
            int num3 = string.CompareOrdinal(@this.ExcerptValue, obj.ExcerptValue);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4;
            int num5 = @this.TokenCountValue;
            int num6 = obj.TokenCountValue;
            num4 = ((num5 > num6) ? 1 : 0) - ((num5 < num6) ? 1 : 0);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            bool hasImages = @this.HasImagesValue;
            bool otherHasImages = obj.HasImagesValue;
            // false sorts before true. false against true gives 0 - 1 = -1.
            num5 = ((hasImages ? 1 : 0) - (otherHasImages ? 1 : 0));
            if (num5 < 0)
            {
                return num5;
            }
            if (num5 > 0)
            {
                return num5;
            }
            // The image arrays are the last key, compared structurally through F# generic
            // comparison.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Peltemex.LightHouse.SearchHitImage[]>(LanguagePrimitives.GenericComparer, @this.ImagesValue, obj.ImagesValue);
        }

        /// <summary>
        /// Full ordering of hits. File id, file name, reference and outline path come first, each
        /// compared ordinally, and CompareSearchHitByScore decides only when all four match. So
        /// hits from different files are never ordered by score.
        /// </summary>
        internal static int CompareSearchHit(global::Peltemex.LightHouse.SearchHit @this, global::Peltemex.LightHouse.SearchHit obj, Unit unitVar)
        {
            // A null obj gives 1, so null sorts before any hit. @this is read without a null
            // check.
            if (obj != null)
            {
                int num;
                num = string.CompareOrdinal(@this.FileIdValue, obj.FileIdValue);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = string.CompareOrdinal(@this.FileNameValue, obj.FileNameValue);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                int num3 = string.CompareOrdinal(@this.RefValue, obj.RefValue);
                if (num3 < 0)
                {
                    return num3;
                }
                if (num3 > 0)
                {
                    return num3;
                }
                int num4 = string.CompareOrdinal(@this.OutlinePathValue, obj.OutlinePathValue);
                if (num4 < 0)
                {
                    return num4;
                }
                if (num4 > 0)
                {
                    return num4;
                }
                // null fills the Unit parameter, which the callee never reads.
                return CompareSearchHitByScore(@this, obj, null);
            }
            return 1;
        }

        /// <summary>
        /// Compares the same score and content fields as CompareSearchHitByScore, but uses comp for
        /// a NaN score and for the image array. It does not look at the four identity strings.
        /// CompareSearchHitObjectWith compares those before it calls this.
        /// </summary>
        internal static int CompareSearchHitWith(IComparer comp, global::Peltemex.LightHouse.SearchHit @this, global::Peltemex.LightHouse.SearchHit objTemp, Unit unitVar)
        {
            int num;
            double score = @this.ScoreValue;
            double otherScore = objTemp.ScoreValue;
            int num2;
            if (score < otherScore)
            {
                num2 = -1;
            }
            else if (score > otherScore)
            {
                num2 = 1;
            }
            else if (score == otherScore)
            {
                num2 = 0;
            }
            else
            {
                // Reached only with a NaN on at least one side, so the result for NaN comes from
                // comp.
                num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, score, otherScore);
            }

            num = num2;
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num3 = string.CompareOrdinal(@this.ExcerptValue, objTemp.ExcerptValue);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4;
            int num5 = @this.TokenCountValue;
            int num6 = objTemp.TokenCountValue;
            num4 = ((num5 > num6) ? 1 : 0) - ((num5 < num6) ? 1 : 0);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            bool hasImages = @this.HasImagesValue;
            bool otherHasImages = objTemp.HasImagesValue;
            num5 = ((hasImages ? 1 : 0) - (otherHasImages ? 1 : 0));
            if (num5 < 0)
            {
                return num5;
            }
            if (num5 > 0)
            {
                return num5;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Peltemex.LightHouse.SearchHitImage[]>(comp, @this.ImagesValue, objTemp.ImagesValue);
        }

        /// <summary>
        /// obj is cast only to test it for null, and a null obj gives 1. A non-null obj that is not
        /// a SearchHit makes the cast throw InvalidCastException. Every field is read from objTemp,
        /// in the same identity order as CompareSearchHit.
        /// </summary>
        internal static int CompareSearchHitObjectWith(IComparer comp, global::Peltemex.LightHouse.SearchHit @this, object obj, global::Peltemex.LightHouse.SearchHit objTemp, Unit unitVar)
        {
            if ((global::Peltemex.LightHouse.SearchHit)obj != null)
            {
                int num = string.CompareOrdinal(@this.FileIdValue, objTemp.FileIdValue);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = string.CompareOrdinal(@this.FileNameValue, objTemp.FileNameValue);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                int num3 = string.CompareOrdinal(@this.RefValue, objTemp.RefValue);
                if (num3 < 0)
                {
                    return num3;
                }
                if (num3 > 0)
                {
                    return num3;
                }
                int num4 = string.CompareOrdinal(@this.OutlinePathValue, objTemp.OutlinePathValue);
                if (num4 < 0)
                {
                    return num4;
                }
                if (num4 > 0)
                {
                    return num4;
                }
                // The identity strings tie here, so the score and content fields decide, with comp
                // passed through.
                return CompareSearchHitWith(comp, @this, objTemp, null);
            }
            return 1;
        }

        /// <summary>
        /// Folds all nine SearchHit fields, from the image array back to the file id, with the same
        /// step as GetChunkHashCode. SearchHitEqualsWith checks the same nine fields, so hits it
        /// finds equal get equal hashes as long as comp agrees with that test on the score and the
        /// images.
        /// </summary>
        internal static int GetSearchHitHashCode(IEqualityComparer comp, global::Peltemex.LightHouse.SearchHit @this, Unit unitVar)
        {
            int num = 0;
            // num starts at 0, so the first step is just the constant plus the image array's hash
            // through comp.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Peltemex.LightHouse.SearchHitImage[]>(comp, @this.ImagesValue) + ((num << 6) + (num >> 2)));
            // The flag adds 1 for true and 0 for false.
            num = -1640531527 + ((@this.HasImagesValue ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.TokenCountValue + ((num << 6) + (num >> 2)));
            int num2 = -1640531527;
            string text = @this.ExcerptValue;
            int num3;
            if (text == null)
            {
                num3 = 0;
            }
            else
            {
                num3 = text.GetHashCode();
            }

            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            // The score is hashed through comp, not with double.GetHashCode directly.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.ScoreValue) + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            text = @this.OutlinePathValue;
            int num5;
            if (text == null)
            {
                num5 = 0;
            }
            else
            {
                num5 = text.GetHashCode();
            }

            num = num4 + (num5 + ((num << 6) + (num >> 2)));
            int num6 = -1640531527;
            text = @this.RefValue;
            int num7;
            if (text == null)
            {
                num7 = 0;
            }
            else
            {
                num7 = text.GetHashCode();
            }

            num = num6 + (num7 + ((num << 6) + (num >> 2)));
            int num8 = -1640531527;
            text = @this.FileNameValue;
            int num9;
            if (text == null)
            {
                num9 = 0;
            }
            else
            {
                num9 = text.GetHashCode();
            }

            num = num8 + (num9 + ((num << 6) + (num >> 2)));
            int num10 = -1640531527;
            // The file id is folded last, so it passes through the fewest shift steps of any
            // field.
            text = @this.FileIdValue;
            int num11;
            if (text == null)
            {
                num11 = 0;
            }
            else
            {
                num11 = text.GetHashCode();
            }

            num = num10 + (num11 + ((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Checks the nine fields in CompareSearchHit's order and returns false at the first
        /// mismatch. The score uses ==, so a NaN score never equals anything, not even itself,
        /// while 0.0 equals -0.0. Only the image array goes through comp.
        /// </summary>
        internal static bool SearchHitEqualsWith(global::Peltemex.LightHouse.SearchHit @this, global::Peltemex.LightHouse.SearchHit obj, IEqualityComparer comp, Unit unitVar)
        {
            // string.Equals here is ordinal and case-sensitive, and two nulls count as equal.
            if (string.Equals(@this.FileIdValue, obj.FileIdValue))
            {
                if (string.Equals(@this.FileNameValue, obj.FileNameValue))
                {
                    if (string.Equals(@this.RefValue, obj.RefValue))
                    {
                        if (string.Equals(@this.OutlinePathValue, obj.OutlinePathValue))
                        {
                            if (@this.ScoreValue == obj.ScoreValue)
                            {
                                if (string.Equals(@this.ExcerptValue, obj.ExcerptValue))
                                {
                                    if (@this.TokenCountValue == obj.TokenCountValue)
                                    {
                                        if (@this.HasImagesValue == obj.HasImagesValue)
                                        {
                                            // This is reached only when all eight earlier fields
                                            // match. The image arrays are then compared through
                                            // comp.
                                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Peltemex.LightHouse.SearchHitImage[]>(comp, @this.ImagesValue, obj.ImagesValue);
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// An equality test in which two NaN scores count as equal, so a hit with a NaN score
        /// equals itself. The image arrays go through F# ER equality. The chain starts at the file
        /// name, and FileIdValue is not compared.
        /// </summary>
        internal static bool SearchHitEqualsER(global::Peltemex.LightHouse.SearchHit @this, global::Peltemex.LightHouse.SearchHit obj, Unit unitVar)
        {
            if (string.Equals(@this.FileNameValue, obj.FileNameValue))
            {
                if (string.Equals(@this.RefValue, obj.RefValue))
                {
                    if (string.Equals(@this.OutlinePathValue, obj.OutlinePathValue))
                    {
                        double num = @this.ScoreValue;
                        double num2 = obj.ScoreValue;
                        bool num3;
                        if (num == num2)
                        {
                            num3 = true;
                        }
                        else if (num != num)
                        {
                            num3 = num2 != num2;
                        }
                        else
                        {
                            num3 = false;
                        }

                        if (num3)
                        {
                            if (string.Equals(@this.ExcerptValue, obj.ExcerptValue))
                            {
                                if (@this.TokenCountValue == obj.TokenCountValue)
                                {
                                    if (@this.HasImagesValue == obj.HasImagesValue)
                                    {
                                        // ER equality treats NaN as equal to NaN inside the image
                                        // arrays too, which matches the score rule above.
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Peltemex.LightHouse.SearchHitImage[]>(@this.ImagesValue, obj.ImagesValue);
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
    }
}
