/*
 * Models a closed set of five alarm severities, Info, Warning, Minor, Major and Critical, as an F#
 * union-style class whose only state is an integer tag from 0 to 4. Each case is exposed as a
 * shared static instance, and the Is… properties test the tag. Equality, hashing and ordering all
 * reduce to that tag, so the declaration order of the cases is also their severity order, with
 * Info lowest and Critical highest. ToString and the debugger view both format through F#'s %A
 * printer.
 */
using Microsoft.FSharp.Core;
namespace Peltemex.Core;

[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class AlarmSeverity : global::System.IEquatable<AlarmSeverity>, global::System.Collections.IStructuralEquatable, global::System.IComparable<AlarmSeverity>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly AlarmSeverity _unique_Info = new AlarmSeverity(0);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly AlarmSeverity _unique_Warning = new AlarmSeverity(1);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly AlarmSeverity _unique_Minor = new AlarmSeverity(2);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly AlarmSeverity _unique_Major = new AlarmSeverity(3);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly AlarmSeverity _unique_Critical = new AlarmSeverity(4);

    /// <summary>
    /// The constructor is internal, so code in the same assembly can build an instance with any
    /// tag, including one outside 0 to 4. Such an instance still compares and hashes by its raw
    /// tag, and it matches none of the Is… properties.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AlarmSeverity))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal AlarmSeverity(int _tag)
    {
        this._tag = _tag;
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static AlarmSeverity Info
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _unique_Info;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsInfo
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            // Each Is… property checks the tag against the number given to its case in the static
            // fields above, from 0 for Info through 4 for Critical.
            return Tag == 0;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static AlarmSeverity Warning
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _unique_Warning;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsWarning
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return Tag == 1;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static AlarmSeverity Minor
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _unique_Minor;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsMinor
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return Tag == 2;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static AlarmSeverity Major
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _unique_Major;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsMajor
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return Tag == 3;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static AlarmSeverity Critical
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _unique_Critical;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsCritical
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return Tag == 4;
        }
    }

    /// <summary>
    /// Public read of the discriminator, which lets callers switch on 0 to 4 instead of testing the
    /// Is… properties one by one.
    /// </summary>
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

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the class by rendering the value through F#'s
    /// structured printer with the %+0.8A format; nq in the attribute drops the surrounding quotes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.AlarmSeverity, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.AlarmSeverity, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Formats with %+A, which for a case without fields yields the case name, so Critical prints
    /// as "Critical".
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.AlarmSeverity, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.AlarmSeverity, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.AlarmSeverity>("%+A")).Invoke(this);
    }

    public int CompareTo(global::Peltemex.Core.AlarmSeverity obj)
    {
        // Reference equality short-circuits to 0, and a null argument sorts below this instance.
        // Otherwise the tags decide: Warning.CompareTo(Critical) compares 1 with 4 and returns a
        // negative number, so a sorted list runs from Info up to Critical.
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
        // The cast throws InvalidCastException when obj is not an AlarmSeverity. A null obj casts
        // to null and yields 1 through the typed overload.
        return this.CompareTo((global::Peltemex.Core.AlarmSeverity)obj);
    }

    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        // The comparer argument is not consulted, so the result is the same tag comparison as the
        // typed CompareTo, and the cast throws for foreign types.
        var objTyped = (global::Peltemex.Core.AlarmSeverity)obj;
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
        // The hash is the tag itself, so Info hashes to 0 and Critical to 4, matching the tag-only
        // equality below.
        return this == null ? 0 : _tag;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
    public override int GetHashCode()
    {
        // Routes through F#'s generic equality comparer, which reaches the IStructuralEquatable
        // GetHashCode above, so the result is again the tag.
        return global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer.GetHashCode(this);
    }

    public bool Equals(global::Peltemex.Core.AlarmSeverity obj, global::System.Collections.IEqualityComparer comp)
    {
        // The same instance is equal at once. Otherwise two non-null instances are equal exactly
        // when their tags match, so a separately constructed instance with tag 3 still equals
        // Major.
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
        // Returns false for null or for any object that is not an AlarmSeverity, because the type
        // pattern fails. The comparer is passed on, but the typed overload never uses it.
        return 
            obj is global::Peltemex.Core.AlarmSeverity objTyped && 
                this.Equals(objTyped, comp);
    }

    public bool Equals(global::Peltemex.Core.AlarmSeverity obj)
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
        // When the type pattern matches, this delegates to the typed Equals, so equality through
        // boxed or object-typed references agrees with the tag rule; anything else is unequal.
        return 
            obj is global::Peltemex.Core.AlarmSeverity objTyped && 
                this.Equals(objTyped);
    }
}
