/*
 * Holds an immutable record of a document id, its original path and its text dump path, with
 * equality, hashing and ordering defined over all three fields. Comparison goes through the fields
 * in order: id, then original path, then dump path. Every comparer-taking overload ignores its
 * comparer and uses the same rules as the typed members.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse
{
    public static class SummaryStore
    {
        /// <summary>Lightweight record used to hand pending summaries to the summarizer loop.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class SummaryPendingRecord : IEquatable<SummaryPendingRecord>, IStructuralEquatable, IComparable<SummaryPendingRecord>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// These fields are set only in the constructor, so a record never changes after
            /// creation, and its hash stays stable inside sets and dictionaries.
            /// </summary>
            internal long documentId;
            internal string sourcePath;
            internal string dumpPath;

            /// <param name="docId">Database id of the document.</param>
            /// <param name="originalPath">Original file path reported by the scanner.</param>
            /// <param name="textDumpPath">Absolute path to the generated text dump.</param>
            public SummaryPendingRecord(long docId, string originalPath, string textDumpPath)
            {
                documentId = docId;
                sourcePath = originalPath;
                dumpPath = textDumpPath;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public long DocId => documentId;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string OriginalPath => sourcePath;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string TextDumpPath => dumpPath;

            public override string ToString()
            {
                // The "%+A" format prints the record with F# structured formatting rather than as
                // a bare type name.
                var format = new PrintfFormat<FSharpFunc<SummaryPendingRecord, string>, Unit, string, string, SummaryPendingRecord>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SummaryPendingRecord, string>>(format).Invoke(this);
            }

            public int CompareTo(SummaryPendingRecord obj)
            {
                // Any record sorts after null.
                if (obj == null)
                {
                    return 1;
                }

                // Later fields only break ties; for example, ids 3 and 5 give a negative result
                // whatever the paths hold.
                int result = documentId.CompareTo(obj.documentId);
                if (result != 0)
                {
                    return result;
                }

                // Ordinal comparison orders paths by character codes, ignoring culture, and puts a
                // null path before any non-null one.
                result = string.CompareOrdinal(sourcePath, obj.sourcePath);
                if (result != 0)
                {
                    return result;
                }

                return string.CompareOrdinal(dumpPath, obj.dumpPath);
            }

            public int CompareTo(object obj)
            {
                // A null argument casts to null and returns 1, while an object of another type
                // throws InvalidCastException.
                return CompareTo((SummaryPendingRecord)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                return CompareTo((SummaryPendingRecord)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // The fields are folded in reverse order, dump path first, and a null path adds 0
                // to the running hash.
                hash = -1640531527 + ((dumpPath == null ? 0 : dumpPath.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + ((sourcePath == null ? 0 : sourcePath.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (documentId.GetHashCode() + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                // Records equal under Equals produce the same hash, since both read the same three
                // fields.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(SummaryPendingRecord obj, IEqualityComparer comp)
            {
                return Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is SummaryPendingRecord other && Equals(other, comp);
            }

            public bool Equals(SummaryPendingRecord obj)
            {
                // string.Equals is ordinal here and treats two null paths as equal, matching the
                // zero hash given to null paths.
                return obj != null
                    && documentId == obj.documentId
                    && string.Equals(sourcePath, obj.sourcePath)
                    && string.Equals(dumpPath, obj.dumpPath);
            }

            public override bool Equals(object obj)
            {
                return obj is SummaryPendingRecord other && Equals(other);
            }
        }
    }
}
