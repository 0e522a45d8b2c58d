using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;

/// <summary>
/// Parser of the address configuration text. Only its state record is part of this library.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class AddressConfigParser
{
    /// <summary>
    /// What the parser has read so far: the finished system and flow entries, the system type or
    /// flow name whose section is open, and the IW/QW/MW bases read for that open system and flow.
    /// Unset options are None (null in C#).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ParseState
    {
        public FSharpMap<string, SystemAddressConfig> Systems { get; }
        public FSharpMap<string, FlowAddressConfig> Flows { get; }
        public FSharpOption<string> CurrentSystem { get; }
        public FSharpOption<string> CurrentFlow { get; }
        public FSharpOption<int> SystemIW { get; }
        public FSharpOption<int> SystemQW { get; }
        public FSharpOption<int> SystemMW { get; }
        public FSharpOption<int> FlowIW { get; }
        public FSharpOption<int> FlowQW { get; }
        public FSharpOption<int> FlowMW { get; }

        public ParseState(FSharpMap<string, SystemAddressConfig> systems, FSharpMap<string, FlowAddressConfig> flows, FSharpOption<string> currentSystem, FSharpOption<string> currentFlow, FSharpOption<int> systemIW, FSharpOption<int> systemQW, FSharpOption<int> systemMW, FSharpOption<int> flowIW, FSharpOption<int> flowQW, FSharpOption<int> flowMW)
        {
            Systems = systems;
            Flows = flows;
            CurrentSystem = currentSystem;
            CurrentFlow = currentFlow;
            SystemIW = systemIW;
            SystemQW = systemQW;
            SystemMW = systemMW;
            FlowIW = flowIW;
            FlowQW = flowQW;
            FlowMW = flowMW;
        }
    }
}
