/*
 * An immutable single-field record holding an ordered F# list of import operations. It provides
 * structural equality and hashing but no ordering interfaces. Two plans are equal when their lists
 * hold equal operations in the same order.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core.Store;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ImportPlan : IEquatable<ImportPlan>, IStructuralEquatable
{
    internal readonly FSharpList<ImportPlanOperation> operations;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<ImportPlanOperation> Operations { get { return operations; } }

    public ImportPlan (FSharpList<ImportPlanOperation> operations) { this.operations = operations; }

    public override string ToString ()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ImportPlan, string>> (
            new PrintfFormat<FSharpFunc<ImportPlan, string>, Unit, string, string, ImportPlan> ("%+A")).Invoke (this);
    }

    public int GetHashCode (IEqualityComparer comp)
    {
        int hash = 0;
        // A single fold step from 0, so the result is -1640531527 plus the list's structural hash
        // under comp.
        hash = -1640531527 + (operations.GetHashCode (comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public sealed override int GetHashCode () { return GetHashCode (LanguagePrimitives.GenericEqualityComparer); }

    public bool Equals (ImportPlan obj, IEqualityComparer comp)
    {
        if (obj == null)
            return false;
        // Delegates to the F# list's structural Equals, which compares element by element in order
        // using comp.
        return operations.Equals ((object)obj.operations, comp);
    }

    public bool Equals (object obj, IEqualityComparer comp)
    {
        ImportPlan other = obj as ImportPlan;
        if (other != null)
            return Equals (other, comp);
        return false;
    }

    public bool Equals (ImportPlan obj)
    {
        if (obj == null)
            return false;
        // Uses F#'s equivalence-relation equality over the whole list. A list with the same
        // operations in a different order is not equal.
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ImportPlanOperation>> (operations, obj.operations);
    }

    public sealed override bool Equals (object obj)
    {
        ImportPlan other = obj as ImportPlan;
        if (other != null)
            return Equals (other);
        return false;
    }
}
