/*
 * Holds a part record as an immutable value: two strings, three integer stock and lead-time
 * figures, a unit cost and an optional supplier. It gives this record value equality, ordering and
 * hashing. The constructor stores fields as given, so strings may be null and no relation between
 * current and minimum stock is enforced. Ordering walks the fields in declaration order and
 * compares the strings ordinally, while hashing folds the fields in reverse order through
 * CombineHash. Every comparison and equality overload leads into CompareWith,
 * GetHashCode(IEqualityComparer) or one of the two typed Equals methods.
 */
namespace Peltemex.Core;

using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.OptimizedClosures;
using static Microsoft.FSharp.Core.Operators;

[global::System.Serializable]
[global::Microsoft.FSharp.Core.Struct]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public readonly struct SparePartInfo : IEquatable<SparePartInfo>, IComparable<SparePartInfo>, IComparable, IStructuralEquatable, IStructuralComparable
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string partNumber;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string description;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int currentStock;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int minimumStock;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int leadTimeDays;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly double unitCost;

    /// <summary>
    /// This is an F# option: None is stored as null, which is also what default(SparePartInfo)
    /// holds, so read it through the FSharpOption helpers rather than .Value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<string> supplier;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparePartInfo))]
    public SparePartInfo(string partNumber, string description, int currentStock, int minimumStock, int leadTimeDays, double unitCost, FSharpOption<string> supplier)
    {
        this.partNumber = partNumber;
        this.description = description;
        this.currentStock = currentStock;
        this.minimumStock = minimumStock;
        this.leadTimeDays = leadTimeDays;
        this.unitCost = unitCost;
        this.supplier = supplier;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string PartNumber
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return partNumber;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public string Description
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return description;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public int CurrentStock
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return currentStock;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public int MinimumStock
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return minimumStock;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public int LeadTimeDays
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return leadTimeDays;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public double UnitCost
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return unitCost;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public FSharpOption<string> Supplier
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return supplier;
        }
    }

    public override string ToString()
    {
        // Formats the value through the F# "%+A" structured printer and rebuilds the format on
        // every call.
        var format = new PrintfFormat<FSharpFunc<SparePartInfo, string>, Unit, string, string, SparePartInfo>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SparePartInfo, string>>(format).Invoke(this);
    }

    public int CompareTo(SparePartInfo obj)
    {
        return CompareWith(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
        // Unboxing throws InvalidCastException for another type and NullReferenceException for
        // null.
        return CompareTo((SparePartInfo)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareWith((SparePartInfo)obj, comp);
    }

    /// <summary>
    /// Compares field by field in declaration order. string.CompareOrdinal compares UTF-16 code
    /// units and places null before any string, so "B-2" sorts before "a-1" because 'B' is below
    /// 'a'. Later fields only break ties; for example, equal part numbers and descriptions with
    /// stock 3 against 7 give a negative result.
    /// </summary>
    private int CompareWith(SparePartInfo other, IComparer comp)
    {
        int result = string.CompareOrdinal(partNumber, other.partNumber);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(description, other.description);
        if (result != 0)
        {
            return result;
        }

        result = currentStock.CompareTo(other.currentStock);
        if (result != 0)
        {
            return result;
        }

        result = minimumStock.CompareTo(other.minimumStock);
        if (result != 0)
        {
            return result;
        }

        result = leadTimeDays.CompareTo(other.leadTimeDays);
        if (result != 0)
        {
            return result;
        }

        // The < and > tests order ordinary costs, and equal costs fall through to the supplier.
        // Only a NaN on either side reaches comp, and a zero result from comp also falls through.
        if (unitCost < other.unitCost)
        {
            return -1;
        }
        if (unitCost > other.unitCost)
        {
            return 1;
        }
        if (unitCost != other.unitCost)
        {
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, unitCost, other.unitCost);
            if (result != 0)
            {
                return result;
            }
        }

        // The supplier decides last, through F# generic comparison with comp; a None on either
        // side reaches that comparison as null.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, supplier, other.supplier);
    }

    /// <summary>
    /// Uses the same mixing step as in ReliabilityMetrics: the earlier bits are shifted and the
    /// constant is added, wrapping on overflow in the default unchecked context. For example,
    /// CombineHash(0, 4) = -1640531523.
    /// </summary>
    private static int CombineHash(int hash, int value)
    {
        return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }

    /// <summary>
    /// Starts at 0 and folds from supplier back to partNumber, so the part number is mixed in last.
    /// The strings use their own GetHashCode, and a null string contributes 0 instead of throwing.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, supplier));
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, unitCost));
        hash = CombineHash(hash, leadTimeDays);
        hash = CombineHash(hash, minimumStock);
        hash = CombineHash(hash, currentStock);
        hash = CombineHash(hash, description == null ? 0 : description.GetHashCode());
        hash = CombineHash(hash, partNumber == null ? 0 : partNumber.GetHashCode());
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Uses ordinal string equality and == on the cost, so two records with a NaN cost are unequal
    /// here; only the supplier goes through comp.
    /// </summary>
    public bool Equals(SparePartInfo obj, IEqualityComparer comp)
    {
        return string.Equals(partNumber, obj.partNumber)
            && string.Equals(description, obj.description)
            && currentStock == obj.currentStock
            && minimumStock == obj.minimumStock
            && leadTimeDays == obj.leadTimeDays
            && unitCost == obj.unitCost
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, supplier, obj.supplier);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is SparePartInfo other)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(SparePartInfo obj)
    {
        // Computed up front so that NaN costs count as equal, which keeps this overload reflexive.
        bool sameCost = unitCost == obj.unitCost || (double.IsNaN(unitCost) && double.IsNaN(obj.unitCost));
        // Strings are compared ordinally, and null equals only null. The supplier goes through the
        // F# equality intrinsic without a comparer, so two None values match.
        return string.Equals(partNumber, obj.partNumber)
            && string.Equals(description, obj.description)
            && currentStock == obj.currentStock
            && minimumStock == obj.minimumStock
            && leadTimeDays == obj.leadTimeDays
            && sameCost
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(supplier, obj.supplier);
    }

    /// <summary>
    /// Returns false for null and for a boxed value of any other type, so only a SparePartInfo can
    /// compare equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is SparePartInfo other)
        {
            return Equals(other);
        }
        return false;
    }
}
