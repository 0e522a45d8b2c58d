/*
 * Represents one of three integrity states, IntegrityValid, IntegrityModified and
 * IntegrityUnknown, as a union-style class holding only an integer tag of 0, 1 or 2. The static
 * properties return one shared instance per state, and the Is… properties test the tag. Equality,
 * hashing and ordering read the tag alone, so IntegrityValid sorts first, IntegrityModified second
 * and IntegrityUnknown last. Text output goes through F#'s %A formatting.
 */
using Microsoft.FSharp.Core;
namespace Peltemex.Core;

[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class IntegrityStatus : global::System.IEquatable<IntegrityStatus>, global::System.Collections.IStructuralEquatable, global::System.IComparable<IntegrityStatus>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IntegrityStatus _unique_IntegrityValid = new IntegrityStatus(0);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IntegrityStatus _unique_IntegrityModified = new IntegrityStatus(1);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IntegrityStatus _unique_IntegrityUnknown = new IntegrityStatus(2);

    /// <summary>
    /// Any tag passed to this internal constructor is stored unchecked. An instance built with a
    /// tag outside 0 to 2 fails every Is… test while still ordering and hashing by that number.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IntegrityStatus))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal IntegrityStatus(int _tag)
    {
        this._tag = _tag;
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static IntegrityStatus IntegrityValid
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _unique_IntegrityValid;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsIntegrityValid
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            // States are told apart only by number, so IsIntegrityValid is true for any instance
            // whose tag is 0, not just the shared one.
            return Tag == 0;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static IntegrityStatus IntegrityModified
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _unique_IntegrityModified;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsIntegrityModified
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return Tag == 1;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static IntegrityStatus IntegrityUnknown
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _unique_IntegrityUnknown;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsIntegrityUnknown
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return Tag == 2;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _tag;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
        // Supplies the debugger's text for the DebuggerDisplay attribute, formatting the value
        // with F#'s structured printer.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.IntegrityStatus, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.IntegrityStatus, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        // For a case without fields, %+A prints the case name, so IntegrityModified.ToString()
        // gives "IntegrityModified".
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.IntegrityStatus, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.IntegrityStatus, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.IntegrityStatus>("%+A")).Invoke(this);
    }

    public int CompareTo(global::Peltemex.Core.IntegrityStatus obj)
    {
        // The same object gives 0 and a null argument gives 1. Otherwise tags are compared:
        // IntegrityUnknown against IntegrityModified compares 2 with 1 and returns a positive
        // value, so sorting places unknown states after modified ones.
        return 
            this == obj ? 
                0 : 
            (this == null ? 
                -1 : 
            (obj == null ? 
                1 : 
            global::System.Collections.Generic.Comparer<int>.Default.Compare(_tag, obj._tag)));
    }

    public int CompareTo(object obj)
    {
        // An argument that is not an IntegrityStatus makes the cast throw InvalidCastException,
        // while null passes through as a null typed argument.
        return this.CompareTo((global::Peltemex.Core.IntegrityStatus)obj);
    }

    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        // The IComparer is ignored, and the ordering is the plain tag order used by the typed
        // CompareTo.
        var objTyped = (global::Peltemex.Core.IntegrityStatus)obj;
        return 
            this == objTyped ? 
                0 : 
            (this == null ? 
                -1 : 
            (objTyped == null ? 
                1 : 
            global::System.Collections.Generic.Comparer<int>.Default.Compare(_tag, objTyped._tag)));
    }

    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        // The hash equals the tag, 0 to 2 for the defined states, which keeps it consistent with
        // tag-based equality.
        return this == null ? 0 : _tag;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
    public override int GetHashCode()
    {
        // Delegates to F#'s generic equality comparer, which lands on the structural GetHashCode
        // above and so returns the tag.
        return global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer.GetHashCode(this);
    }

    public bool Equals(global::Peltemex.Core.IntegrityStatus obj, global::System.Collections.IEqualityComparer comp)
    {
        // Reference identity short-circuits to true. Otherwise equality needs a non-null argument
        // with the same tag.
        if (this == obj)
        {
            return true;
        }
        else if (this == null)
        {
            return false;
        }
        else if (obj == null)
        {
            return false;
        }
        else
        {
            return _tag == obj._tag;
        }
    }

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        // Null and objects of another type fail the pattern and compare unequal.
        return 
            obj is global::Peltemex.Core.IntegrityStatus objTyped && 
                this.Equals(objTyped, comp);
    }

    public bool Equals(global::Peltemex.Core.IntegrityStatus obj)
    {
        if (this == obj)
        {
            return true;
        }
        else if (this == null)
        {
            return false;
        }
        else if (obj == null)
        {
            return false;
        }
        else
        {
            return _tag == obj._tag;
        }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
    public override bool Equals(object obj)
    {
        // Object-typed equality follows the typed overload, so dictionaries and sets keyed by
        // IntegrityStatus treat instances with the same tag as one key.
        return 
            obj is global::Peltemex.Core.IntegrityStatus objTyped && 
                this.Equals(objTyped);
    }
}
