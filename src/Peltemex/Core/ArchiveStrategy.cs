/*
 * Represents a fixed set of archive strategies as a sealed class whose instances each carry an
 * integer tag from 0 to 3. Four shared static instances back the public properties. The Is checks,
 * text form, ordering, hashing and equality all read only that tag, so two distinct objects with
 * the same tag behave as the same value.
 */
using System;
using System.Collections;

namespace Peltemex.Core
{
    /// <summary>
    /// Archive strategy types.
    /// Each case represents a different approach to data preservation
    /// </summary>
    [Serializable]
    public sealed class ArchiveStrategy : IEquatable<ArchiveStrategy>, IStructuralEquatable, IComparable<ArchiveStrategy>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The tag is the only state, and every comparison, hash and string conversion is derived
        /// from it.
        /// </summary>
        internal readonly int _tag;

        internal static readonly ArchiveStrategy _unique_NoArchive = new ArchiveStrategy(0);
        internal static readonly ArchiveStrategy _unique_Compress = new ArchiveStrategy(1);
        internal static readonly ArchiveStrategy _unique_ExternalStorage = new ArchiveStrategy(2);
        internal static readonly ArchiveStrategy _unique_Both = new ArchiveStrategy(3);

        /// <summary>
        /// Internal, so code outside the assembly obtains instances through the static properties
        /// rather than by choosing a tag.
        /// </summary>
        internal ArchiveStrategy(int tag)
        {
            _tag = tag;
        }

        /// <summary>
        /// No archiving - data is retained indefinitely in hot storage
        /// </summary>
        public static ArchiveStrategy NoArchive => _unique_NoArchive;

        public bool IsNoArchive => Tag == 0;

        /// <summary>
        /// Compress data in place without moving to external storage
        /// </summary>
        public static ArchiveStrategy Compress => _unique_Compress;

        public bool IsCompress => Tag == 1;

        /// <summary>
        /// Move data to external cold storage with no compression
        /// </summary>
        public static ArchiveStrategy ExternalStorage => _unique_ExternalStorage;

        public bool IsExternalStorage => Tag == 2;

        /// <summary>
        /// Both compress and move to external storage
        /// </summary>
        public static ArchiveStrategy Both => _unique_Both;

        public bool IsBoth => Tag == 3;

        public int Tag => _tag;

        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "NoArchive";
                case 1: return "Compress";
                case 2: return "ExternalStorage";
                case 3: return "Both";
                // A tag outside 0 to 3, which the internal constructor permits, prints as its
                // number; for example, tag 7 gives "7".
                default: return _tag.ToString();
            }
        }

        /// <summary>
        /// Ordering follows the tag, so Compress (1) against Both (3) gives 1 - 3 = -2, meaning
        /// Compress sorts first. A null argument returns 1, so null sorts below every instance.
        /// </summary>
        public int CompareTo(ArchiveStrategy obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return _tag - obj._tag;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type, while null casts to
        /// null and returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ArchiveStrategy)obj);
        }

        /// <summary>
        /// The comparer argument is ignored, so the order matches the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((ArchiveStrategy)obj);
        }

        /// <summary>
        /// The comparer is ignored, and the hash is the tag itself, which keeps equal instances
        /// hashing alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public override int GetHashCode()
        {
            return _tag;
        }

        /// <summary>
        /// The comparer is not consulted; equality is the tag match alone.
        /// </summary>
        public bool Equals(ArchiveStrategy obj, IEqualityComparer comp)
        {
            return obj != null && _tag == obj._tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as ArchiveStrategy;
            return other != null && Equals(other, comp);
        }

        public bool Equals(ArchiveStrategy obj)
        {
            return obj != null && _tag == obj._tag;
        }

        /// <summary>
        /// Values are compared by tag rather than by reference, so a separately constructed
        /// instance with tag 1 equals Compress.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ArchiveStrategy;
            return other != null && Equals(other);
        }
    }
}
