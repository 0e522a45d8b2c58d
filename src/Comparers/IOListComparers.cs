/*
 * Supplies ordering, hashing and equality helpers for three IOList record types,
 * GenerationContext, GenerationResult and MacroTemplate, plus a shared GenerationResult whose four
 * lists are empty. Each comparison walks fields in a fixed order and stops at the first nonzero
 * result, so earlier fields dominate later ones. Each hash starts at 0 and feeds fields through
 * RecordSupport.Mix from the last field to the first. The context helpers split their work: the
 * comparers take over after ApiCallId and ApiDefName, with a precomputed result passed in as n
 * when the caller has already compared earlier fields.
 */
using Peltemex.Core;
using Peltemex.IOList;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Comparers;

/// Shared values used while generating the IOList
internal static class IOListComparers
{
    /// A generation result without any I/O signals, dummy signals, errors or warnings
    internal static readonly GenerationResult EmptyResult =
        new GenerationResult(
            FSharpList<SignalRecord>.Empty,
            FSharpList<SignalRecord>.Empty,
            FSharpList<GenerationError>.Empty,
            FSharpList<string>.Empty);

    /// Orders the context fields after ApiCallId and ApiDefName, in declaration order.
    internal static int CompareGenerationContexts(GenerationContext @this, GenerationContext obj, Unit unitVar) =>
        CompareGenerationContextTail(LanguagePrimitives.GenericComparer, @this, obj);

    /// A nonzero name result stands; otherwise the fields after ApiDefName decide.
    internal static int CompareGenerationContextsWithComparer(IComparer comp, GenerationContext @this, GenerationContext obj, int n, Unit unitVar) =>
        n != 0 ? n : CompareGenerationContextTail(comp, @this, obj);

