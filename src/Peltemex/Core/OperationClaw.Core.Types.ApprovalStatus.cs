/*
 * Models a closed set of four approval states as shared instances tagged 0 to 3. Callers take a
 * state from the static properties and test it through the Is properties or Tag. Equality, hashing
 * and ordering read only the tag, so two instances with the same tag are equal even when they are
 * different objects, and states sort as PendingApproval, Approved, Rejected, AutoApplied.
 */
using System;
using System.Collections;

namespace Peltemex.Core
{
    /// <summary>
    /// Discriminated union for ApprovalStatus.
    /// </summary>
    [Serializable]
    public sealed class ApprovalStatus : IEquatable<ApprovalStatus>, IStructuralEquatable, IComparable<ApprovalStatus>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Each named state is built once here and handed out by its static property; the
        /// constructor is internal, so only this assembly can create other tags.
        /// </summary>
        internal static readonly ApprovalStatus _pendingApproval = new ApprovalStatus(0);
        internal static readonly ApprovalStatus _approved = new ApprovalStatus(1);
        internal static readonly ApprovalStatus _rejected = new ApprovalStatus(2);
        internal static readonly ApprovalStatus _autoApplied = new ApprovalStatus(3);

        internal readonly int _tag;

        internal ApprovalStatus(int tag)
        {
            _tag = tag;
        }

        public static ApprovalStatus PendingApproval => _pendingApproval;

        public bool IsPendingApproval => Tag == 0;

        public static ApprovalStatus Approved => _approved;

        public bool IsApproved => Tag == 1;

        public static ApprovalStatus Rejected => _rejected;

        public bool IsRejected => Tag == 2;

        public static ApprovalStatus AutoApplied => _autoApplied;

        public bool IsAutoApplied => Tag == 3;

        public int Tag => _tag;

        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "PendingApproval";
                case 1: return "Approved";
                case 2: return "Rejected";
                // Any tag other than 0, 1 or 2 reaches the default branch and prints as
                // AutoApplied.
                default: return "AutoApplied";
            }
        }

        public int CompareTo(ApprovalStatus obj)
        {
            if (obj == null)
            {
                // A null argument sorts before every instance, so this returns 1.
                return 1;
            }
            // The result is the tag difference, so only its sign matters: Approved (1) against
            // AutoApplied (3) gives -2.
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for any other type; a null argument passes the
            // cast and gives 1.
            return CompareTo((ApprovalStatus)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is ignored; ordering is by tag alone.
            return CompareTo((ApprovalStatus)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public override int GetHashCode()
        {
            // The hash is the tag itself, from 0 to 3, which keeps equal states on equal hashes.
            return _tag;
        }

        public bool Equals(ApprovalStatus obj, IEqualityComparer comp)
        {
            return obj != null && _tag == obj._tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The comparer is not used, so this matches plain Equals.
            return obj is ApprovalStatus other && Equals(other, comp);
        }

        public bool Equals(ApprovalStatus obj)
        {
            return obj != null && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return obj is ApprovalStatus other && Equals(other);
        }
    }
}
