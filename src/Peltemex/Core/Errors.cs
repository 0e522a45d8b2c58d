/*
 * Models error definitions as a closed set of eight value-type cases plus a record pairing a name
 * and a tag address with one of those cases. Both classes implement plain and structural equality,
 * hashing and ordering. The structural overloads take a comparer, but ErrorValueType ignores it,
 * so every result depends only on field values. ErrorValueType compares by its integer tag.
 * ErrorDefinition compares name, then tag address, then value type, giving an order that agrees
 * with its equality.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;

namespace Peltemex.Core
{
    /// <summary>Represents a value type associated with the error.</summary>
    [Serializable]
    public sealed class ErrorValueType : IEquatable<ErrorValueType>, IStructuralEquatable, IComparable<ErrorValueType>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The tag is the sole identity of a case: equality, hashing, ordering and ToString all
        /// read only this value.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Each case is one shared instance. Equality still compares tags, not references, so
        /// another instance built with the same tag counts as equal.
        /// </summary>
        private static readonly ErrorValueType _bit = new ErrorValueType(0);
        private static readonly ErrorValueType _byte = new ErrorValueType(1);
        private static readonly ErrorValueType _word = new ErrorValueType(2);
        private static readonly ErrorValueType _dWord = new ErrorValueType(3);
        private static readonly ErrorValueType _int16 = new ErrorValueType(4);
        private static readonly ErrorValueType _int32 = new ErrorValueType(5);
        private static readonly ErrorValueType _real = new ErrorValueType(6);
        private static readonly ErrorValueType _stringType = new ErrorValueType(7);

        /// <summary>
        /// Being internal, the constructor lets code outside the assembly reach only the eight
        /// static cases. The tag is not range-checked.
        /// </summary>
        internal ErrorValueType(int tag)
        {
            _tag = tag;
        }

        public static ErrorValueType Bit => _bit;
        /// <summary>
        /// The Is checks test the tag rather than the reference, so they also hold for equal
        /// non-shared instances.
        /// </summary>
        public bool IsBit => Tag == 0;

        public static ErrorValueType Byte => _byte;
        public bool IsByte => Tag == 1;

        public static ErrorValueType Word => _word;
        public bool IsWord => Tag == 2;

        public static ErrorValueType DWord => _dWord;
        public bool IsDWord => Tag == 3;

        public static ErrorValueType Int16 => _int16;
        public bool IsInt16 => Tag == 4;

        public static ErrorValueType Int32 => _int32;
        public bool IsInt32 => Tag == 5;

        public static ErrorValueType Real => _real;
        public bool IsReal => Tag == 6;

        public static ErrorValueType StringType => _stringType;
        public bool IsStringType => Tag == 7;

        public int Tag => _tag;

        public override string ToString()
        {
            // The default branch covers tag 7 and any other out-of-range tag.
            switch (_tag)
            {
                case 0: return "Bit";
                case 1: return "Byte";
                case 2: return "Word";
                case 3: return "DWord";
                case 4: return "Int16";
                case 5: return "Int32";
                case 6: return "Real";
                default: return "StringType";
            }
        }

        /// <summary>
        /// A null argument returns 1, so null sorts before every instance. Otherwise the result is
        /// the tag difference; for example Byte (1) against Real (6) gives -5.
        /// </summary>
        public int CompareTo(ErrorValueType obj)
        {
            if (obj == null)
            {
                return 1;
            }
            int a = _tag;
            int b = obj._tag;
            if (a == b)
            {
                return 0;
            }
            return a - b;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for a non-ErrorValueType argument, while null
            // reaches the null branch and yields 1.
            return CompareTo((ErrorValueType)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is ignored, so ordering is always by tag.
            return CompareTo((ErrorValueType)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the tag itself, so equal cases always hash alike, consistent with
            // Equals.
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(EqualityComparer<object>.Default);
        }

        public bool Equals(ErrorValueType obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or a different type yields false instead of throwing, unlike CompareTo(object).
            ErrorValueType other = obj as ErrorValueType;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(ErrorValueType obj)
        {
            if (obj == null)
            {
                return false;
            }
            return _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            ErrorValueType other = obj as ErrorValueType;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>Represents a defined error.</summary>
    [Serializable]
    public sealed class ErrorDefinition : IEquatable<ErrorDefinition>, IStructuralEquatable, IComparable<ErrorDefinition>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Equality, hashing and ordering read all three fields, and any of them may be null.
        /// </summary>
        internal string _name;
        internal string _tagAddress;
        internal ErrorValueType _valueType;

        /// <summary>Error name.</summary>
        public string Name => _name;

        /// <summary>Error code source tag name.</summary>
        public string TagAddress => _tagAddress;

        /// <summary>Error code type.</summary>
        public ErrorValueType ValueType => _valueType;

        /// <summary>
        /// Arguments are stored as given, with no null checks.
        /// </summary>
        public ErrorDefinition(string name, string tagAddress, ErrorValueType valueType)
        {
            _name = name;
            _tagAddress = tagAddress;
            _valueType = valueType;
        }

        private static string Quote(string value)
        {
            // A null field renders as bare null, so it stays distinguishable from a quoted string;
            // embedded quotes are not escaped.
            return value == null ? "null" : "\"" + value + "\"";
        }

        public override string ToString()
        {
            // The output spans three lines, for example: { Name = "E1", then   TagAddress = "T1",
            // then   ValueType = Real }.
            return "{ Name = " + Quote(_name) + Environment.NewLine
                + "  TagAddress = " + Quote(_tagAddress) + Environment.NewLine
                + "  ValueType = " + _valueType + " }";
        }

        public int CompareTo(ErrorDefinition obj)
        {
            return CompareTo(obj, Comparer<object>.Default);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((ErrorDefinition)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // A non-ErrorDefinition argument makes the cast throw; null returns 1.
            ErrorDefinition other = (ErrorDefinition)obj;
            if (other == null)
            {
                return 1;
            }
            // Ordinal comparison uses character codes independent of culture, and a null string
            // sorts before any non-null one.
            int byName = string.CompareOrdinal(_name, other._name);
            if (byName != 0)
            {
                return byName;
            }
            int byAddress = string.CompareOrdinal(_tagAddress, other._tagAddress);
            if (byAddress != 0)
            {
                return byAddress;
            }
            // A null value type sorts first and two nulls are equal. A non-null value type against
            // a null one gets 1 from ErrorValueType.CompareTo.
            if (_valueType == null)
            {
                return other._valueType == null ? 0 : -1;
            }
            return _valueType.CompareTo(other._valueType, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Fields are folded in the order value type, tag address, name, with a null field
            // contributing 0. On the first step the running hash is 0, so a Real value type (tag
            // 6) gives -1640531527 + 6 = -1640531521.
            int hash = 0;
            hash = -1640531527 + ((_valueType == null ? 0 : _valueType.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((_tagAddress == null ? 0 : _tagAddress.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((_name == null ? 0 : _name.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            // The comparer is forwarded to ErrorValueType, which ignores it.
            return GetHashCode(EqualityComparer<object>.Default);
        }

        public bool Equals(ErrorDefinition obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // The static string.Equals is ordinal and treats two nulls as equal, matching the zero
            // result of CompareOrdinal in CompareTo.
            return string.Equals(_name, obj._name)
                && string.Equals(_tagAddress, obj._tagAddress)
                && (_valueType == null ? obj._valueType == null : _valueType.Equals(obj._valueType, comp));
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            ErrorDefinition other = obj as ErrorDefinition;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(ErrorDefinition obj)
        {
            if (obj == null)
            {
                return false;
            }
            return string.Equals(_name, obj._name)
                && string.Equals(_tagAddress, obj._tagAddress)
                && (_valueType == null ? obj._valueType == null : _valueType.Equals(obj._valueType));
        }

        public override bool Equals(object obj)
        {
            // Null or a different type yields false rather than throwing.
            ErrorDefinition other = obj as ErrorDefinition;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
