/*
 * Gives RuntimeStateSnapshot equality, hashing and text formatting, but no ordering.
 * Equals(object) narrows its argument to the typed Equals. That overload compares seven scalar
 * fields inline and passes the rest to RecordComparison. The comparer-taking Equals and both hash
 * methods hand the whole job to RecordComparison.
 */
namespace Peltemex.Backend.Common;

using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

public sealed partial class RuntimeStateSnapshot : IEquatable<RuntimeStateSnapshot>, System.Collections.IStructuralEquatable
{
    public override string ToString()
    {
        // Formats through the F# %+A structured printer, so the text shows the snapshot's field
        // values.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<RuntimeStateSnapshot, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<RuntimeStateSnapshot, string>, global::Microsoft.FSharp.Core.Unit, string, string, RuntimeStateSnapshot>("%+A")).Invoke(this);
    }
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this == null)
        {
            return 0;
        }
        return RecordComparison.HashRuntimeStateSnapshot(comp, this, null);
    }
    public sealed override int GetHashCode()
    {
        // Uses GenericEqualityComparer so that both hash overloads give the same value.
        return ((System.Collections.IStructuralEquatable)this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    public bool Equals(RuntimeStateSnapshot obj, System.Collections.IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        // Unlike the typed Equals below, this overload compares no field itself. The whole
        // comparer-based check is done by RecordComparison.EqualsRuntimeStateSnapshotWith.
        return RecordComparison.EqualsRuntimeStateSnapshotWith(this, obj, comp, null);
    }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        RuntimeStateSnapshot obj2 = obj as RuntimeStateSnapshot;
        if (obj2 != null)
        {
            return this.Equals(obj2, comp);
        }
        return false;
    }
    public bool Equals(RuntimeStateSnapshot obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        // The cheap scalar fields are checked first. For example, snapshots that differ only in
        // ClockMs, 100 against 200, return false at the clockMs test, before
        // EqualsRuntimeStateSnapshotRest runs.
        return ((obj == null) == false && global::System.String.Equals(this.sessionId, obj.sessionId)) && global::System.String.Equals(this.modelHash, obj.modelHash) && this.generation == obj.generation && global::System.String.Equals(this.mode, obj.mode) && global::System.String.Equals(this.statusName, obj.statusName) && this.statusValue == obj.statusValue && this.clockMs == obj.clockMs && RecordComparison.EqualsRuntimeStateSnapshotRest(this, obj, null);
    }
    public sealed override bool Equals(object obj)
    {
        RuntimeStateSnapshot obj2 = obj as RuntimeStateSnapshot;
        if (obj2 != null)
        {
            // The as cast turns null or an unrelated type into false rather than an exception.
            return this.Equals(obj2);
        }
        return false;
    }
}
