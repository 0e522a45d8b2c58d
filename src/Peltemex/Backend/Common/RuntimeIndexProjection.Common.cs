/*
 * Gives RuntimeIndexProjection value semantics: text formatting, ordering, hashing and equality.
 * Each object-taking overload narrows its argument and then calls the typed overload, or
 * RecordComparison directly. Both GetHashCode overloads end in
 * RecordComparison.HashRuntimeIndexProjection, so the plain hash and the structural hash come out
 * the same. Equality checks SessionId first, then ModelHash, using ordinal string comparison, and
 * only then passes the rest of the check to RecordComparison.
 */
namespace Peltemex.Backend.Common;

using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

public sealed partial class RuntimeIndexProjection : IEquatable<RuntimeIndexProjection>, System.Collections.IStructuralEquatable, IComparable<RuntimeIndexProjection>, System.IComparable, System.Collections.IStructuralComparable
{
    public override string ToString()
    {
        // Formats through the F# %+A structured printer, so the text lists the record's field
        // values rather than only the type name.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<RuntimeIndexProjection, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<RuntimeIndexProjection, string>, global::Microsoft.FSharp.Core.Unit, string, string, RuntimeIndexProjection>("%+A")).Invoke(this);
    }
    public int CompareTo(RuntimeIndexProjection obj)
    {
        // In an instance call this is never null, so a null argument returns 1 and a null sorts
        // before any projection. Any other pair is ordered by RecordComparison.
        return this == null ? (obj == null ? 0 : -1) : ((obj == null) ? 1 : RecordComparison.CompareRuntimeIndexProjection(this, obj, null));
    }
    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException when the argument is some other type. A null
        // argument casts to null and gets 1 from the typed overload.
        return this.CompareTo((RuntimeIndexProjection)obj);
    }
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        RuntimeIndexProjection obj2 = (RuntimeIndexProjection)obj;
        if (this == null)
        {
            return (obj == null) ? 0 : -1;
        }
        // This tests the uncast obj for null, which gives the same answer as testing obj2. The
        // comparer is forwarded only to RecordComparison.
        return (obj == null) ? 1 : RecordComparison.CompareRuntimeIndexProjectionWith(comp, this, obj2, null);
    }
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this == null)
        {
            return 0;
        }
        return RecordComparison.HashRuntimeIndexProjection(comp, this, null);
    }
    public sealed override int GetHashCode()
    {
        // Passing GenericEqualityComparer routes the plain hash through the structural overload,
        // which keeps it consistent with Equals.
        return ((System.Collections.IStructuralEquatable)this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    public bool Equals(RuntimeIndexProjection obj, System.Collections.IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        // SessionId and ModelHash are compared ordinally whatever comp is, and comp reaches only
        // the RecordComparison call. Because && short-circuits, any mismatch in those two strings
        // returns false before that call.
        return ((obj == null) == false && global::System.String.Equals(this.sessionId, obj.sessionId)) && global::System.String.Equals(this.modelHash, obj.modelHash) && RecordComparison.EqualsRuntimeIndexProjectionFieldsWith(this, obj, comp, null);
    }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        RuntimeIndexProjection obj2 = obj as RuntimeIndexProjection;
        if (obj2 != null)
        {
            return this.Equals(obj2, comp);
        }
        return false;
    }
    public bool Equals(RuntimeIndexProjection obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        // Example: projections with SessionId "a" and "b" return false at the first String.Equals,
        // and RecordComparison is never called. A null obj returns false before any field is read.
        return ((obj == null) == false && global::System.String.Equals(this.sessionId, obj.sessionId)) && global::System.String.Equals(this.modelHash, obj.modelHash) && RecordComparison.EqualsRuntimeIndexProjection(this, obj, null);
    }
    public sealed override bool Equals(object obj)
    {
        RuntimeIndexProjection obj2 = obj as RuntimeIndexProjection;
        if (obj2 != null)
        {
            // The as cast gives null for a null argument or an unrelated type, so both cases
            // return false instead of throwing.
            return this.Equals(obj2);
        }
        return false;
    }
}
