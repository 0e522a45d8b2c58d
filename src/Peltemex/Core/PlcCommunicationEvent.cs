/*
 * Holds one immutable batch of tag readings from a named PLC, together with the time the batch
 * fired, with the equality, ordering and hashing of an F# record struct. Ordering goes timestamp,
 * then tag array, then name. Tag arrays are compared, equated and hashed through F# generic
 * operations, which treat arrays structurally rather than by reference. ToString prints the record
 * through F# structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// PLC communication event carrying a batch of tag data.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct PlcCommunicationEvent : IEquatable<PlcCommunicationEvent>, IStructuralEquatable, IComparable<PlcCommunicationEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Timestamp of when the batch was fired.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTime BatchTimestamp { get; }
        /// <summary>
        /// Collection of PLC tags included in the batch.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public PlcTagData[] Tags { get; }
        /// <summary>
        /// Name of the PLC that fired this batch.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string PlcName { get; }

        /// <summary>
        /// Keeps all fields and properties through trimming; the tags array is stored as passed,
        /// not copied.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PlcCommunicationEvent))]
        public PlcCommunicationEvent(DateTime batchTimestamp, PlcTagData[] tags, string plcName) :this()
            => (BatchTimestamp, Tags, PlcName) = (batchTimestamp, tags, plcName);
        
        public override string ToString() {
            var format = new PrintfFormat<FSharpFunc<PlcCommunicationEvent, string>, Unit, string, string, PlcCommunicationEvent>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlcCommunicationEvent, string>>(format).Invoke(this);
        }

        /// <summary>
        /// Orders by BatchTimestamp, then by Tags using F#'s generic comparer, then by PlcName
        /// using ordinal character codes, where a null name sorts before any non-null one. For
        /// example, two events with the same time and equal tags, named "A" and "B", give a
        /// negative result.
        /// </summary>
        public int CompareTo(PlcCommunicationEvent obj) {
            int byTimestamp = DateTime.Compare(BatchTimestamp, obj.BatchTimestamp);
            if (byTimestamp != 0) {
                return byTimestamp;
            }

            int byTags = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PlcTagData[]>(LanguagePrimitives.GenericComparer, Tags, obj.Tags);
            if (byTags != 0) {
                return byTags;
            }

            return string.CompareOrdinal(PlcName, obj.PlcName);
        }

        public int CompareTo(object obj) {
            return CompareTo((PlcCommunicationEvent)obj);
        }

        /// <summary>
        /// Follows the same order as the typed CompareTo, but compares the tag arrays with the
        /// supplied comparer; the cast throws when obj is not a PlcCommunicationEvent.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            PlcCommunicationEvent other = (PlcCommunicationEvent)obj;

            int byTimestamp = DateTime.Compare(BatchTimestamp, other.BatchTimestamp);
            if (byTimestamp != 0) {
                return byTimestamp;
            }

            int byTags = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PlcTagData[]>(comp, Tags, other.Tags);
            if (byTags != 0) {
                return byTags;
            }

            return string.CompareOrdinal(PlcName, other.PlcName);
        }

        /// <summary>
        /// Folds in PlcName first, using 0 for a null name, then Tags, then BatchTimestamp,
        /// shifting and adding the constant at each step. The name's hash comes from
        /// string.GetHashCode, not from comp.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int acc = 0;
            int nameHash = PlcName == null ? 0 : PlcName.GetHashCode();
            acc = -1640531527 + (nameHash + ((acc << 6) + (acc >> 2)));
            acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PlcTagData[]>(comp, Tags) + ((acc << 6) + (acc >> 2)));
            acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, BatchTimestamp) + ((acc << 6) + (acc >> 2)));
            return acc;
        }

        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares Tags with the supplied comparer and names with ordinal string equality, under
        /// which two null names count as equal.
        /// </summary>
        public bool Equals(PlcCommunicationEvent obj, IEqualityComparer comp) {
            return DateTime.Equals(BatchTimestamp, obj.BatchTimestamp)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PlcTagData[]>(comp, Tags, obj.Tags)
                && string.Equals(PlcName, obj.PlcName);
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            switch (obj) {
                  case PlcCommunicationEvent pcEvent:
                  return Equals(pcEvent, comp);
                  default:
                  return false;
                }
        }

        /// <summary>
        /// Uses the equivalence-relation form of F# generic equality for Tags, which compares the
        /// two arrays element by element.
        /// </summary>
        public bool Equals(PlcCommunicationEvent obj) {
            return DateTime.Equals(BatchTimestamp, obj.BatchTimestamp)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PlcTagData[]>(Tags, obj.Tags)
                && string.Equals(PlcName, obj.PlcName);
        }

        /// <summary>
        /// Null or any other type gives false rather than an exception.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is PlcCommunicationEvent pcEvent)
                    return Equals(pcEvent);
            else
                    return false;
        }
    }
}
