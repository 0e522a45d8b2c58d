/*
 * Wraps F# function values in typed closure classes that forward every call to a stored inner
 * function. Curried wrappers apply one argument to their inner function, then wrap the partially
 * applied result in the next wrapper down the chain. For example, applying 1, 2, "a" and "b" in
 * turn passes through IntPairCurriedStringFunction, IntCurriedStringProcessor,
 * CurriedStringProcessor and StringProcessor. No wrapper alters arguments or results: each returns
 * exactly what its inner function returns, only under a different closure type.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace App.Comparison
{
  internal static class Closures
  {
    [Serializable]
    internal sealed class StringFunction : FSharpFunc<string, string>
    {
      /// <summary>
      /// Must be set before Invoke runs, since Invoke dereferences it and a null value throws
      /// NullReferenceException.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, string> Inner;

      [DebuggerNonUserCode]
      internal StringFunction(FSharpFunc<string, string> inner)
      {
        this.Inner = inner;
      }

      /// <summary>
      /// Pure pass-through: the argument and the inner result are handed on unchanged, so a null
      /// string reaches the inner function as is.
      /// </summary>
      public override string Invoke(string arg20)
      {
        return this.Inner.Invoke(arg20);
      }
    }

    [Serializable]
    internal sealed class CurriedStringFunction : FSharpFunc<string, FSharpFunc<string, string>>
    {
      /// <summary>
      /// Public and mutable. Reassigning it affects only later Invoke calls, because each call
      /// wraps whatever function the inner one returned at that moment.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, string>> Inner;

      [DebuggerNonUserCode]
      internal CurriedStringFunction(FSharpFunc<string, FSharpFunc<string, string>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, string> Invoke(string arg10)
      {
        // Applies only the first string; the returned function still waits for the second
        // argument.
        FSharpFunc<string, string> obj = this.Inner.Invoke(arg10);
        // A fresh wrapper is allocated on every call, so two applications with the same argument
        // return distinct objects even when the inner function returns the same one.
        return new Closures.StringFunction(obj);
      }
    }

    [Serializable]
    internal sealed class StringTransform : FSharpFunc<string, string>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, string> Inner;

      [DebuggerNonUserCode]
      internal StringTransform(FSharpFunc<string, string> inner)
      {
        this.Inner = inner;
      }

      public override string Invoke(string arg30)
      {
        return this.Inner.Invoke(arg30);
      }
    }

    [Serializable]
    internal sealed class CurriedStringTransform : FSharpFunc<string, FSharpFunc<string, string>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, string>> Inner;

      [DebuggerNonUserCode]
      internal CurriedStringTransform(FSharpFunc<string, FSharpFunc<string, string>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, string> Invoke(string arg20)
      {
        FSharpFunc<string, string> obj = this.Inner.Invoke(arg20);
        // Ends this chain: IntCurriedStringFunction yields CurriedStringTransform, which yields
        // StringTransform, which returns the final string.
        return new Closures.StringTransform(obj);
      }
    }

    [Serializable]
    internal sealed class IntCurriedStringFunction : FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>> Inner;

      [DebuggerNonUserCode]
      internal IntCurriedStringFunction(FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(
        int arg10)
      {
        FSharpFunc<string, FSharpFunc<string, string>> obj = this.Inner.Invoke(arg10);
        // Unlike IntPairCurriedStringFunction, this hands its partial result to
        // CurriedStringTransform rather than to the processor branch.
        return new Closures.CurriedStringTransform(obj);
      }
    }

    [Serializable]
    internal sealed class StringProcessor : FSharpFunc<string, string>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, string> Inner;

      [DebuggerNonUserCode]
      internal StringProcessor(FSharpFunc<string, string> inner)
      {
        this.Inner = inner;
      }

      public override string Invoke(string arg40)
      {
        return this.Inner.Invoke(arg40);
      }
    }

    [Serializable]
    internal sealed class CurriedStringProcessor : FSharpFunc<string, FSharpFunc<string, string>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, string>> Inner;

      [DebuggerNonUserCode]
      internal CurriedStringProcessor(FSharpFunc<string, FSharpFunc<string, string>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, string> Invoke(string arg30)
      {
        FSharpFunc<string, string> obj = this.Inner.Invoke(arg30);
        return new Closures.StringProcessor(obj);
      }
    }

    [Serializable]
    internal sealed class IntCurriedStringProcessor : FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>> Inner;

      [DebuggerNonUserCode]
      internal IntCurriedStringProcessor(FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(
        int arg20)
      {
        FSharpFunc<string, FSharpFunc<string, string>> obj = this.Inner.Invoke(arg20);
        return new Closures.CurriedStringProcessor(obj);
      }
    }

    /// <summary>
    /// Entry point of the deepest chain, taking two ints and then two strings; each Invoke takes
    /// one argument and wraps the function that remains.
    /// </summary>
    [Serializable]
    internal sealed class IntPairCurriedStringFunction : 
      FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>>> Inner;

      [DebuggerNonUserCode]
      internal IntPairCurriedStringFunction(FSharpFunc<int, FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>> Invoke(
        int arg10)
      {
        FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>> obj = this.Inner.Invoke(arg10);
        // After the first int, the remaining function expects an int and then two strings, which
        // matches the inner type IntCurriedStringProcessor stores.
        return new Closures.IntCurriedStringProcessor(obj);
      }
    }
  }
}
