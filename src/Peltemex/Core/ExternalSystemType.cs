/*
 * Represents a fixed set of external system kinds as a sealed class whose instances each hold an
 * integer tag from 0 to 5. Six shared static instances, one per kind, back the public properties.
 * Each Is check compares the tag to one constant. Text, ordering, hashing and equality are all
 * computed from the tag, so instances act as values rather than identities.
 */
using System;
using System.Collections;

namespace Peltemex.Core
{
    /// <summary>
    /// Represents different types of external systems that can be integrated
    /// </summary>
    [Serializable]
    public sealed class ExternalSystemType : IEquatable<ExternalSystemType>, IStructuralEquatable, IComparable<ExternalSystemType>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// This is the single field every member reads, so changing a kind's number changes its
        /// order, hash and printed name together.
        /// </summary>
        internal readonly int _tag;

        internal static readonly ExternalSystemType _unique_MES = new ExternalSystemType(0);
        internal static readonly ExternalSystemType _unique_ERP = new ExternalSystemType(1);
        internal static readonly ExternalSystemType _unique_LIMS = new ExternalSystemType(2);
        internal static readonly ExternalSystemType _unique_Database = new ExternalSystemType(3);
        internal static readonly ExternalSystemType _unique_RestAPI = new ExternalSystemType(4);
        internal static readonly ExternalSystemType _unique_MessageQueue = new ExternalSystemType(5);

        /// <summary>
        /// Internal, so code outside the assembly gets instances only through the static properties
        /// below.
        /// </summary>
        internal ExternalSystemType(int tag)
        {
            _tag = tag;
        }

        public static ExternalSystemType MES => _unique_MES;                   // Manufacturing Execution System
        public bool IsMES => Tag == 0;

        public static ExternalSystemType ERP => _unique_ERP;                   // Enterprise Resource Planning
        public bool IsERP => Tag == 1;

        public static ExternalSystemType LIMS => _unique_LIMS;                 // Laboratory Information Management System
        public bool IsLIMS => Tag == 2;

        public static ExternalSystemType Database => _unique_Database;         // Direct database connection
        public bool IsDatabase => Tag == 3;

        public static ExternalSystemType RestAPI => _unique_RestAPI;           // REST API endpoint
        public bool IsRestAPI => Tag == 4;

        public static ExternalSystemType MessageQueue => _unique_MessageQueue; // Message queue system
        public bool IsMessageQueue => Tag == 5;

        public int Tag => _tag;

        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "MES";
                case 1: return "ERP";
                case 2: return "LIMS";
                case 3: return "Database";
                case 4: return "RestAPI";
                case 5: return "MessageQueue";
                // Tags beyond 0 to 5, which the internal constructor allows, fall back to the
                // number's text; for example, tag 9 gives "9".
                default: return _tag.ToString();
            }
        }

        /// <summary>
        /// Order is the tag difference. ERP (1) against MessageQueue (5) yields 1 - 5 = -4, so ERP
        /// sorts first. A null argument returns 1, placing null before every instance.
        /// </summary>
        public int CompareTo(ExternalSystemType obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return _tag - obj._tag;
        }

        /// <summary>
        /// A non-null object of another type makes the cast throw InvalidCastException, and null
        /// returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ExternalSystemType)obj);
        }

        /// <summary>
        /// The supplied comparer plays no part, so the result equals the typed comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((ExternalSystemType)obj);
        }

        /// <summary>
        /// The comparer is unused, and the hash equals the tag, so it stays consistent with Equals.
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
        /// The comparer is unused; two instances match when their tags match.
        /// </summary>
        public bool Equals(ExternalSystemType obj, IEqualityComparer comp)
        {
            return obj != null && _tag == obj._tag;
        }

        /// <summary>
        /// A value of another type or null fails the as cast and returns false rather than
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as ExternalSystemType;
            return other != null && Equals(other, comp);
        }

        public bool Equals(ExternalSystemType obj)
        {
            return obj != null && _tag == obj._tag;
        }

        /// <summary>
        /// Equality is by tag, not by reference, so a second object built with tag 3 equals
        /// Database.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ExternalSystemType;
            return other != null && Equals(other);
        }
    }
}
