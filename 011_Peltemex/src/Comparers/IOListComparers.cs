using Peltemex.IOList;
using Microsoft.FSharp.Collections;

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
}
