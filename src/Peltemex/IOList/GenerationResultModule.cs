/*
 * Merges several generation results into one by concatenating each of their four lists.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;

/// <summary>
/// 生成结果模块（C#版本）
/// </summary>
public static class GenerationResultModule
{
    /// <summary>
    /// 空结果
    /// </summary>
    public static GenerationResult empty => Comparers.IOListComparers.EmptyResult;

    /// <summary>
    /// 合并多个GenerationResult
    /// </summary>
    public static GenerationResult combine(FSharpList<GenerationResult> results)
    {
        // Each field is collected separately in input order, so errors [a] and [b] from two
        // results become [a; b]; an empty input list yields four empty lists.
        return new GenerationResult(
            ListModule.Collect(FSharpFunc<GenerationResult, FSharpList<SignalRecord>>.FromConverter(r => r.ioSignals), results),
            ListModule.Collect(FSharpFunc<GenerationResult, FSharpList<SignalRecord>>.FromConverter(r => r.dummySignals), results),
            ListModule.Collect(FSharpFunc<GenerationResult, FSharpList<GenerationError>>.FromConverter(r => r.errors), results),
            ListModule.Collect(FSharpFunc<GenerationResult, FSharpList<string>>.FromConverter(r => r.warnings), results));
    }
}
