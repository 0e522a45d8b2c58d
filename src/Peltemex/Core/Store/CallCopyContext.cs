/*
 * Represents one of three cases, SameWork, DifferentWork and DifferentFlow, as an integer tag of
 * 0, 1 or 2 stored in a single field. Each public case property returns one shared instance built
 * when the type is initialised. Equality, ordering and hashing all work on the tag alone, so two
 * instances with the same tag are equal even if they are different objects. Text output goes
 * through F# structured printing, both for ToString and for the debugger display.
 */
using Microsoft.FSharp.Core;

namespace Peltemex.Core.Store;

[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class CallCopyContext : global::System.IEquatable<CallCopyContext>, global::System.Collections.IStructuralEquatable, global::System.IComparable<CallCopyContext>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// Returns the shared tag-0 instance instead of allocating, so repeated reads give the same
    /// object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static CallCopyContext SameWork
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => global::Peltemex.Core.Store.CallCopyContext._unique_SameWork;
    }

    /// <summary>
    /// Tests the tag rather than the reference, so any instance carrying tag 0 counts as SameWork.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSameWork => this.Tag == 0;

    /// <summary>
    /// Returns the shared tag-1 instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static CallCopyContext DifferentWork
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => global::Peltemex.Core.Store.CallCopyContext._unique_DifferentWork;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDifferentWork => this.Tag == 1;

    /// <summary>
    /// Returns the shared tag-2 instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static CallCopyContext DifferentFlow
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => global::Peltemex.Core.Store.CallCopyContext._unique_DifferentFlow;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDifferentFlow => this.Tag == 2;

    /// <summary>
    /// The case number: 0 for SameWork, 1 for DifferentWork, 2 for DifferentFlow. Comparison,
    /// equality and hashing read only this value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so outside code can reach the cases only through the static properties; any tag
    /// passed here is stored as given.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.Store.CallCopyContext))]
    internal CallCopyContext(int _tag)
    {
        this._tag = _tag;
    }


    /// <summary>
    /// These three fields are created once during type initialisation, and the public case
    /// properties hand them out.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly CallCopyContext _unique_SameWork = new CallCopyContext(0);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly CallCopyContext _unique_DifferentWork = new CallCopyContext(1);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly CallCopyContext _unique_DifferentFlow = new CallCopyContext(2);

    /// <summary>
    /// Exposes the case number so callers can switch on 0, 1 or 2 without the Is properties.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this._tag;
        }
    }


    /// <summary>
    /// Called by the DebuggerDisplay attribute on the class; the "%+0.8A" format limits how much
    /// structure the debugger text shows.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.Store.CallCopyContext, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.Store.CallCopyContext, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);
    }


    /// <summary>
    /// Formats the value with F# "%+A" structured printing, which yields the case name.
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.Store.CallCopyContext, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.Store.CallCopyContext, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::Peltemex.Core.Store.CallCopyContext>("%+A")).Invoke(this);
    }


    /// <summary>
    /// Orders by tag, so SameWork sorts before DifferentWork, which sorts before DifferentFlow; a
    /// null argument sorts first, giving 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CompareTo(CallCopyContext obj)
    {
        if (this == null)
        {
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        if (obj == null)
        {
            return 1;
        }
        var objTag = obj._tag;
        // The result is the tag difference, not just its sign: DifferentFlow (2) against SameWork
        // (0) returns 2, and the reverse returns -2. With tags limited to 0 to 2 the subtraction
        // cannot overflow.
        return (this._tag == objTag) ? 0 : this._tag - objTag;
    }


    /// <summary>
    /// The cast throws InvalidCastException for a non-CallCopyContext argument; a null argument
    /// casts to null and so compares as greater, returning 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CompareTo(object obj)
    {
        return this.CompareTo((CallCopyContext)obj);
    }

    /// <summary>
    /// The comparer argument is not consulted, so this gives the same result as the typed
    /// CompareTo.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        CallCopyContext objTyped = ((CallCopyContext)obj);
        if (this == null)
        {
            if (objTyped == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        if (objTyped == null)
        {
            return 1;
        }
        var tag = this._tag;
        var objTag = objTyped._tag;
        return (tag == objTag) ? 0 : tag - objTag;
    }


    /// <summary>
    /// The hash is the tag itself, so the three cases hash to 0, 1 and 2, and the comparer is
    /// ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        if (this == null)
        {
            return 0;
        }
        var tag = this._tag;
        return tag;
    }


    /// <summary>
    /// Passes F#'s generic equality comparer along, but the result is still just the tag.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public sealed override int GetHashCode()
    {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal exactly when the tags match; a null argument is never equal. The comparer is not used.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(CallCopyContext obj, global::System.Collections.IEqualityComparer comp)
    {
        if (this == null)
        {
            if (obj == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        if (obj == null)
        {
            return false;
        }
        var tag = this._tag;
        var objTag = obj._tag;
        return tag == objTag;
    }


    /// <summary>
    /// Any argument that is not a CallCopyContext, including null, returns false rather than
    /// throwing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        if (obj is CallCopyContext objTyped)
        {
            return this.Equals(objTyped, comp);
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Compares tags instead of references, so it agrees with GetHashCode: equal values always
    /// share a hash.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(CallCopyContext obj)
    {
        if (this == null)
        {
            if (obj == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        if (obj == null)
        {
            return false;
        }
        var tag = this._tag;
        var objTag = obj._tag;
        return tag == objTag;
    }


    /// <summary>
    /// Non-CallCopyContext arguments and null give false; otherwise the typed tag comparison
    /// decides.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public sealed override bool Equals(object obj)
    {
        if (obj is CallCopyContext objTyped)
        {
            return this.Equals(objTyped);
        }
        else
        {
            return false;
        }
    }
}
