/*
 * Two enumeration-like classes each wrap a single integer tag and expose fixed static instances
 * for the known values. Equality, hashing, ordering and text all come from that tag, so two
 * instances with the same tag behave as the same value even when they are different objects. The
 * structural equality and comparison overloads ignore the comparer they are given and forward to
 * the plain overloads.
 */
using System;
using System.Collections;

namespace Peltemex.Core
{
    /// <summary>Variable direction between the HMI and the PLC.</summary>
    [Serializable]
    public sealed class CallDirection : IEquatable<CallDirection>, IStructuralEquatable, IComparable<CallDirection>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The tag is the only state of a CallDirection, and it fixes equality, hash, order and
        /// name.
        /// </summary>
        private readonly int tag;

        /// <summary>
        /// The constructor is internal, so code in this assembly can create instances beyond the
        /// four static ones, including tags with no name.
        /// </summary>
        internal CallDirection(int tag)
        {
            this.tag = tag;
        }

        public static CallDirection InOut { get; } = new CallDirection(0);
        public static CallDirection InOnly { get; } = new CallDirection(1);
        public static CallDirection OutOnly { get; } = new CallDirection(2);
        public static CallDirection NoMapping { get; } = new CallDirection(3);

        /// <summary>
        /// These checks read the tag rather than comparing references, so they also hold for a
        /// separately built or deserialized instance with the same tag.
        /// </summary>
        public bool IsInOut => Tag == 0;
        public bool IsInOnly => Tag == 1;
        public bool IsOutOnly => Tag == 2;
        public bool IsNoMapping => Tag == 3;

        public int Tag => tag;

        public override string ToString()
        {
            switch (Tag)
            {
                case 0: return "InOut";
                case 1: return "InOnly";
                case 2: return "OutOnly";
                // The default branch covers tag 3 and also any tag outside 0–3, so an unnamed tag
                // prints as NoMapping.
                default: return "NoMapping";
            }
        }

        public int CompareTo(CallDirection obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // Order follows the tag: comparing InOnly (1) with OutOnly (2) gives 1 - 2 = -1, and
            // any instance compares greater than null.
            return tag == obj.tag ? 0 : tag - obj.tag;
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and returns 1, while an object of another type makes
            // the cast throw InvalidCastException.
            return CompareTo((CallDirection)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer argument is not used, so ordering is always by tag.
            return CompareTo((CallDirection)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return tag;
        }

        public override int GetHashCode()
        {
            // Returning the tag keeps the hash consistent with Equals, because equal instances
            // share a tag.
            return tag;
        }

        public bool Equals(CallDirection obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is CallDirection other && Equals(other, comp);
        }

        public bool Equals(CallDirection obj)
        {
            // Null is never equal, and matching tags are equal even across different objects.
            return obj != null && tag == obj.tag;
        }

        public override bool Equals(object obj)
        {
            return obj is CallDirection other && Equals(other);
        }
    }

    /// <summary>PLC manufacturer.</summary>
    [Serializable]
    public sealed class PlcType : IEquatable<PlcType>, IStructuralEquatable, IComparable<PlcType>, IComparable, IStructuralComparable
    {
        private readonly int tag;

        internal PlcType(int tag)
        {
            this.tag = tag;
        }

        /// <summary>
        /// The tags 0–5 decide both the sort order of manufacturers and the names returned by
        /// ToString.
        /// </summary>
        public static PlcType Mitsubishi { get; } = new PlcType(0);
        public static PlcType Siemens { get; } = new PlcType(1);
        public static PlcType RockwellAB { get; } = new PlcType(2);
        public static PlcType Omron { get; } = new PlcType(3);
        public static PlcType LSElectric { get; } = new PlcType(4);
        public static PlcType Generic { get; } = new PlcType(5);

        public bool IsMitsubishi => Tag == 0;
        public bool IsSiemens => Tag == 1;
        public bool IsRockwellAB => Tag == 2;
        public bool IsOmron => Tag == 3;
        public bool IsLSElectric => Tag == 4;
        public bool IsGeneric => Tag == 5;

        public int Tag => tag;

        public override string ToString()
        {
            switch (Tag)
            {
                case 0: return "Mitsubishi";
                case 1: return "Siemens";
                case 2: return "RockwellAB";
                case 3: return "Omron";
                case 4: return "LSElectric";
                // Tag 5 and any tag outside 0–5 fall through to Generic.
                default: return "Generic";
            }
        }

        public int CompareTo(PlcType obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // With these tags, Siemens (1) compared with Omron (3) gives -2, so Siemens sorts
            // first.
            return tag == obj.tag ? 0 : tag - obj.tag;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((PlcType)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // As with CallDirection, the comparer is ignored, and a non-PlcType argument throws on
            // the cast.
            return CompareTo((PlcType)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return tag;
        }

        public override int GetHashCode()
        {
            return tag;
        }

        public bool Equals(PlcType obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is PlcType other && Equals(other, comp);
        }

        public bool Equals(PlcType obj)
        {
            return obj != null && tag == obj.tag;
        }

        public override bool Equals(object obj)
        {
            return obj is PlcType other && Equals(other);
        }
    }
}
