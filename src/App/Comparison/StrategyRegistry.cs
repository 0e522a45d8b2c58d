/*
 * A fixed, ordered strategy list with IoListStrategy first and WorkOrderStrategy second. The order
 * decides which one wins when both signatures match.
 */
using Peltemex.LightHouse.Extractors.XlsxStrategies;
using Microsoft.FSharp.Collections;

namespace App.Comparison;

internal static class StrategyRegistry
{
    internal static readonly FSharpList<IXlsxStrategy> Strategies =
        FSharpList<IXlsxStrategy>.Cons(
            new IoListStrategy(),
            FSharpList<IXlsxStrategy>.Cons(
                new WorkOrderStrategy(),
                FSharpList<IXlsxStrategy>.Empty));
}
