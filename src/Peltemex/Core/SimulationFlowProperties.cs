using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Concurrent;
using Microsoft.FSharp.Core;

namespace Peltemex.Core {
/// <summary>
/// Manages the configuration and properties for the simulation flow.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public class SimulationFlowProperties : PropertiesBase<SimulationFlowProperties> {
    /// <summary>The flag indicating whether flow simulation is enabled.</summary>
    internal bool flowSimulationEnabled;
    /// <summary>The name for flow simulation mode.</summary>
    internal string flowSimulationMode;
    /// <exclude />
    public bool FlowSimulationEnabled { get => flowSimulationEnabled; set => flowSimulationEnabled = value; }
    /// <exclude />
    public string FlowSimulationMode { get => flowSimulationMode; set => flowSimulationMode = value; }
}
}
