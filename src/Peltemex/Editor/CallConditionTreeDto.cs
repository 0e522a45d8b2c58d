/*
 * Holds one node of a call-condition tree and gives it structural equality and hashing through a
 * supplied IEqualityComparer. The flags compare directly, while each list, including the nested
 * Children, goes to the comparer. The parameterless GetHashCode passes the F# generic equality
 * comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Peltemex.Core;
using Microsoft.FSharp.Core;

namespace Peltemex.Editor;

/// <summary>A Call-condition expression tree as the panel sees it. Logic nodes carry the OR/AND choice
/// and inversion; API-call leaves carry the referenced ApiCallId + the contact kind, raw-symbol leaves
/// their text + the contact kind.</summary>
[Serializable]
public sealed record CallConditionTreeDto(
    bool IsOR,
    bool IsInverted,
    IReadOnlyList<Guid> ApiCallIds,
    IReadOnlyList<ContactKind> ApiCallKinds,
    IReadOnlyList<string> RawSymbols,
    IReadOnlyList<ContactKind> RawSymbolKinds,
    IReadOnlyList<CallConditionTreeDto> Children) : IStructuralEquatable
{
    /// <summary>
    /// Nested Children compare recursively only when the comparer compares lists element by
    /// element.
    /// </summary>
    public bool Equals(object? other, IEqualityComparer comparer) =>
        other is CallConditionTreeDto o
        && IsOR == o.IsOR
        && IsInverted == o.IsInverted
        && comparer.Equals(ApiCallIds, o.ApiCallIds)
        && comparer.Equals(ApiCallKinds, o.ApiCallKinds)
        && comparer.Equals(RawSymbols, o.RawSymbols)
        && comparer.Equals(RawSymbolKinds, o.RawSymbolKinds)
        && comparer.Equals(Children, o.Children);

    public int GetHashCode(IEqualityComparer comparer)
    {
        // The fields are mixed in reverse declaration order, starting from zero, so the order of
        // the lines below decides the result.
        var hash = 0;
        hash = Mix(hash, HashOf(comparer, Children));
        hash = Mix(hash, HashOf(comparer, RawSymbolKinds));
        hash = Mix(hash, HashOf(comparer, RawSymbols));
        hash = Mix(hash, HashOf(comparer, ApiCallKinds));
        hash = Mix(hash, HashOf(comparer, ApiCallIds));
        hash = Mix(hash, IsInverted ? 1 : 0);
        hash = Mix(hash, IsOR ? 1 : 0);
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null list hashes to 0, and the comparer never receives null.
    /// </summary>
    private static int HashOf(IEqualityComparer comparer, object? value) =>
        value is null ? 0 : comparer.GetHashCode(value);

    /// <summary>
    /// Adds the constant, the value and the shifted hash. For example, hash 0 and value 1 give
    /// -1640531526.
    /// </summary>
    private static int Mix(int hash, int value) =>
        -1640531527 + (value + ((hash << 6) + (hash >> 2)));
}
