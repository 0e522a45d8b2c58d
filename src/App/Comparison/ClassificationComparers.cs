/*
 * Orders values of the ClassificationResult union. A null right-hand value ranks below any left
 * value. Values of different cases order by their numeric tags, and values of the same case
 * compare their payloads. The first method passes F#'s generic comparer to the nested comparisons,
 * while the second passes on the IComparer its caller supplies. Both use the same case order and
 * field order, so editing one without the other would let the two paths disagree.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace App.Comparison
{
    internal static class ClassificationComparers
    {
        /// <summary>
        /// Returns 1 when obj is null, so a present value ranks above a missing one. unitVar is
        /// never read.
        /// </summary>
        internal static int CompareClassifications(Peltemex.LightHouse.Extractors.ClassificationResult @this, Peltemex.LightHouse.Extractors.ClassificationResult obj, Unit unitVar)
        {
            if (obj != null)
            {
                int tag = @this._tag;
                int num = obj._tag;
                if (tag == num)
                {
                    // Both sides share a tag here, so each branch casts both values to the same
                    // case class.
                    switch (@this.Tag)
                    {
                        // Two values with the same tag outside 0 to 2 compare as equal, because no
                        // payload is examined for them.
                        default:
                            return 0;
                        case 0:
                            {
                                Peltemex.LightHouse.Extractors.ClassificationResult.Matched matched = (Peltemex.LightHouse.Extractors.ClassificationResult.Matched)@this;
                                Peltemex.LightHouse.Extractors.ClassificationResult.Matched matched2 = (Peltemex.LightHouse.Extractors.ClassificationResult.Matched)obj;
                                int num2;
                                // Matched values order by strategy name first, and markdown only
                                // breaks ties. Ordinal comparison compares UTF-16 code units, so
                                // "Z" (0x5A) sorts before "a" (0x61).
                                if ((num2 = string.CompareOrdinal(matched._strategyName, matched2._strategyName)) != 0)
                                {
                                    return num2;
                                }
                                return string.CompareOrdinal(matched._markdown, matched2._markdown);
                            }
                        case 1:
                            {
                                Peltemex.LightHouse.Extractors.ClassificationResult.RejectedByStrategy rejectedByStrategy = (Peltemex.LightHouse.Extractors.ClassificationResult.RejectedByStrategy)@this;
                                Peltemex.LightHouse.Extractors.ClassificationResult.RejectedByStrategy rejectedByStrategy2 = (Peltemex.LightHouse.Extractors.ClassificationResult.RejectedByStrategy)obj;
                                // The rejected entry's own CompareTo decides, with F#'s generic
                                // comparer for anything nested inside it.
                                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                Peltemex.LightHouse.Diagnostics.RejectedEntry item = rejectedByStrategy.item;
                                Peltemex.LightHouse.Diagnostics.RejectedEntry other = rejectedByStrategy2.item;
                                return item.CompareTo(other, genericComparer);
                            }
                        case 2:
                            {
                                Peltemex.LightHouse.Extractors.ClassificationResult.NearMiss nearMiss = (Peltemex.LightHouse.Extractors.ClassificationResult.NearMiss)@this;
                                Peltemex.LightHouse.Extractors.ClassificationResult.NearMiss nearMiss2 = (Peltemex.LightHouse.Extractors.ClassificationResult.NearMiss)obj;
                                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                // The near-miss lists are compared through FSharpList's structural
                                // CompareTo, element by element, using the generic comparer.
                                FSharpList<Peltemex.LightHouse.Diagnostics.NearMissEntry> item2 = nearMiss.item;
                                FSharpList<Peltemex.LightHouse.Diagnostics.NearMissEntry> other2 = nearMiss2.item;
                                return item2.CompareTo(other2, genericComparer);
                            }
                    }
                }
                // Tags subtract directly. A Matched (tag 0) against a NearMiss (tag 2) yields -2,
                // so Matched sorts first. Callers should rely on the sign, not the size.
                return tag - num;
            }
            return 1;
        }

        /// <summary>
        /// Orders values the same way as CompareClassifications. obj serves only the null test, and
        /// the payloads are read from objTemp. obj must be null or a ClassificationResult, since
        /// the cast throws InvalidCastException otherwise.
        /// </summary>
        internal static int CompareClassificationsWithComparer(IComparer comp, Peltemex.LightHouse.Extractors.ClassificationResult @this, object obj, Peltemex.LightHouse.Extractors.ClassificationResult objTemp, Unit unitVar)
        {
            if ((Peltemex.LightHouse.Extractors.ClassificationResult)obj != null)
            {
                int tag = @this._tag;
                int num = objTemp._tag;
                if (tag == num)
                {
                    switch (@this.Tag)
                    {
                        default:
                            return 0;
                        case 0:
                            {
                                Peltemex.LightHouse.Extractors.ClassificationResult.Matched matched = (Peltemex.LightHouse.Extractors.ClassificationResult.Matched)@this;
                                Peltemex.LightHouse.Extractors.ClassificationResult.Matched matched2 = (Peltemex.LightHouse.Extractors.ClassificationResult.Matched)objTemp;
                                int num2;
                                if ((num2 = string.CompareOrdinal(matched._strategyName, matched2._strategyName)) != 0)
                                {
                                    return num2;
                                }
                                return string.CompareOrdinal(matched._markdown, matched2._markdown);
                            }
                        case 1:
                            {
                                Peltemex.LightHouse.Extractors.ClassificationResult.RejectedByStrategy rejectedByStrategy = (Peltemex.LightHouse.Extractors.ClassificationResult.RejectedByStrategy)@this;
                                Peltemex.LightHouse.Extractors.ClassificationResult.RejectedByStrategy rejectedByStrategy2 = (Peltemex.LightHouse.Extractors.ClassificationResult.RejectedByStrategy)objTemp;
                                // Passing comp here lets the caller's comparer reach the fields
                                // inside the rejected entry.
                                return rejectedByStrategy.item.CompareTo(rejectedByStrategy2.item, comp);
                            }
                        case 2:
                            {
                                Peltemex.LightHouse.Extractors.ClassificationResult.NearMiss nearMiss = (Peltemex.LightHouse.Extractors.ClassificationResult.NearMiss)@this;
                                Peltemex.LightHouse.Extractors.ClassificationResult.NearMiss nearMiss2 = (Peltemex.LightHouse.Extractors.ClassificationResult.NearMiss)objTemp;
                                return nearMiss.item.CompareTo(nearMiss2.item, comp);
                            }
                    }
                }
                // As in CompareClassifications, different cases order by tag difference, and a
                // null obj ranks below this value.
                return tag - num;
            }
            return 1;
        }

    }
}
