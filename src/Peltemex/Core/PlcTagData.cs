/*
 * Holds one boolean PLC tag reading as a value type: its address string, the current value and the
 * value before it. Ordering compares the address ordinally, then the current value, then the
 * previous value, with false before true. Equality checks the same three fields, and the
 * structural overloads hand each field to the supplied comparer instead.
 */
using Microsoft.FSharp.Core;
namespace Peltemex.Core;

[global::System.Serializable]
[global::Microsoft.FSharp.Core.Struct]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public struct PlcTagData : global::System.IEquatable<PlcTagData>, global::System.Collections.IStructuralEquatable, global::System.IComparable<PlcTagData>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string address;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool value;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool previousValue;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public readonly string Address
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return address;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public readonly bool Value
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return value;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public readonly bool PreviousValue
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return previousValue;
        }
    }

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PlcTagData))]
    public PlcTagData(string address, bool value, bool previousValue)
    {
        this.address = address;
        this.value = value;
        this.previousValue = previousValue;
    }

    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.PlcTagData, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.PlcTagData, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.PlcTagData>("%+A")).Invoke(this);
    }

    public int CompareTo(global::Peltemex.Core.PlcTagData obj)
    {
        // Fields are compared in declaration order, and each step runs only when the previous one
        // tied. For ("A", true, false) against ("A", false, true), the addresses tie at 0 and the
        // value step gives 1 - 0 = 1, so the first sorts after the second. CompareOrdinal may
        // return any signed difference, not only -1 or 1.
        var c = string.CompareOrdinal(address, obj.address);
        return 
            c != 0 ? 
                c : 
            (c = (value ? 1 : 0) - (obj.value ? 1 : 0)) != 0 ? 
                c : 
            (previousValue ? 1 : 0) - (obj.previousValue ? 1 : 0);
    }

    public int CompareTo(object obj)
    {
        // A null or non-PlcTagData argument makes the unboxing cast throw rather than return a
        // result.
        return this.CompareTo((global::Peltemex.Core.PlcTagData)obj);
    }

    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        var objTyped = (global::Peltemex.Core.PlcTagData)obj;
        // Each field goes through the supplied comparer, so a culture-aware comparer can order
        // addresses differently from the ordinal rule in the typed CompareTo.
        var c = comp.Compare(address, objTyped.address);
        return 
            c != 0 ? 
                c : 
            (c = comp.Compare(value, objTyped.value)) != 0 ? 
                c : 
            comp.Compare(
                previousValue, objTyped.previousValue);
    }

    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        var hash = 0;
        // Fields are folded in reverse order, previousValue first and address last, and each step
        // mixes the running hash with shifts. Int arithmetic runs in the default unchecked
        // context, so large sums simply wrap.
        hash = (-1640531527) + comp.GetHashCode(previousValue) + ((hash << 6) + (hash >> 2));
        hash = (-1640531527) + comp.GetHashCode(value) + ((hash << 6) + (hash >> 2));
        return (-1640531527) + comp.GetHashCode(address) + ((hash << 6) + (hash >> 2));
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
    public override int GetHashCode()
    {
        return global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer.GetHashCode(this);
    }

    public bool Equals(global::Peltemex.Core.PlcTagData obj, global::System.Collections.IEqualityComparer comp)
    {
        // Structural equality defers each field to the comparer, checks the address first and
        // stops at the first mismatch.
        return comp.Equals(address, obj.address) && comp.Equals(value, obj.value) && comp.Equals(previousValue, obj.previousValue);
    }

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        return 
            obj is global::Peltemex.Core.PlcTagData objTyped && 
                this.Equals(objTyped, comp);
    }

    public bool Equals(global::Peltemex.Core.PlcTagData obj)
    {
        // The address uses ordinal string equality, so addresses that differ only in case count as
        // different tags.
        return string.Equals(address, obj.address) && value == obj.value && previousValue == obj.previousValue;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
    public override bool Equals(object obj)
    {
        return 
            obj is global::Peltemex.Core.PlcTagData objTyped && 
                this.Equals(objTyped);
    }
}
