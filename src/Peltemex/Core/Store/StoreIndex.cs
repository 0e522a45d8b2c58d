using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core.Store;

public static class StoreIndex
{
    /// <summary>Groups items by key; each list keeps the items' order.</summary>
    public static Dictionary<Guid, List<T>> groupBy<T>(FSharpFunc<T, Guid> keyOf, IEnumerable<T> items)
    {
        var index = new Dictionary<Guid, List<T>>();
        foreach (var item in items)
        {
            var key = keyOf.Invoke(item);
            if (!index.TryGetValue(key, out var list))
                index[key] = list = new List<T>();
            list.Add(item);
        }
        return index;
    }

    /// <summary>Look up by ID, empty list if missing.</summary>
    public static FSharpList<T> find<T>(Dictionary<Guid, List<T>> index, Guid key) =>
        index.TryGetValue(key, out var list)
            ? SeqModule.ToList(list)
            : FSharpList<T>.Empty;

    /// <summary>Lazy seq variant for C# callers.</summary>
    public static IEnumerable<T> findSeq<T>(Dictionary<Guid, List<T>> index, Guid key) =>
        index.TryGetValue(key, out var list) ? list : Enumerable.Empty<T>();
}
