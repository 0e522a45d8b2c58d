/*
 * Declares two serializable property classes, one for flows and one for calls, each holding an
 * enable flag and two arrays of identifier strings.
 */
namespace Peltemex.Core;

using System;
using System.Text.Json.Serialization;

[Serializable]
public class MaintenanceFlowProperties : PropertiesBase<MaintenanceFlowProperties>
{
    public bool EnableFlowMaintenance { get; set; }
    /// <summary>
    /// These arrays have no initializer, so they are null until assigned.
    /// </summary>
    public string[] AssociatedEquipmentIds { get; set; }
    public string[] AssociatedRuleIds { get; set; }
}

[Serializable]
public class MaintenanceCallProperties : CommonCallProperties<MaintenanceCallProperties>
{
    public bool EnableCallMaintenance { get; set; }
    public string[] SensorIds { get; set; }
    public string[] RuleIds { get; set; }
}
