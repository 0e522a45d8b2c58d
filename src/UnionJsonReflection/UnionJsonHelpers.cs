/*
 * Holds function objects that help read F# union values from JSON through System.Text.Json and F#
 * reflection. One object tests a union case's name against a shared reference cell. A family of
 * wrappers holds a curried function: applying one argument returns the next wrapper, and applying
 * the last argument forwards to the held function, so a full application returns exactly what that
 * function returns. Two deserializers take an index and a target type, read that item of a stored
 * JSON array and convert it with stored serializer options. The array must have more items than
 * any index passed.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Json;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Linq.RuntimeHelpers;
using Operators = Microsoft.FSharp.Core.Operators;
using OptimizedClosures = Microsoft.FSharp.Core.OptimizedClosures;

namespace UnionJsonReflection
{
  /// <summary>
  /// Groups the function objects. Each is marked serializable and keeps its captured values in
  /// public fields that its Invoke reads on every call.
  /// </summary>
  static class UnionJsonHelpers
  {
    /// <summary>
    /// Predicate over union cases that is true when a case's name equals the string currently held
    /// in the reference cell.
    /// </summary>
    [Serializable]
    internal sealed class CaseNameMatcher : FSharpFunc<UnionCaseInfo, bool>
    {
      /// <summary>
      /// The cell is shared with whoever created the matcher. The contents are read on every call,
      /// so assigning a new name to the cell after construction changes which case matches.
      /// </summary>
      public FSharpRef<string> caseName;
      [DebuggerNonUserCode]
      internal CaseNameMatcher(FSharpRef<string> caseName)
      {
        this.caseName = caseName;
      }
      public override bool Invoke(UnionCaseInfo c)
      {
        // The comparison is ordinal and case-sensitive, so a cell holding "some" does not match a
        // case named "Some". Two null strings compare equal.
        return string.Equals(c.Name, this.caseName.contents);
      }
    }

    /// <summary>
    /// Final step of a two-string lookup. It forwards its string to a function that was already
    /// given the first string.
    /// </summary>
    [Serializable]
    internal sealed class CaseInfoLookup : FSharpFunc<string, UnionCaseInfo>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, UnionCaseInfo> innerFunc;
      [DebuggerNonUserCode]
      internal CaseInfoLookup(FSharpFunc<string, UnionCaseInfo> innerFunc)
      {
        this.innerFunc = innerFunc;
      }
      public override UnionCaseInfo Invoke(string value)
      {
        return this.innerFunc.Invoke(value);
      }
    }

    /// <summary>
    /// Takes two strings one at a time and yields union case info.
    /// </summary>
    [Serializable]
    internal sealed class CurriedCaseInfoLookup : FSharpFunc<string, FSharpFunc<string, UnionCaseInfo>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, UnionCaseInfo>> curriedFunc;
      [DebuggerNonUserCode]
      internal CurriedCaseInfoLookup(FSharpFunc<string, FSharpFunc<string, UnionCaseInfo>> curriedFunc)
      {
        this.curriedFunc = curriedFunc;
      }
      public override FSharpFunc<string, UnionCaseInfo> Invoke(string value)
      {
        // The first string is applied right away. The partial result is wrapped so that the second
        // string later reaches it through CaseInfoLookup.
        FSharpFunc<string, UnionCaseInfo> next = this.curriedFunc.Invoke(value);
        return new CaseInfoLookup(next);
      }
    }

    /// <summary>
    /// Last link of the string, int, string chain that yields a JsonElement. It only forwards.
    /// </summary>
    [Serializable]
    internal sealed class JsonElementGetter : FSharpFunc<string, JsonElement>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, JsonElement> innerFunc;
      [DebuggerNonUserCode]
      internal JsonElementGetter(FSharpFunc<string, JsonElement> innerFunc)
      {
        this.innerFunc = innerFunc;
      }
      public override JsonElement Invoke(string value)
      {
        return this.innerFunc.Invoke(value);
      }
    }

    /// <summary>
    /// Middle link: it applies the int and wraps the partial result in a JsonElementGetter.
    /// </summary>
    [Serializable]
    internal sealed class IndexedJsonElementGetter : FSharpFunc<int, FSharpFunc<string, JsonElement>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, FSharpFunc<string, JsonElement>> innerFunc;
      [DebuggerNonUserCode]
      internal IndexedJsonElementGetter(FSharpFunc<int, FSharpFunc<string, JsonElement>> innerFunc)
      {
        this.innerFunc = innerFunc;
      }
      public override FSharpFunc<string, JsonElement> Invoke(int index)
      {
        FSharpFunc<string, JsonElement> next = this.innerFunc.Invoke(index);
        return new JsonElementGetter(next);
      }
    }

    /// <summary>
    /// Entry of the getter chain. Invoke("a") returns an IndexedJsonElementGetter, then Invoke(2)
    /// returns a JsonElementGetter, and Invoke("b") returns the held function applied to "a", 2 and
    /// "b".
    /// </summary>
    [Serializable]
    internal sealed class CurriedJsonElementGetter : FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, JsonElement>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, JsonElement>>> curriedFunc;
      [DebuggerNonUserCode]
      internal CurriedJsonElementGetter(FSharpFunc<string, FSharpFunc<int, FSharpFunc<string, JsonElement>>> curriedFunc)
      {
        this.curriedFunc = curriedFunc;
      }
      public override FSharpFunc<int, FSharpFunc<string, JsonElement>> Invoke(string value)
      {
        FSharpFunc<int, FSharpFunc<string, JsonElement>> next = this.curriedFunc.Invoke(value);
        return new IndexedJsonElementGetter(next);
      }
    }

    /// <summary>
    /// Last link of the string, int, int, string chain that returns unit. It passes the final
    /// string straight through.
    /// </summary>
    [Serializable]
    internal sealed class StringAction : FSharpFunc<string, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, Unit> innerFunc;
      [DebuggerNonUserCode]
      internal StringAction(FSharpFunc<string, Unit> innerFunc)
      {
        this.innerFunc = innerFunc;
      }
      public override Unit Invoke(string value)
      {
        return this.innerFunc.Invoke(value);
      }
    }

    /// <summary>
    /// Applies the second int and hands back a StringAction over the partial result.
    /// </summary>
    [Serializable]
    internal sealed class IndexedStringAction : FSharpFunc<int, FSharpFunc<string, Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, FSharpFunc<string, Unit>> innerCurriedFunc;
      [DebuggerNonUserCode]
      internal IndexedStringAction(FSharpFunc<int, FSharpFunc<string, Unit>> innerCurriedFunc)
      {
        this.innerCurriedFunc = innerCurriedFunc;
      }
      public override FSharpFunc<string, Unit> Invoke(int index)
      {
        FSharpFunc<string, Unit> next = this.innerCurriedFunc.Invoke(index);
        return new StringAction(next);
      }
    }

    /// <summary>
    /// Applies the first int and hands back an IndexedStringAction, leaving one int and one string
    /// still to come.
    /// </summary>
    [Serializable]
    internal sealed class DoubleIndexedStringAction : FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>> innerCurriedFunc;
      [DebuggerNonUserCode]
      internal DoubleIndexedStringAction(FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>> innerCurriedFunc)
      {
        this.innerCurriedFunc = innerCurriedFunc;
      }
      public override FSharpFunc<int, FSharpFunc<string, Unit>> Invoke(int index)
      {
        FSharpFunc<int, FSharpFunc<string, Unit>> next = this.innerCurriedFunc.Invoke(index);
        return new IndexedStringAction(next);
      }
    }

    /// <summary>
    /// Entry of the action chain. After this string, two ints and then a final string must follow
    /// before the held function runs.
    /// </summary>
    [Serializable]
    internal sealed class CurriedDoubleIndexedStringAction : FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>>> curriedFunc;
      [DebuggerNonUserCode]
      internal CurriedDoubleIndexedStringAction(FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>>> curriedFunc)
      {
        this.curriedFunc = curriedFunc;
      }
      public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>> Invoke(string value)
      {
        FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>> next = this.curriedFunc.Invoke(value);
        return new DoubleIndexedStringAction(next);
      }
    }

    /// <summary>
    /// Two-argument function that turns item i of a stored JSON array into a value of a property's
    /// type.
    /// </summary>
    [Serializable]
    internal sealed class PropertyJsonDeserializer : OptimizedClosures.FSharpFunc<int, PropertyInfo, object>
    {
      public JsonSerializerOptions options;
      /// <summary>
      /// JsonElement is a struct, so this field holds its own copy of the element handed to the
      /// constructor.
      /// </summary>
      public JsonElement elem;
      [DebuggerNonUserCode]
      internal PropertyJsonDeserializer(JsonSerializerOptions options, JsonElement elem)
      {
        this.options = options;
        this.elem = elem;
      }
      public override object Invoke(int i, PropertyInfo fi)
      {
        // The indexer throws if the stored element is not a JSON array or if i is past its last
        // item.
        JsonElement e = this.elem[i];
        // The item's raw text is parsed again as the property's type. For example, with the array
        // [1,"x"], index 1 and a string property, the result is "x". The value comes back boxed as
        // object.
        return JsonSerializer.Deserialize(e.GetRawText(), fi.PropertyType, this.options);
      }
    }

    /// <summary>
    /// Last link of the int, int, string chain that returns unit. It forwards the string.
    /// </summary>
    [Serializable]
    internal sealed class StringConsumer : FSharpFunc<string, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, Unit> innerFunc;
      [DebuggerNonUserCode]
      internal StringConsumer(FSharpFunc<string, Unit> innerFunc)
      {
        this.innerFunc = innerFunc;
      }
      public override Unit Invoke(string value)
      {
        return this.innerFunc.Invoke(value);
      }
    }

    /// <summary>
    /// Applies the second int and wraps what remains in a StringConsumer.
    /// </summary>
    [Serializable]
    internal sealed class IndexedStringConsumer : FSharpFunc<int, FSharpFunc<string, Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, FSharpFunc<string, Unit>> innerCurriedFunc;
      [DebuggerNonUserCode]
      internal IndexedStringConsumer(FSharpFunc<int, FSharpFunc<string, Unit>> innerCurriedFunc)
      {
        this.innerCurriedFunc = innerCurriedFunc;
      }
      public override FSharpFunc<string, Unit> Invoke(int index)
      {
        FSharpFunc<string, Unit> next = this.innerCurriedFunc.Invoke(index);
        return new StringConsumer(next);
      }
    }

    /// <summary>
    /// Unlike CurriedDoubleIndexedStringAction, this entry takes an int first, and a full
    /// application is int, int and then string.
    /// </summary>
    [Serializable]
    internal sealed class CurriedIndexedStringConsumer : FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>> curriedFunc;
      [DebuggerNonUserCode]
      internal CurriedIndexedStringConsumer(FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, Unit>>> curriedFunc)
      {
        this.curriedFunc = curriedFunc;
      }
      public override FSharpFunc<int, FSharpFunc<string, Unit>> Invoke(int index)
      {
        FSharpFunc<int, FSharpFunc<string, Unit>> next = this.curriedFunc.Invoke(index);
        return new IndexedStringConsumer(next);
      }
    }

    /// <summary>
    /// Same index-then-convert step as PropertyJsonDeserializer, except that the caller passes the
    /// target type directly instead of a property.
    /// </summary>
    [Serializable]
    internal sealed class ArrayElementJsonDeserializer : OptimizedClosures.FSharpFunc<int, Type, object>
    {
      public JsonSerializerOptions options;
      public JsonElement arr;
      [DebuggerNonUserCode]
      internal ArrayElementJsonDeserializer(JsonSerializerOptions options, JsonElement arr)
      {
        this.options = options;
        this.arr = arr;
      }
      public override object Invoke(int i, Type t)
      {
        // The stored element must be a JSON array with more than i items, or the indexer throws.
        JsonElement e = this.arr[i];
        // The raw JSON of item i is deserialized into t using the captured options. For example,
        // item 0 of [3] with t set to int gives a boxed 3.
        return JsonSerializer.Deserialize(e.GetRawText(), t, this.options);
      }
    }
  }
}
