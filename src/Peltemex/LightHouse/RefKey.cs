/*
 * Defines small immutable-looking key types for references, with structural equality, hashing and
 * ordering. RefUnit is a tag wrapped in four shared instances (Page, Slide, Sheet, Image), and
 * RefSubKey is a single-case marker. RefMain pairs a RefUnit with a string, and RefSub pairs a
 * RefSubKey with a string. For the pairs, ordering compares the unit or key first and then the
 * string ordinally, and the hash mixes the string hash with the tag hash. The non-generic and
 * structural interface members cast or delegate to the typed members, so each type behaves the
 * same whichever interface a collection uses.
 */
using System;
using System.Collections;

namespace Peltemex.LightHouse
{
    [Serializable]
    public sealed class RefUnit : IEquatable<RefUnit>, IStructuralEquatable, IComparable<RefUnit>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only state of a RefUnit: equality, ordering, hashing and ToString all read this
        /// value and nothing else.
        /// </summary>
        internal readonly int tag;

        /// <summary>
        /// The shared instances behind the public properties. Because equality goes by tag, a
        /// separately constructed RefUnit with the same tag still equals these.
        /// </summary>
        internal static readonly RefUnit UniquePage = new RefUnit(0);
        internal static readonly RefUnit UniqueSlide = new RefUnit(1);
        internal static readonly RefUnit UniqueSheet = new RefUnit(2);
        internal static readonly RefUnit UniqueImage = new RefUnit(3);

        internal RefUnit(int tag)
        {
            this.tag = tag;
        }

        public static RefUnit Page => UniquePage;

        public bool IsPage => Tag == 0;

        public static RefUnit Slide => UniqueSlide;

        public bool IsSlide => Tag == 1;

        public static RefUnit Sheet => UniqueSheet;

        public bool IsSheet => Tag == 2;

        public static RefUnit Image => UniqueImage;

        public bool IsImage => Tag == 3;

        public int Tag => tag;

        /// <summary>
        /// Only tags 0 to 2 get their own name; any other tag, including one made through the
        /// internal constructor, prints as "Image".
        /// </summary>
        public override string ToString()
        {
            switch (tag)
            {
                case 0: return "Page";
                case 1: return "Slide";
                case 2: return "Sheet";
                default: return "Image";
            }
        }

