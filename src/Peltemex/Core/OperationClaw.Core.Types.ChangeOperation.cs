/*
 * Models a closed set of three change kinds (create, update and delete of a spec) as shared
 * instances tagged 0 to 2. Callers take a kind from the static properties and test it through the
 * Is properties or Tag. Equality, hashing and ordering read only the tag, so instances with the
 * same tag are equal and kinds sort as CreateSpec, UpdateSpec, DeleteSpec.
 */
using System;
using System.Collections;

namespace Peltemex.Core
{
    /// <summary>
    /// Discriminated union for ChangeOperation.
    /// </summary>
    [Serializable]
    public sealed class ChangeOperation : IEquatable<ChangeOperation>, IStructuralEquatable, IComparable<ChangeOperation>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Each kind is built once here; the constructor is internal, so only this assembly can
        /// create other tags.
        /// </summary>
        internal static readonly ChangeOperation _createSpec = new ChangeOperation(0);
        internal static readonly ChangeOperation _updateSpec = new ChangeOperation(1);
        internal static readonly ChangeOperation _deleteSpec = new ChangeOperation(2);

        internal readonly int _tag;

        internal ChangeOperation(int tag)
        {
            _tag = tag;
        }

        public static ChangeOperation CreateSpec => _createSpec;

        public bool IsCreateSpec => Tag == 0;

        public static ChangeOperation UpdateSpec => _updateSpec;

        public bool IsUpdateSpec => Tag == 1;

        public static ChangeOperation DeleteSpec => _deleteSpec;

        public bool IsDeleteSpec => Tag == 2;

        public int Tag => _tag;

        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "CreateSpec";
                case 1: return "UpdateSpec";
                // Any tag other than 0 or 1 reaches the default branch and prints as DeleteSpec.
                default: return "DeleteSpec";
            }
        }

        public int CompareTo(ChangeOperation obj)
        {
            if (obj == null)
            {
                // Null sorts before every instance, so this returns 1.
                return 1;
            }
            // Only the sign of the tag difference matters: CreateSpec (0) against DeleteSpec (2)
            // gives -2.
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for another type; null passes the cast and
            // gives 1.
            return CompareTo((ChangeOperation)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is ignored; ordering is by tag alone.
            return CompareTo((ChangeOperation)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public override int GetHashCode()
        {
            // The hash is the tag itself, so equal kinds always share a hash.
            return _tag;
        }

        public bool Equals(ChangeOperation obj, IEqualityComparer comp)
        {
            return obj != null && _tag == obj._tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The comparer is not used, so this matches plain Equals.
            return obj is ChangeOperation other && Equals(other, comp);
        }

        public bool Equals(ChangeOperation obj)
        {
            return obj != null && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return obj is ChangeOperation other && Equals(other);
        }
    }
}
