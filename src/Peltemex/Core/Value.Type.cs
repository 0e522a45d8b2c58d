/*
 * Models a value that is one of thirteen cases, laid out the way F# lays out a discriminated union
 * so that F# printing and comparison helpers treat it as one. Each case except the empty one is a
 * nested subclass that fixes its tag through the base constructor and holds a single ValueSpec<T>
 * item. The empty case is one shared base instance with tag 0. Comparison, hashing and equality
 * look at the case first and only then hand the work to the wrapped item, so values of different
 * cases are never equal and order by tag alone. Every constructor is internal, so code outside the
 * assembly builds values only through the New* factories or UndefinedValue.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Security.Cryptography;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// The SumType mark lets F# library code, such as the printer ToString calls, read this class as a
/// union rather than as a plain object.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public class ValueSpec : IEquatable<ValueSpec>, IStructuralEquatable, IComparable<ValueSpec>, IComparable, IStructuralComparable {

    /// <summary>
    /// Case number, from 0 to 12 as listed in Tags, set once by the constructor; CompareTo and both
    /// Equals overloads check it before touching any item, and combineHash folds it into the hash.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// The case tags by name. F# reflection reads the case names from here, and each case's Item
    /// carries its field mark, so ToString's "%+A" can print the case and its item.
    /// </summary>
    public static class Tags {
        /// <summary>
        /// These numbers must match the tag each nested case passes to base and the case number in
        /// each Item's Field mark; CompareTo orders cases by them, so renumbering changes sort
        /// order.
        /// </summary>
        public const int UndefinedValue = 0;
        public const int BoolValue = 1;
        public const int Int8Value = 2;
        public const int Int16Value = 3;
        public const int Int32Value = 4;
        public const int Int64Value = 5;
        public const int UInt8Value = 6;
        public const int UInt16Value = 7;
        public const int UInt32Value = 8;
        public const int UInt64Value = 9;
        public const int Float32Value = 10;
        public const int Float64Value = 11;
        public const int StringValue = 12;
    }

    /// <summary>
    /// The caller chooses the tag; it must be the number of the case the object is, because the
    /// equality and comparison switches trust equal tags to mean the same subclass.
    /// </summary>
    internal ValueSpec(int tag) {
        _tag = tag;
    }

    public int Tag => _tag;

    /// <summary>
    /// One shared instance with tag 0 and no item: Equals treats any two tag-0 objects as equal,
    /// and GetHashCode returns 0 for it.
    /// </summary>
    public static ValueSpec UndefinedValue { get; } = new ValueSpec(0);
    public bool IsUndefinedValue => Tag == 0;

    /// <summary>
    /// Each factory wraps its item in the matching nested case and stores the item as given; the
    /// Is* property beside it only compares Tag with that case's number.
    /// </summary>
    public static ValueSpec NewBoolValue(ValueSpec<bool> item) => new BoolValue(item);
    public bool IsBoolValue => Tag == 1;

    public static ValueSpec NewInt8Value(ValueSpec<sbyte> item) => new Int8Value(item);
    public bool IsInt8Value => Tag == 2;

    public static ValueSpec NewInt16Value(ValueSpec<short> item) => new Int16Value(item);
    public bool IsInt16Value => Tag == 3;

    public static ValueSpec NewInt32Value(ValueSpec<int> item) => new Int32Value(item);
    public bool IsInt32Value => Tag == 4;

    public static ValueSpec NewInt64Value(ValueSpec<long> item) => new Int64Value(item);
    public bool IsInt64Value => Tag == 5;

    public static ValueSpec NewUInt8Value(ValueSpec<byte> item) => new UInt8Value(item);
    public bool IsUInt8Value => Tag == 6;

    public static ValueSpec NewUInt16Value(ValueSpec<UInt16> item) => new UInt16Value(item);
    public bool IsUInt16Value => Tag == 7;

    public static ValueSpec NewUInt32Value(ValueSpec<UInt32> item) => new UInt32Value(item);
    public bool IsUInt32Value => Tag == 8;

    public static ValueSpec NewUInt64Value(ValueSpec<UInt64> item) => new UInt64Value(item);
    public bool IsUInt64Value => Tag == 9;

    public static ValueSpec NewFloat32Value(ValueSpec<float> item) => new Float32Value(item);
    public bool IsFloat32Value => Tag == 10;

    public static ValueSpec NewFloat64Value(ValueSpec<double> item) => new Float64Value(item);
    public bool IsFloat64Value => Tag == 11;

    public static ValueSpec NewStringValue(ValueSpec<string> item) => new StringValue(item);
    public bool IsStringValue => Tag == 12;

    /// <summary>
    /// Formats through the F# %+A printer, which prints the case name and its item by reading the
    /// union marks on this class.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ValueSpec, string>, Unit, string, string, ValueSpec>("%+A")).Invoke(this);

    /// <summary>
    /// Passes the F# generic comparer down to the item's CompareTo.
    /// </summary>
    public int CompareTo(ValueSpec? obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException when obj is another type; a null obj passes through,
    /// and this value sorts after it.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((ValueSpec?)obj);

    public int CompareTo(object? obj, IComparer comp) {
        var other = (ValueSpec?)obj;
        // A null other counts as smaller, so this value sorts after it.
        if (other == null) return 1;
        // Different cases order by tag without looking at items: BoolValue (1) against StringValue
        // (12) gives 1 - 12 = -11. Tags stay between 0 and 12, so the subtraction cannot overflow.
        if (_tag != other._tag) return _tag - other._tag;
        // Tags are equal here, so both sides are the same case and one arm applies; two
        // UndefinedValue objects carry no item and fall to the last arm as equal.
        return (this, other) switch {
            (BoolValue a, BoolValue b) => a.item.CompareTo(b.item, comp),
            (Int8Value a, Int8Value b) => a.item.CompareTo(b.item, comp),
            (Int16Value a, Int16Value b) => a.item.CompareTo(b.item, comp),
            (Int32Value a, Int32Value b) => a.item.CompareTo(b.item, comp),
            (Int64Value a, Int64Value b) => a.item.CompareTo(b.item, comp),
            (UInt8Value a, UInt8Value b) => a.item.CompareTo(b.item, comp),
            (UInt16Value a, UInt16Value b) => a.item.CompareTo(b.item, comp),
            (UInt32Value a, UInt32Value b) => a.item.CompareTo(b.item, comp),
            (UInt64Value a, UInt64Value b) => a.item.CompareTo(b.item, comp),
            (Float32Value a, Float32Value b) => a.item.CompareTo(b.item, comp),
            (Float64Value a, Float64Value b) => a.item.CompareTo(b.item, comp),
            (StringValue a, StringValue b) => a.item.CompareTo(b.item, comp),
            _ => 0,
        };
    }

    /// <summary>
    /// Mixes the tag into the item's hash so that equal items in different cases tend to hash
    /// apart. For Int32Value (tag 4), (4 &lt;&lt; 6) + (4 &gt;&gt; 2) = 256 + 1 = 257, so the
    /// result is itemHash + 257 - 1640531527; the sum wraps on overflow unless the build enables
    /// checked arithmetic.
    /// </summary>
    int combineHash(int itemHash) => -1640531527 + (itemHash + ((_tag << 6) + (_tag >> 2)));

    /// <summary>
    /// Dispatches on the runtime case and hashes the item with the given comparer; UndefinedValue
    /// has no item and hashes to its tag, 0. Equal values get equal hashes only as long as each
    /// item's hash agrees with its Equals.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        this switch {
            BoolValue v => combineHash(v.item.GetHashCode(comp)),
            Int8Value v => combineHash(v.item.GetHashCode(comp)),
            Int16Value v => combineHash(v.item.GetHashCode(comp)),
            Int32Value v => combineHash(v.item.GetHashCode(comp)),
            Int64Value v => combineHash(v.item.GetHashCode(comp)),
            UInt8Value v => combineHash(v.item.GetHashCode(comp)),
            UInt16Value v => combineHash(v.item.GetHashCode(comp)),
            UInt32Value v => combineHash(v.item.GetHashCode(comp)),
            UInt64Value v => combineHash(v.item.GetHashCode(comp)),
            Float32Value v => combineHash(v.item.GetHashCode(comp)),
            Float64Value v => combineHash(v.item.GetHashCode(comp)),
            StringValue v => combineHash(v.item.GetHashCode(comp)),
            _ => _tag,
        };

    /// <summary>
    /// Sealed, so case subclasses cannot override it and every case hashes through the switch
    /// above, here with the F# generic equality comparer.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null or a different case is never equal; otherwise the items are compared using comp.
    /// </summary>
    public bool Equals(ValueSpec? obj, IEqualityComparer comp) {
        if (obj == null || _tag != obj._tag) return false;
        return (this, obj) switch {
            (BoolValue a, BoolValue b) => a.item.Equals(b.item, comp),
            (Int8Value a, Int8Value b) => a.item.Equals(b.item, comp),
            (Int16Value a, Int16Value b) => a.item.Equals(b.item, comp),
            (Int32Value a, Int32Value b) => a.item.Equals(b.item, comp),
            (Int64Value a, Int64Value b) => a.item.Equals(b.item, comp),
            (UInt8Value a, UInt8Value b) => a.item.Equals(b.item, comp),
            (UInt16Value a, UInt16Value b) => a.item.Equals(b.item, comp),
            (UInt32Value a, UInt32Value b) => a.item.Equals(b.item, comp),
            (UInt64Value a, UInt64Value b) => a.item.Equals(b.item, comp),
            (Float32Value a, Float32Value b) => a.item.Equals(b.item, comp),
            (Float64Value a, Float64Value b) => a.item.Equals(b.item, comp),
            (StringValue a, StringValue b) => a.item.Equals(b.item, comp),
            _ => true,
        };
    }

    /// <summary>
    /// Any object that is not a ValueSpec, null included, gives false rather than throwing.
    /// </summary>
    public bool Equals(object? obj, IEqualityComparer comp) => obj is ValueSpec other && Equals(other, comp);

    /// <summary>
    /// Same shape as the comparer overload, but it calls each item's one-argument Equals; the
    /// sealed Equals(object) below routes here.
    /// </summary>
    public bool Equals(ValueSpec? obj) {
        if (obj == null || _tag != obj._tag) return false;
        // Two UndefinedValue objects reach the last arm and are equal, which agrees with their
        // shared hash of 0.
        return (this, obj) switch {
            (BoolValue a, BoolValue b) => a.item.Equals(b.item),
            (Int8Value a, Int8Value b) => a.item.Equals(b.item),
            (Int16Value a, Int16Value b) => a.item.Equals(b.item),
            (Int32Value a, Int32Value b) => a.item.Equals(b.item),
            (Int64Value a, Int64Value b) => a.item.Equals(b.item),
            (UInt8Value a, UInt8Value b) => a.item.Equals(b.item),
            (UInt16Value a, UInt16Value b) => a.item.Equals(b.item),
            (UInt32Value a, UInt32Value b) => a.item.Equals(b.item),
            (UInt64Value a, UInt64Value b) => a.item.Equals(b.item),
            (Float32Value a, Float32Value b) => a.item.Equals(b.item),
            (Float64Value a, Float64Value b) => a.item.Equals(b.item),
            (StringValue a, StringValue b) => a.item.Equals(b.item),
            _ => true,
        };
    }

    /// <summary>
    /// Sealed like GetHashCode; null and objects of other types give false.
    /// </summary>
    public sealed override bool Equals(object? obj) => obj is ValueSpec other && Equals(other);

    [Serializable]
    public class BoolValue : ValueSpec {
        internal readonly ValueSpec<bool> item;
        /// <summary>
        /// Passes this case's fixed tag, 1, to the base; the item is stored as given, without a
        /// null check.
        /// </summary>
        internal BoolValue(ValueSpec<bool> item) : base(1) { this.item = item; }
        /// <summary>
        /// The Field mark's second number is the case number and the third is the item's position,
        /// 0, since the item is the case's only field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public ValueSpec<bool> Item => item;
    }

    [Serializable]
    public class Int8Value : ValueSpec {
        internal readonly ValueSpec<sbyte> item;
        internal Int8Value(ValueSpec<sbyte> item) : base(2) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public ValueSpec<sbyte> Item => item;
    }

    [Serializable]
    public class Int16Value : ValueSpec {
        internal readonly ValueSpec<short> item;
        internal Int16Value(ValueSpec<short> item) : base(3) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public ValueSpec<short> Item => item;
    }

    [Serializable]
    public class Int32Value : ValueSpec {
        internal readonly ValueSpec<int> item;
        internal Int32Value(ValueSpec<int> item) : base(4) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public ValueSpec<int> Item => item;
    }

    [Serializable]
    public class Int64Value : ValueSpec {
        internal readonly ValueSpec<long> item;
        internal Int64Value(ValueSpec<long> item) : base(5) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public ValueSpec<long> Item => item;
    }

    [Serializable]
    public class UInt8Value : ValueSpec {
        internal readonly ValueSpec<byte> item;
        internal UInt8Value(ValueSpec<byte> item) : base(6) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public ValueSpec<byte> Item => item;
    }

    /// <summary>
    /// UInt16, UInt32 and UInt64 are the same types as ushort, uint and ulong, so these three cases
    /// follow the same pattern as the signed ones.
    /// </summary>
    [Serializable]
    public class UInt16Value : ValueSpec {
        internal readonly ValueSpec<UInt16> item;
        internal UInt16Value(ValueSpec<UInt16> item) : base(7) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public ValueSpec<UInt16> Item => item;
    }

    [Serializable]
    public class UInt32Value : ValueSpec {
        internal readonly ValueSpec<UInt32> item;
        internal UInt32Value(ValueSpec<UInt32> item) : base(8) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public ValueSpec<UInt32> Item => item;
    }

    [Serializable]
    public class UInt64Value : ValueSpec {
        internal readonly ValueSpec<UInt64> item;
        internal UInt64Value(ValueSpec<UInt64> item) : base(9) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public ValueSpec<UInt64> Item => item;
    }

    [Serializable]
    public class Float32Value : ValueSpec {
        internal readonly ValueSpec<float> item;
        internal Float32Value(ValueSpec<float> item) : base(10) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        public ValueSpec<float> Item => item;
    }

    [Serializable]
    public class Float64Value : ValueSpec {
        internal readonly ValueSpec<double> item;
        internal Float64Value(ValueSpec<double> item) : base(11) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        public ValueSpec<double> Item => item;
    }

    [Serializable]
    public class StringValue : ValueSpec {
        /// <summary>
        /// The field is readonly, so a case object keeps the same item reference for its whole life
        /// and its tag and item never move apart.
        /// </summary>
        internal readonly ValueSpec<string> item;
        /// <summary>
        /// Tag 12 makes this the highest case, so in CompareTo any StringValue sorts after every
        /// other case regardless of the items.
        /// </summary>
        internal StringValue(ValueSpec<string> item) : base(12) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        public ValueSpec<string> Item => item;
    }
}