        /// <summary>
        /// A null argument sorts before this instance. Otherwise the result is the tag difference,
        /// so Page (0) against Image (3) gives -3 and Image against Page gives 3.
        /// </summary>
        public int CompareTo(RefUnit obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return tag == obj.tag ? 0 : tag - obj.tag;
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and yields 1. An argument of another type makes the
            // cast throw InvalidCastException.
            return CompareTo((RefUnit)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is ignored, so the structural comparison equals the plain tag
            // comparison that RefMain relies on.
            return CompareTo((RefUnit)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the tag itself, so the four shared instances hash to 0 through 3 and
            // equal units hash alike.
            return tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(StructuralComparisons.StructuralEqualityComparer);
        }

        public bool Equals(RefUnit obj, IEqualityComparer comp)
        {
            return obj != null && tag == obj.tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as RefUnit;
            return other != null && Equals(other, comp);
        }

        public bool Equals(RefUnit obj)
        {
            return obj != null && tag == obj.tag;
        }

        public override bool Equals(object obj)
        {
            var other = obj as RefUnit;
            return other != null && Equals(other);
        }
    }

    [Serializable]
    public sealed class RefSubKey : IEquatable<RefSubKey>, IStructuralEquatable, IComparable<RefSubKey>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The one shared instance. Every RefSubKey is interchangeable, since none carries state.
        /// </summary>
        internal static readonly RefSubKey UniqueImg = new RefSubKey();

        internal RefSubKey()
        {
        }

        public static RefSubKey Img => UniqueImg;

        public int Tag => 0;

        public override string ToString()
        {
            return "Img";
        }

        public int CompareTo(RefSubKey obj)
        {
            // Any non-null RefSubKey compares equal to this one, so RefSub ordering is decided by
            // its string alone. Null sorts first.
            return obj != null ? 0 : 1;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((RefSubKey)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((RefSubKey)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // A constant hash keeps every RefSubKey consistent with Equals, which treats all
            // non-null instances as equal.
            return 0;
        }

        public override int GetHashCode()
        {
            return GetHashCode(StructuralComparisons.StructuralEqualityComparer);
        }

        public bool Equals(RefSubKey obj, IEqualityComparer comp)
        {
            return obj != null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as RefSubKey;
            return other != null && Equals(other, comp);
        }

        public bool Equals(RefSubKey obj)
        {
            return obj != null;
        }

        public override bool Equals(object obj)
        {
            var other = obj as RefSubKey;
            return other != null && Equals(other);
        }
    }

    [Serializable]
    public sealed class RefMain : IEquatable<RefMain>, IStructuralEquatable, IComparable<RefMain>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Neither field is checked in the constructor. The unit is dereferenced by comparison,
        /// hashing and equality, so those need a non-null unit, while the text may be null.
        /// </summary>
        internal RefUnit unit;
        internal string text;

        public RefMain(RefUnit unit, string value)
        {
            this.unit = unit;
            text = value;
        }

        public RefUnit Unit => unit;

        public string Value => text;

        public override string ToString()
        {
            // The text is quoted and a null text prints as null, so Page with "x" gives { Unit =
            // Page, a newline, two spaces, then Value = "x" }.
            return "{ Unit = " + unit + "\n  Value = " + (text == null ? "null" : "\"" + text + "\"") + " }";
        }

        public int CompareTo(RefMain obj)
        {
            return CompareTo(obj, StructuralComparisons.StructuralComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((RefMain)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (RefMain)obj;
            if (other == null)
            {
                return 1;
            }
            // The unit decides first: Page "b" against Slide "a" returns -1 from the tag
            // difference, and the strings are never compared.
            int c = unit.CompareTo((object)other.unit, comp);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }
            // CompareOrdinal orders by character codes and puts a null text before any string,
            // with two nulls equal.
            return string.CompareOrdinal(text, other.text);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            unchecked
            {
                int hash = 0;
                // Each step adds the constant to a part hash plus shifted copies of the running
                // value, with overflow wrapping under unchecked. For a null text this first step
                // leaves just -1640531527.
                hash = -1640531527 + ((text == null ? 0 : text.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                // The unit hash is folded in second, so swapping which part holds which value
                // changes the result. string.GetHashCode is not guaranteed stable across
                // processes, so these hashes suit in-memory tables only.
                hash = -1640531527 + (unit.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
        }

        public override int GetHashCode()
        {
            return GetHashCode(StructuralComparisons.StructuralEqualityComparer);
        }

        public bool Equals(RefMain obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // string.Equals is ordinal and treats two nulls as equal, matching the ordinal
            // ordering, so CompareTo returns 0 exactly when this is true.
            return unit.Equals(obj.unit, comp) && string.Equals(text, obj.text);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as RefMain;
            return other != null && Equals(other, comp);
        }

        public bool Equals(RefMain obj)
        {
            if (obj == null)
            {
                return false;
            }
            return unit.Equals(obj.unit) && string.Equals(text, obj.text);
        }

        public override bool Equals(object obj)
        {
            var other = obj as RefMain;
            return other != null && Equals(other);
        }
    }

    [Serializable]
    public sealed class RefSub : IEquatable<RefSub>, IStructuralEquatable, IComparable<RefSub>, IComparable, IStructuralComparable
    {
        internal RefSubKey subKey;
        internal string subValue;

        public RefSub(RefSubKey key, string value)
        {
            subKey = key;
            subValue = value;
        }

        public RefSubKey Key => subKey;

        public string Value => subValue;

        public override string ToString()
        {
            return "{ Key = " + subKey + "\n  Value = " + (subValue == null ? "null" : "\"" + subValue + "\"") + " }";
        }

        public int CompareTo(RefSub obj)
        {
            return CompareTo(obj, StructuralComparisons.StructuralComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((RefSub)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // A null argument casts to null and returns 1. An argument of another type makes the
            // cast throw.
            var other = (RefSub)obj;
            if (other == null)
            {
                return 1;
            }
            // The key comparison is 0 for any two non-null keys, so the result comes from the
            // ordinal comparison below. For example, "a" against "b" is negative.
            int c = subKey.CompareTo((object)other.subKey, comp);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }
            return string.CompareOrdinal(subValue, other.subValue);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            unchecked
            {
                int hash = 0;
                // Same mixing as RefMain. Because the key hash is always 0, the result depends
                // only on subValue.
                hash = -1640531527 + ((subValue == null ? 0 : subValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (subKey.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
        }

        public override int GetHashCode()
        {
            return GetHashCode(StructuralComparisons.StructuralEqualityComparer);
        }

        public bool Equals(RefSub obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // Any two non-null keys are equal, so with a non-null subKey this reduces to ordinal
            // equality of the values.
            return subKey.Equals(obj.subKey, comp) && string.Equals(subValue, obj.subValue);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as RefSub;
            return other != null && Equals(other, comp);
        }

        public bool Equals(RefSub obj)
        {
            if (obj == null)
            {
                return false;
            }
            return subKey.Equals(obj.subKey) && string.Equals(subValue, obj.subValue);
        }

        public override bool Equals(object obj)
        {
            var other = obj as RefSub;
            return other != null && Equals(other);
        }
    }
}
