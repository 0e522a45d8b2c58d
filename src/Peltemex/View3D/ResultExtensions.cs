using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.View3D;

/// <summary>
/// Helpers for FSharpResult.
/// </summary>
public static class ResultExtensions
{
    private static readonly ResultBuilder builder = new ResultBuilder();

    public static ResultBuilder result => builder;

    internal static FSharpResult<FSharpList<b>, c> sequenceList<b, c>(
        FSharpList<b> acc,
        FSharpList<FSharpResult<b, c>> remaining)
    {
        // Iterative implementation to avoid stack overflow on large lists
        while (true)
        {
            // Check if list is empty
            if (remaining.IsEmpty)
            {
                // Reverse accumulated list to maintain original order
                return FSharpResult<FSharpList<b>, c>.NewOk(ListModule.Reverse(acc));
            }

            var headResult = remaining.Head;

            // Check if result is valid
            if (!headResult.IsOk)
            {
                // Early exit on first error
                var errorValue = headResult.ErrorValue;
                return FSharpResult<FSharpList<b>, c>.NewError(errorValue);
            }

            // Extract value and continue with tail
            var value = headResult.ResultValue;
            var tail = remaining.Tail;

            // Add to accumulator and continue iteratively
            var newAcc = FSharpList<b>.Cons(value, acc);
            remaining = tail;
            acc = newAcc;
        }
    }

    /// <summary>
    /// Functional map over the Ok value of an FSharpResult.
    /// </summary>
    public static FSharpResult<b, e> map<a, b, e>(FSharpFunc<a, b> f, FSharpResult<a, e> result)
    {
        if (result.IsOk)
            return FSharpResult<b, e>.NewOk(f.Invoke(result.ResultValue));
        else
            return FSharpResult<b, e>.NewError(result.ErrorValue);
    }

    public static FSharpResult<a, e2> mapError<e1, e2, a>(FSharpFunc<e1, e2> f, FSharpResult<a, e1> result)
    {
        if (result.IsOk)
            return FSharpResult<a, e2>.NewOk(result.ResultValue);
        else
            return FSharpResult<a, e2>.NewError(f.Invoke(result.ErrorValue));
    }

    [Serializable]
    public class ResultBuilder
    {
        public FSharpResult<b, e> Bind<a, e, b>(FSharpResult<a, e> x, FSharpFunc<a, FSharpResult<b, e>> f)
        {
            if (x.IsOk)
                return f.Invoke(x.ResultValue);
            else
                return FSharpResult<b, e>.NewError(x.ErrorValue);
        }
    }
}
