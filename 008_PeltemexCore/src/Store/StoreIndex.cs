using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;

namespace Peltemex.Core.Store;

public static class StoreIndex
{
    /// <summary>Look up by ID, empty list if missing.</summary>
    public static FSharpList<T> find<T>(Dictionary<Guid, List<T>> index, Guid key) =>
        index.TryGetValue(key, out var list)
            ? SeqModule.ToList(list)
            : FSharpList<T>.Empty;

    /// <summary>Lazy seq variant for C# callers.</summary>
    public static IEnumerable<T> findSeq<T>(Dictionary<Guid, List<T>> index, Guid key) =>
        index.TryGetValue(key, out var list) ? list : Enumerable.Empty<T>();
}
