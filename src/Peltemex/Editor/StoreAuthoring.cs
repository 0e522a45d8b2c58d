using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Store;

namespace Peltemex.Editor;

/// <summary>
/// The recorded store edits: each applies its change to the given dictionary of the store and
/// records how to reverse it (DsStore.Undo). Inside DsStore.WithTransaction all of them form one
/// change.
/// </summary>
public static class StoreAuthoring
{
    /// <summary>Adds the entity under its Id.</summary>
    public static void trackAdd<T>(DsStore store, Dictionary<Guid, T> dict, T entity) where T : DsChild
    {
        var id = entity.Id;
        dict.Add(id, entity);
        store.Record(() => dict.Remove(id));
    }

    /// <summary>Removes the entity with this id; an unknown id changes nothing.</summary>
    public static void trackRemove<T>(DsStore store, Dictionary<Guid, T> dict, Guid id)
    {
        if (!dict.TryGetValue(id, out var entity))
            return;
        dict.Remove(id);
        store.Record(() => dict[id] = entity);
    }

    /// <summary>
    /// Runs mutate on the entity with this id (an unknown id runs nothing). Undo puts back the
    /// state the entity and the objects it holds had before, in the same objects, so references
    /// held elsewhere (a Call's ApiCalls and store.ApiCalls) stay shared. A mutate that throws
    /// leaves that state put back and records nothing.
    /// </summary>
    public static void trackMutate<T>(DsStore store, Dictionary<Guid, T> dict, Guid id, FSharpFunc<T, Unit> mutate)
    {
        if (!dict.TryGetValue(id, out var entity))
            return;
        var before = new Dictionary<object, object[]>(ReferenceEqualityComparer.Instance);
        capture(entity, before);
        try { mutate.Invoke(entity); }
        catch { restore(before); throw; }
        store.Record(() => restore(before));
    }

    static bool isLeaf(object o) =>
        o == null || o is string || o is Type || o is Delegate || o.GetType().IsValueType;

    static FieldInfo[] fieldsOf(Type t)
    {
        var fields = new List<FieldInfo>();
        for (; t != null && t != typeof(object); t = t.BaseType)
            fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
        return fields.ToArray();
    }

    // Records the field values (or list items) of every object reachable from o.
    static void capture(object o, Dictionary<object, object[]> seen)
    {
        if (isLeaf(o) || seen.ContainsKey(o))
            return;
        object[] image;
        if (o is IList list)
        {
            image = new object[list.Count];
            list.CopyTo(image, 0);
        }
        else if (o is IDictionary dict)
        {
            image = new object[dict.Count];
            int i = 0;
            foreach (DictionaryEntry e in dict)
                image[i++] = e;
        }
        else
        {
            var fields = fieldsOf(o.GetType());
            image = new object[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                image[i] = fields[i].GetValue(o);
        }
        seen[o] = image;
        foreach (var v in image)
            capture(v is DictionaryEntry e ? e.Value : v, seen);
    }

    static void restore(Dictionary<object, object[]> before)
    {
        foreach (var kv in before)
        {
            var o = kv.Key;
            var image = kv.Value;
            if (o is Array arr)
                Array.Copy(image, arr, image.Length);
            else if (o is IList list)
            {
                list.Clear();
                foreach (var v in image)
                    list.Add(v);
            }
            else if (o is IDictionary dict)
            {
                dict.Clear();
                foreach (DictionaryEntry e in image)
                    dict.Add(e.Key, e.Value);
            }
            else
            {
                var fields = fieldsOf(o.GetType());
                for (int i = 0; i < fields.Length; i++)
                    fields[i].SetValue(o, image[i]);
            }
        }
    }
}