    /// <summary>
    /// Shared by both context comparers, it covers systemType through outputDataType and returns
    /// the first nonzero step, or 0 when all nine match.
    /// </summary>
    private static int CompareGenerationContextTail(IComparer comp, GenerationContext @this, GenerationContext obj)
    {
        // Ordinal comparison uses raw character codes, so "Conveyor" sorts before "conveyor"
        // because 'C' (67) is below 'c' (99); a null string sorts before any non-null one, and two
        // nulls are equal.
        int result = string.CompareOrdinal(@this.systemType, obj.systemType);
        if (result == 0) result = string.CompareOrdinal(@this.flowName, obj.flowName);
        if (result == 0) result = string.CompareOrdinal(@this.workName, obj.workName);
        if (result == 0) result = string.CompareOrdinal(@this.callName, obj.callName);
        if (result == 0) result = string.CompareOrdinal(@this.deviceAlias, obj.deviceAlias);
        // Boolean CompareTo puts false before true, so a context without an input tag sorts ahead
        // of one that has it when all earlier fields tie.
        if (result == 0) result = @this.hasInputTag.CompareTo(obj.hasInputTag);
        if (result == 0) result = @this.hasOutputTag.CompareTo(obj.hasOutputTag);
        // The data types are the only context fields that go through comp, so the caller's
        // comparer decides their order while the strings stay ordinal.
        if (result == 0) result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.inputDataType, obj.inputDataType);
        if (result == 0) result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.outputDataType, obj.outputDataType);
        return result;
    }

    /// Folds every field from last to first, the same step as the other records of this part.
    internal static int HashGenerationContext(IEqualityComparer comp, GenerationContext @this, Unit unitVar)
    {
        // The mixing order is part of the result: swapping two lines changes every hash value even
        // though the same fields are covered.
        int hash = 0;
        hash = RecordSupport.Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.outputDataType));
        hash = RecordSupport.Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.inputDataType));
        hash = RecordSupport.Mix(hash, @this.hasOutputTag ? 1 : 0);
        hash = RecordSupport.Mix(hash, @this.hasInputTag ? 1 : 0);
        // The strings are listed in reverse declaration order to keep the last-to-first fold; a
        // null string contributes 0 instead of throwing.
        foreach (var s in new[] { @this.deviceAlias, @this.callName, @this.workName, @this.flowName, @this.systemType, @this.apiDefName })
            hash = RecordSupport.Mix(hash, s == null ? 0 : s.GetHashCode());
        // apiCallId is mixed last, so it is the final step of the fold.
        return RecordSupport.Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.apiCallId));
    }

    /// The fields after SystemType; the two data types go through the supplied comparer.
    internal static bool EqualsGenerationContextTailWithComparer(GenerationContext @this, GenerationContext obj, IEqualityComparer comp, Unit unitVar) =>
        string.Equals(@this.flowName, obj.flowName)
        && string.Equals(@this.workName, obj.workName)
        && string.Equals(@this.callName, obj.callName)
        && string.Equals(@this.deviceAlias, obj.deviceAlias)
        && @this.hasInputTag == obj.hasInputTag
        && @this.hasOutputTag == obj.hasOutputTag
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.inputDataType, obj.inputDataType)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.outputDataType, obj.outputDataType);

    /// Every field after ApiCallId.
    internal static bool EqualsGenerationContexts(GenerationContext @this, GenerationContext obj, Unit unitVar) =>
        string.Equals(@this.apiDefName, obj.apiDefName)
        && string.Equals(@this.systemType, obj.systemType)
        && EqualsGenerationContextTailWithComparer(@this, obj, LanguagePrimitives.GenericEqualityERComparer, null);

    /// Orders by IoSignals, then DummySignals, Errors and Warnings, each list element by element.
    internal static int CompareGenerationResults(GenerationResult @this, GenerationResult obj, Unit unitVar) =>
        CompareGenerationResultsWithComparer(LanguagePrimitives.GenericComparer, @this, obj, obj, null);

    /// <summary>
    /// The typed other is what gets compared; each of the four lists is compared element by element
    /// through comp.
    /// </summary>
    internal static int CompareGenerationResultsWithComparer(IComparer comp, GenerationResult @this, object obj, GenerationResult other, Unit unitVar)
    {
        // A null other returns 1, so any existing result sorts after a missing one.
        if (other == null)
        {
            return 1;
        }
        // If the I/O signal lists differ, that result is returned and dummy signals, errors and
        // warnings are never examined.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.ioSignals, other.ioSignals);
        if (result == 0) result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.dummySignals, other.dummySignals);
        if (result == 0) result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.errors, other.errors);
        if (result == 0) result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.warnings, other.warnings);
        return result;
    }

    /// Orders templates field by field in declaration order; names compare ordinally.
    internal static int CompareMacroTemplates(MacroTemplate @this, MacroTemplate obj, Unit unitVar) =>
        CompareMacroTemplatesWithComparer(LanguagePrimitives.GenericComparer, @this, obj, obj, null);

    /// <summary>
    /// Follows the same null rule and first-difference rule as the result comparer, with names
    /// first, then offsets, then slot lists.
    /// </summary>
    internal static int CompareMacroTemplatesWithComparer(IComparer comp, MacroTemplate @this, object obj, MacroTemplate other, Unit unitVar)
    {
        if (other == null)
        {
            return 1;
        }
        int result = string.CompareOrdinal(@this.systemTypeName, other.systemTypeName);
        if (result == 0) result = string.CompareOrdinal(@this.categoryName, other.categoryName);
        // Offsets compare numerically, so a template with iwBaseOffset 0 sorts before one with 100
        // when both names match.
        if (result == 0) result = @this.iwBaseOffset.CompareTo(other.iwBaseOffset);
        if (result == 0) result = @this.qwBaseOffset.CompareTo(other.qwBaseOffset);
        if (result == 0) result = @this.mwBaseOffset.CompareTo(other.mwBaseOffset);
        // Slot lists are reached only when both names and all three offsets tie, and they go
        // through comp in input, output, memory order.
        if (result == 0) result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.inputSlotList, other.inputSlotList);
        if (result == 0) result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.outputSlotList, other.outputSlotList);
        if (result == 0) result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.memorySlotList, other.memorySlotList);
        return result;
    }

    /// <summary>
    /// Folds from memorySlotList back to systemTypeName, mirroring the context hash; null names
    /// contribute 0.
    /// </summary>
    internal static int HashMacroTemplate(IEqualityComparer comp, MacroTemplate @this, Unit unitVar)
    {
        int hash = 0;
        hash = RecordSupport.Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.memorySlotList));
        hash = RecordSupport.Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.outputSlotList));
        hash = RecordSupport.Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.inputSlotList));
        // The three offsets are mixed in as their own integer values rather than through the
        // generic hasher.
        hash = RecordSupport.Mix(hash, @this.mwBaseOffset);
        hash = RecordSupport.Mix(hash, @this.qwBaseOffset);
        hash = RecordSupport.Mix(hash, @this.iwBaseOffset);
        hash = RecordSupport.Mix(hash, @this.categoryName == null ? 0 : @this.categoryName.GetHashCode());
        return RecordSupport.Mix(hash, @this.systemTypeName == null ? 0 : @this.systemTypeName.GetHashCode());
    }

    /// <summary>
    /// Checks fields in the same order as the template comparer and stops at the first mismatch;
    /// names match only when they are equal case-sensitively, and obj must be non-null because its
    /// fields are read directly.
    /// </summary>
    internal static bool EqualsMacroTemplateWithComparer(MacroTemplate @this, MacroTemplate obj, IEqualityComparer comp, Unit unitVar) =>
        string.Equals(@this.systemTypeName, obj.systemTypeName)
        && string.Equals(@this.categoryName, obj.categoryName)
        && @this.iwBaseOffset == obj.iwBaseOffset
        && @this.qwBaseOffset == obj.qwBaseOffset
        && @this.mwBaseOffset == obj.mwBaseOffset
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.inputSlotList, obj.inputSlotList)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.outputSlotList, obj.outputSlotList)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.memorySlotList, obj.memorySlotList);

}
