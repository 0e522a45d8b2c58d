/*
 * Describes a closed set of PLC value types by an integer tag. The seven fixed-size types are
 * shared static instances, while strings are built per call as the nested String subclass carrying
 * a declared length. Equality, hashing and ordering all compare the tag first and use the length
 * only for strings.
 */
using System;
using System.Collections;

namespace Peltemex.Core
{
    /// <summary>PLC/CLR primitives plus strings of a declared length.</summary>
    [Serializable]
    public class PlcDataType : IEquatable<PlcDataType>, IStructuralEquatable, IComparable<PlcDataType>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Every cast to String below relies on an instance with tag 7 being a String subclass,
        /// which NewString ensures.
        /// </summary>
        private const int StringTag = 7;

        /// <summary>
        /// Indexed directly by tag in ToString, so the order must match the tag numbers 0 to 7.
        /// </summary>
        private static readonly string[] CaseNames =
        {
            "Bool", "Int16", "UInt16", "Int32", "UInt32", "Float32", "Float64", "String"
        };

        internal readonly int _tag;

        internal static readonly PlcDataType _unique_Bool = new PlcDataType(0);
        internal static readonly PlcDataType _unique_Int16 = new PlcDataType(1);
        internal static readonly PlcDataType _unique_UInt16 = new PlcDataType(2);
        internal static readonly PlcDataType _unique_Int32 = new PlcDataType(3);
        internal static readonly PlcDataType _unique_UInt32 = new PlcDataType(4);
        internal static readonly PlcDataType _unique_Float32 = new PlcDataType(5);
        internal static readonly PlcDataType _unique_Float64 = new PlcDataType(6);

        internal PlcDataType(int tag)
        {
            _tag = tag;
        }

        public static PlcDataType Bool => _unique_Bool;
        public bool IsBool => Tag == 0;

        public static PlcDataType Int16 => _unique_Int16;
        public bool IsInt16 => Tag == 1;

        public static PlcDataType UInt16 => _unique_UInt16;
        public bool IsUInt16 => Tag == 2;

        public static PlcDataType Int32 => _unique_Int32;
        public bool IsInt32 => Tag == 3;

        public static PlcDataType UInt32 => _unique_UInt32;
        public bool IsUInt32 => Tag == 4;

        public static PlcDataType Float32 => _unique_Float32;
        public bool IsFloat32 => Tag == 5;

        public static PlcDataType Float64 => _unique_Float64;
        public bool IsFloat64 => Tag == 6;

        /// <summary>String of the given length.</summary>
        public static PlcDataType NewString(int item)
        {
            // Each call allocates a fresh object, so two strings of the same length are equal by
            // value but are not the same reference.
            return new String(item);
        }

        public bool IsString => Tag == StringTag;

        public int Tag => _tag;

        public override string ToString()
        {
            if (Tag == StringTag)
            {
                return "String " + ((String)this).Item;
            }
            return CaseNames[_tag];
        }

        public int CompareTo(PlcDataType obj)
        {
            if (obj == null)
            {
                return 1;
            }
            if (_tag != obj._tag)
            {
                // Orders types by tag; for example, Bool (0) against Float64 (6) gives -6.
                return _tag - obj._tag;
            }
            if (Tag == StringTag)
            {
                int thisLength = ((String)this).item;
                int otherLength = ((String)obj).item;
                // Yields -1, 0 or 1 instead of subtracting the lengths, which could overflow; for
                // example, lengths 10 and 4 give 1 - 0 = 1.
                return (thisLength > otherLength ? 1 : 0) - (thisLength < otherLength ? 1 : 0);
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // A non-null argument that is not a PlcDataType throws InvalidCastException, while
            // null reaches the overload above and returns 1.
            return CompareTo((PlcDataType)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is ignored and the ordering is the same as CompareTo.
            return CompareTo((PlcDataType)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (Tag == StringTag)
            {
                int hash = StringTag;
                unchecked
                {
                    // Mixes the length into the seed 7: (7 << 6) + (7 >> 2) = 449, so a length of
                    // 10 gives 459 + -1640531527 = -1640531068.
                    hash = -1640531527 + (((String)this).item + ((hash << 6) + (hash >> 2)));
                }
                return hash;
            }
            // Fixed-size types hash to their tag, so equal types hash alike whichever instance is
            // used.
            return _tag;
        }

        public sealed override int GetHashCode()
        {
            // Sealed, so the String subclass shares this hash, which is consistent with Equals.
            return GetHashCode(null);
        }

        public bool Equals(PlcDataType obj, IEqualityComparer comp)
        {
            // The comparer is ignored, and equality is by tag and length.
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            PlcDataType other = obj as PlcDataType;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(PlcDataType obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (_tag != obj._tag)
            {
                return false;
            }
            if (Tag == StringTag)
            {
                // String 10 and String 20 are unequal, so the length is part of the type's
                // identity.
                return ((String)this).item == ((String)obj).item;
            }
            return true;
        }

        public sealed override bool Equals(object obj)
        {
            PlcDataType other = obj as PlcDataType;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }

        [Serializable]
        public class String : PlcDataType
        {
            internal readonly int item;

            internal String(int item) : base(StringTag)
            {
                this.item = item;
            }

            /// <summary>Declared length.</summary>
            public int Item => item;
        }
    }
}
