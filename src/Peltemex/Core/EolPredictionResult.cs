/*
 * Carries one equipment's end-of-life prediction as mutable, serializable properties, with F#
 * options for the estimated date and days remaining.
 */
using System;
using Peltemex.Core;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

[Serializable]
public class EolPredictionResult
{
    /// <summary>
    /// Empty by default, as is Method, so neither starts out null.
    /// </summary>
    public string EquipmentId { get; set; } = "";
    public LifecycleIndicator Indicator { get; set; }
    public double CurrentValue { get; set; }
    public double MaxValue { get; set; }
    public double RemainingPercent { get; set; }
    public EquipmentHealth Health { get; set; }
    public FSharpOption<DateTime> EstimatedEol { get; set; }
    public FSharpOption<int> DaysToEol { get; set; }
    public double Confidence { get; set; }
    public string Method { get; set; } = "";
}
