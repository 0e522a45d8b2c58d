/*
 * Three immutable record types hold address settings: a per-system entry and a per-flow entry,
 * each with a name and three optional IW, QW and MW base addresses, and an AddressConfig that keys
 * both kinds by string in F# maps. Each type implements equality, hashing and ordering by its
 * fields in declaration order, and the first field that differs decides the result. AddressConfig
 * compares, equates and hashes its maps through F# generic primitives, which reach into the
 * contained SystemAddressConfig and FlowAddressConfig values through their own interface methods.
 * None of the types has a mutating member, so an instance keeps its values after construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;
/// <summary>
/// Record for one system type and its optional base addresses; two instances are equal only when
/// the name and all three options match.
/// </summary>
[Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SystemAddressConfig : IEquatable<SystemAddressConfig>, IStructuralEquatable, IComparable<SystemAddressConfig>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Primary key for ordering, compared ordinally and case-sensitively, so "B" sorts before "a"
    /// because uppercase letters have lower code units.
    /// </summary>
    internal readonly string systemTypeName;
    /// <summary>
    /// Optional base addresses: None is distinct from Some 0 in equality, and in ordering None
    /// sorts before any Some value.
    /// </summary>
    internal readonly FSharpOption<int> iwBaseAddressValue;
    internal readonly FSharpOption<int> qwBaseAddressValue;
    internal readonly FSharpOption<int> mwBaseAddressValue;

    /// <summary>
    /// The Field indexes 0 to 3 give F# reflection and %A printing the declaration order, which is
    /// the same order CompareTo and Equals walk.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)] public string SystemType => this.systemTypeName;
    [CompilationMapping(SourceConstructFlags.Field, 1)] public FSharpOption<int> IW_BaseAddress => this.iwBaseAddressValue;
    [CompilationMapping(SourceConstructFlags.Field, 2)] public FSharpOption<int> QW_BaseAddress => this.qwBaseAddressValue;
    [CompilationMapping(SourceConstructFlags.Field, 3)] public FSharpOption<int> MW_BaseAddress => this.mwBaseAddressValue;

    /// <summary>
    /// Keeps all fields and properties of this type when the app is trimmed, because the
    /// reflection-based printing in ToString reads them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemAddressConfig))]
    public SystemAddressConfig(string systemType, FSharpOption<int> iW_BaseAddress, FSharpOption<int> qW_BaseAddress, FSharpOption<int> mW_BaseAddress)
    {
        // Values are stored as given with no checks, so a null name or None base addresses are
        // accepted.
        this.systemTypeName = systemType;
        this.iwBaseAddressValue = iW_BaseAddress;
        this.qwBaseAddressValue = qW_BaseAddress;
        this.mwBaseAddressValue = mW_BaseAddress;
    }

    /// <summary>
    /// Builds the text with F# "%+A" structured formatting, which prints the record with its field
    /// names through reflection.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<
	FSharpFunc<SystemAddressConfig, string>,
	Unit, string, string>("%+A")).Invoke(this);
    /// <summary>
    /// Lexicographic order: the name first, then IW, QW and MW. Example: ("PLC", Some 10, …)
    /// against ("PLC", Some 20, …) ties on the name, IW returns a negative value, and the first
    /// record sorts earlier without QW or MW being read.
    /// </summary>
    public int CompareTo(SystemAddressConfig obj)
    {
        if (this is null)
        {
            return !(obj is null) ? -1 : 0;
        }
        else if (obj is null)
        {
            // A null argument sorts before any instance.
            return 1;
        }
        else
        {
            int c;
            var comp = LanguagePrimitives.GenericComparer;
            // CompareOrdinal may return any negative or positive number, not only -1 or 1, so only
            // the sign of the result carries meaning.
            c = string.CompareOrdinal(this.systemTypeName, obj.systemTypeName);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }
            else
            {
                // Option comparison puts None first and then compares Some values numerically, so
                // None < Some -5 < Some 0.
                var u = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.iwBaseAddressValue, obj.iwBaseAddressValue);
                if (u < 0)
                {
                    return u;
                }
                if (u > 0)
                {
                    return u;
                }
                else
                {
                    var v = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.qwBaseAddressValue, obj.qwBaseAddressValue);
                    if (v < 0)
                    {
                        return v;
                    }
                    if (v > 0)
                    {
                        return v;
                    }
                    else
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.mwBaseAddressValue, obj.mwBaseAddressValue);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Casts first, so an argument of another type throws InvalidCastException, while null reaches
    /// the typed overload and returns 1.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((SystemAddressConfig)obj);
    /// <summary>
    /// Follows the same field order as the typed CompareTo, but the caller's comparer reaches only
    /// the three option fields. The name is still compared ordinally.
    /// </summary>
    public int CompareTo(Object obj, IComparer comp)
    {
        // The cast runs before the null tests, so a wrongly typed argument throws here instead of
        // producing a result.
        var comp2 = (SystemAddressConfig)obj;
        if (this is null)
        {
            return !((SystemAddressConfig)obj is null) ? -1 : 0;
        }
        else if ((SystemAddressConfig)obj is null)
        {
            return 1;
        }
        else
        {
            var c = string.CompareOrdinal(this.systemTypeName, comp2.systemTypeName);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }
            else
            {
                var u = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.iwBaseAddressValue, comp2.iwBaseAddressValue);
                if (u < 0)
                {
                    return u;
                }
                if (u > 0)
                {
                    return u;
                }
                else
                {
                    var v = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.qwBaseAddressValue, comp2.qwBaseAddressValue);
                    if (v < 0)
                    {
                        return v;
                    }
                    if (v > 0)
                    {
                        return v;
                    }
                    else
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.mwBaseAddressValue, comp2.mwBaseAddressValue);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Folds the field hashes in reverse declaration order (MW, QW, IW, then name) into one
    /// accumulator. Each step adds a fixed constant, the field hash and the accumulator shifted
    /// left by 6 and right by 2, so swapping two field values changes the result. In the first step
    /// h is 0 and both shift terms are 0, so a None MW, which hashes to 0, leaves h equal to the
    /// constant.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        SystemAddressConfig _ = (SystemAddressConfig)this;
        if (_ is null)
        {
            return 0;
        }
        else
        {
            var h = 0;
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _.mwBaseAddressValue) + (((h << 6) + (h >> 2))));
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _.qwBaseAddressValue) + (((h << 6) + (h >> 2))));
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _.iwBaseAddressValue) + (((h << 6) + (h >> 2))));
            // The name hash uses string.GetHashCode and ignores comp, and a null name contributes
            // 0. .NET string hashes are randomized per process, so these values differ between
            // runs.
            h = -1640531527 + ((_.systemTypeName == null ? 0 : (_.systemTypeName).GetHashCode()) + (((h << 6) + (h >> 2))));
            return h;
        }
    }
    /// <summary>
    /// Uses the F# generic equality comparer so it agrees with Equals(SystemAddressConfig): equal
    /// records give equal hashes.
    /// </summary>
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Checks fields in the same order as CompareTo and stops at the first mismatch. The name uses
    /// ordinal, case-sensitive string.Equals, and only the options see comp.
    /// </summary>
    public bool Equals(SystemAddressConfig obj, IEqualityComparer comp)
    {
        if (this is null)
        {
            return obj is null;
        }
        else if (obj is null)
        {
            return false;
        }
        else if (string.Equals(this.systemTypeName, obj.systemTypeName))
        {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.iwBaseAddressValue, obj.iwBaseAddressValue))
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.qwBaseAddressValue, obj.qwBaseAddressValue))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.mwBaseAddressValue, obj.mwBaseAddressValue);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Any argument that is not a SystemAddressConfig, including null, returns false instead of
    /// throwing, unlike CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is SystemAddressConfig other
        ? this.Equals(other, comp) : false;
    /// <summary>
    /// Compares options with F# equivalence-relation equality: None equals None, and Some x equals
    /// Some y when x == y. Two null names also count as equal.
    /// </summary>
    public bool Equals(SystemAddressConfig obj)
    {
        if (this is null)
        {
            return obj is null;
        }
        else if (obj is null)
        {
            return false;
        }
        else if (string.Equals(this.systemTypeName, obj.systemTypeName))
        {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.iwBaseAddressValue, obj.iwBaseAddressValue))
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.qwBaseAddressValue, obj.qwBaseAddressValue))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.mwBaseAddressValue, obj.mwBaseAddressValue);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Pairs with GetHashCode() so instances work as keys in dictionaries and F# sets or maps.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is SystemAddressConfig other ? this.Equals(other) : false;
}
/// <summary>
/// Same shape as SystemAddressConfig but named by flow. A FlowAddressConfig never equals a
/// SystemAddressConfig with the same values, because each Equals(object) tests for its own type.
/// </summary>
[Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FlowAddressConfig : IEquatable<FlowAddressConfig>, IStructuralEquatable, IComparable<FlowAddressConfig>, IComparable, IStructuralComparable
{
    /// <summary>
    /// First key for ordering and equality, and the last field folded into the hash.
    /// </summary>
    internal readonly string flowNameValue;
    internal readonly FSharpOption<int> iwBaseAddressValue;
    internal readonly FSharpOption<int> qwBaseAddressValue;
    internal readonly FSharpOption<int> mwBaseAddressValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)] public string FlowName => this.flowNameValue;
    [CompilationMapping(SourceConstructFlags.Field, 1)] public FSharpOption<int> IW_BaseAddress => this.iwBaseAddressValue;
    [CompilationMapping(SourceConstructFlags.Field, 2)] public FSharpOption<int> QW_BaseAddress => this.qwBaseAddressValue;
    [CompilationMapping(SourceConstructFlags.Field, 3)] public FSharpOption<int> MW_BaseAddress => this.mwBaseAddressValue;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FlowAddressConfig))]
    public FlowAddressConfig(string flowName, FSharpOption<int> iW_BaseAddress, FSharpOption<int> qW_BaseAddress, FSharpOption<int> mW_BaseAddress)
    {
        // FlowName is stored separately from the key under which AddressConfig.LocalFlows holds
        // this record, so the two strings can differ.
        this.flowNameValue = flowName;
        this.iwBaseAddressValue = iW_BaseAddress;
        this.qwBaseAddressValue = qW_BaseAddress;
        this.mwBaseAddressValue = mW_BaseAddress;
    }

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<
	FSharpFunc<FlowAddressConfig, string>,
	Unit, string, string>("%+A")).Invoke(this);
    /// <summary>
    /// Names compare ordinally, not numerically. "Flow1" sorts before "Flow10" because it is a
    /// prefix, and "Flow10" sorts before "Flow2" because '1' &lt; '2'.
    /// </summary>
    public int CompareTo(FlowAddressConfig obj)
    {
        if (this is null)
        {
            return !(obj is null) ? -1 : 0;
        }
        else if (obj is null)
        {
            return 1;
        }
        else
        {
            int c;
            var comp = LanguagePrimitives.GenericComparer;
            c = string.CompareOrdinal(this.flowNameValue, obj.flowNameValue);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }
            else
            {
                var u = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.iwBaseAddressValue, obj.iwBaseAddressValue);
                if (u < 0)
                {
                    return u;
                }
                if (u > 0)
                {
                    return u;
                }
                else
                {
                    var v = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.qwBaseAddressValue, obj.qwBaseAddressValue);
                    if (v < 0)
                    {
                        return v;
                    }
                    if (v > 0)
                    {
                        return v;
                    }
                    else
                    {
                        // MW decides the order only when the name, IW and QW all tie.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.mwBaseAddressValue, obj.mwBaseAddressValue);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Throws InvalidCastException for an argument of another type. A null argument returns 1.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((FlowAddressConfig)obj);
    /// <summary>
    /// The caller's comparer applies to IW, QW and MW only, and the flow name is always compared
    /// ordinally.
    /// </summary>
    public int CompareTo(Object obj, IComparer comp)
    {
        var comp2 = (FlowAddressConfig)obj;
        if (this is null)
        {
            return !((FlowAddressConfig)obj is null) ? -1 : 0;
        }
        else if ((FlowAddressConfig)obj is null)
        {
            return 1;
        }
        else
        {
            var c = string.CompareOrdinal(this.flowNameValue, comp2.flowNameValue);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }
            else
            {
                var u = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.iwBaseAddressValue, comp2.iwBaseAddressValue);
                if (u < 0)
                {
                    return u;
                }
                if (u > 0)
                {
                    return u;
                }
                else
                {
                    var v = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.qwBaseAddressValue, comp2.qwBaseAddressValue);
                    if (v < 0)
                    {
                        return v;
                    }
                    if (v > 0)
                    {
                        return v;
                    }
                    else
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.mwBaseAddressValue, comp2.mwBaseAddressValue);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same fold as SystemAddressConfig: MW, QW, IW, then the name, each step mixing in the shifted
    /// accumulator.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        FlowAddressConfig _ = (FlowAddressConfig)this;
        if (_ is null)
        {
            return 0;
        }
        else
        {
            var h = 0;
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _.mwBaseAddressValue) + (((h << 6) + (h >> 2))));
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _.qwBaseAddressValue) + (((h << 6) + (h >> 2))));
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _.iwBaseAddressValue) + (((h << 6) + (h >> 2))));
            // A null flow name contributes 0, and a non-null name uses the per-process randomized
            // string hash.
            h = -1640531527 + ((_.flowNameValue == null ? 0 : (_.flowNameValue).GetHashCode()) + (((h << 6) + (h >> 2))));
            return h;
        }
    }
    /// <summary>
    /// Uses the F# generic equality comparer, matching the ER-based Equals(FlowAddressConfig)
    /// below.
    /// </summary>
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Stops at the first differing field. comp is passed only to the option comparisons.
    /// </summary>
    public bool Equals(FlowAddressConfig obj, IEqualityComparer comp)
    {
        if (this is null)
        {
            return obj is null;
        }
        else if (obj is null)
        {
            return false;
        }
        else if (string.Equals(this.flowNameValue, obj.flowNameValue))
        {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.iwBaseAddressValue, obj.iwBaseAddressValue))
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.qwBaseAddressValue, obj.qwBaseAddressValue))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.mwBaseAddressValue, obj.mwBaseAddressValue);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Returns false for null or any other type.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is FlowAddressConfig other ? this.Equals(other, comp) : false;
    /// <summary>
    /// Equal when the names match ordinally and each option pair is both None or both Some with the
    /// same integer.
    /// </summary>
    public bool Equals(FlowAddressConfig obj)
    {
        if (this is null)
        {
            return obj is null;
        }
        else if (obj is null)
        {
            return false;
        }
        else if (string.Equals(this.flowNameValue, obj.flowNameValue))
        {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.iwBaseAddressValue, obj.iwBaseAddressValue))
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.qwBaseAddressValue, obj.qwBaseAddressValue))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.mwBaseAddressValue, obj.mwBaseAddressValue);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    public sealed override bool Equals(object obj) => obj is FlowAddressConfig other ? this.Equals(other) : false;
}
/// <summary>
/// Top-level record pairing system and flow configurations keyed by string. Its comparisons and
/// hashes go through the F# maps into the contained records.
/// </summary>
[Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AddressConfig : IEquatable<AddressConfig>, IStructuralEquatable, IComparable<AddressConfig>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Keyed by string. F# maps keep their keys sorted by ordinal comparison, so iteration order
    /// does not depend on insertion order.
    /// </summary>
    internal readonly FSharpMap<string, SystemAddressConfig> globalSystemsMap;
    internal readonly FSharpMap<string, FlowAddressConfig> localFlowsMap;

    [CompilationMapping(SourceConstructFlags.Field, 0)] public FSharpMap<string, SystemAddressConfig> GlobalSystems => this.globalSystemsMap;
    [CompilationMapping(SourceConstructFlags.Field, 1)] public FSharpMap<string, FlowAddressConfig> LocalFlows => this.localFlowsMap;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AddressConfig))]
    public AddressConfig(FSharpMap<string, SystemAddressConfig> globalSystems, FSharpMap<string, FlowAddressConfig> localFlows)
    {
        // The maps are stored as passed. F# maps are immutable, so the stored contents cannot
        // change afterwards.
        this.globalSystemsMap = globalSystems;
        this.localFlowsMap = localFlows;
    }

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<
	FSharpFunc<AddressConfig, string>,
	Unit, string, string>("%+A")).Invoke(this);
    /// <summary>
    /// Compares GlobalSystems first and looks at LocalFlows only when they tie. F# maps compare
    /// entry by entry in key order, with each value compared through the record CompareTo methods
    /// above.
    /// </summary>
    public int CompareTo(AddressConfig obj)
    {
        if (this is null)
        {
            return !(obj is null) ? -1 : 0;
        }
        else if (obj is null)
        {
            return 1;
        }
        else
        {
            var c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.globalSystemsMap, obj.globalSystemsMap);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }
            else
            {
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.localFlowsMap, obj.localFlowsMap);
            }
        }
    }
    /// <summary>
    /// An argument of another type throws InvalidCastException. A null argument returns 1.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((AddressConfig)obj);
    /// <summary>
    /// Passes the caller's comparer down into map comparison, and from there into the records'
    /// option fields.
    /// </summary>
    public int CompareTo(Object obj, IComparer comp)
    {
        var comp2 = (AddressConfig)obj;
        if (this is null)
        {
            return !((AddressConfig)obj is null) ? -1 : 0;
        }
        else if ((AddressConfig)obj is null)
        {
            return 1;
        }
        else
        {
            // A non-zero result here ends the comparison without reading LocalFlows.
            var c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.globalSystemsMap, comp2.globalSystemsMap);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }
            else
            {
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.localFlowsMap, comp2.localFlowsMap);
            }
        }
    }
    /// <summary>
    /// Hashes LocalFlows first, then GlobalSystems, using the same mixing step as the records. The
    /// map hashes combine the hashes of their keys and values, so a name string inside can make the
    /// result vary between runs.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        AddressConfig _ = (AddressConfig)this;
        if (_ is null)
        {
            return 0;
        }
        else
        {
            var h = 0;
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _.localFlowsMap) + (((h << 6) + (h >> 2))));
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _.globalSystemsMap) + (((h << 6) + (h >> 2))));
            return h;
        }
    }
    /// <summary>
    /// Uses the F# generic equality comparer so the hash stays consistent with
    /// Equals(AddressConfig).
    /// </summary>
    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Two configs are equal only when both maps hold the same keys with equal records. LocalFlows
    /// is checked only if GlobalSystems matches.
    /// </summary>
    public bool Equals(AddressConfig obj, IEqualityComparer comp)
    {
        if (this is null)
        {
            return obj is null;
        }
        else if (obj is null)
        {
            return false;
        }
        else if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.globalSystemsMap, obj.globalSystemsMap))
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.localFlowsMap, obj.localFlowsMap);
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Returns false for null or a non-AddressConfig argument.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is AddressConfig other ? this.Equals(other, comp) : false;
    /// <summary>
    /// Map equality uses the ER-based generic equality, which calls the contained records' equality
    /// for each matching key.
    /// </summary>
    public bool Equals(AddressConfig obj)
    {
        if (this is null)
        {
            return obj is null;
        }
        else if (obj is null)
        {
            return false;
        }
        else if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.globalSystemsMap, obj.globalSystemsMap))
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.localFlowsMap, obj.localFlowsMap);
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Matches GetHashCode() so AddressConfig values can serve as keys in hashed collections.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is AddressConfig other ? this.Equals(other) : false;
}
