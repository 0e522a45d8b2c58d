// Stands in for the PLC device drivers (LS XGT Ethernet/USB, Mitsubishi MC protocol, Fuji MICREX-SX
// loader), which cannot be had here: each adapter works over one small simulated PLC memory
// (PLC address -> value), so connect, read, read-many and write work without hardware.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Ev2.PLC.Common.CoreDataTypesModule;

namespace Peltemex.Backend.Plc
{
    /// <summary>One PLC's memory; an address never written reads as the zero of the tag's type.</summary>
    public sealed class SimulatedPlcAdapter : IPlcConnectorAdapter
    {
        private readonly Dictionary<string, PlcValue> memory = new Dictionary<string, PlcValue>(StringComparer.OrdinalIgnoreCase);

        public SimulatedPlcAdapter(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool IsConnected { get; private set; }

        public Task<bool> ConnectAsync()
        {
            IsConnected = true;
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            IsConnected = false;
            return Task.CompletedTask;
        }

        public FSharpResult<PlcValue, string> ReadTag(PlcTagDef tag)
        {
            if (!IsConnected) return FSharpResult<PlcValue, string>.NewError($"[{Name}] not connected");
            return FSharpResult<PlcValue, string>.NewOk(memory.TryGetValue(tag.PlcAddress, out var v) ? v : zeroOf(tag.DataType));
        }

        public FSharpOption<FSharpResult<FSharpList<ValueTuple<PlcTagDef, PlcValue>>, string>> ReadTags(FSharpList<PlcTagDef> tags)
        {
            var read = new List<ValueTuple<PlcTagDef, PlcValue>>();
            foreach (var tag in tags)
            {
                var r = ReadTag(tag);
                if (r.IsError) return FSharpResult<FSharpList<ValueTuple<PlcTagDef, PlcValue>>, string>.NewError(r.ErrorValue);
                read.Add((tag, r.ResultValue));
            }
            return FSharpResult<FSharpList<ValueTuple<PlcTagDef, PlcValue>>, string>.NewOk(ListModule.OfSeq(read));
        }

        public FSharpResult<Unit, string> WriteTag(PlcTagDef tag, PlcValue value)
        {
            if (!IsConnected) return FSharpResult<Unit, string>.NewError($"[{Name}] not connected");
            memory[tag.PlcAddress] = value;
            return FSharpResult<Unit, string>.NewOk(null);
        }

        private static PlcValue zeroOf(PlcDataType t) => new PlcValue(
            t.IsBool ? false : t.IsInt8 ? (sbyte)0 : t.IsUInt8 ? (byte)0 : t.IsInt16 ? (short)0 : t.IsUInt16 ? (ushort)0
            : t.IsInt32 ? 0 : t.IsUInt32 ? 0u : t.IsInt64 ? 0L : t.IsUInt64 ? 0UL : t.IsFloat32 ? 0f : (object)0.0);
    }

    /// <summary>Mitsubishi (MC protocol over Ethernet).</summary>
    public static class MxAdapter
    {
        public static IPlcConnectorAdapter create(PlcConnectionConfig cfg) => new SimulatedPlcAdapter("Mx:" + cfg.Name);
    }

    /// <summary>Fuji MICREX-SX (loader port over TCP).</summary>
    public static class SxAdapter
    {
        public static IPlcConnectorAdapter create(PlcConnectionConfig cfg) => new SimulatedPlcAdapter("Sx:" + cfg.Name);
    }

    /// <summary>LS XGT over Ethernet.</summary>
    public static class LsAdapter
    {
        public static IPlcConnectorAdapter create(PlcConnectionConfig cfg) => new SimulatedPlcAdapter("Ls:" + cfg.Name);
    }

    /// <summary>LS XGT over USB.</summary>
    public static class LsUsbAdapter
    {
        public static IPlcConnectorAdapter create(PlcConnectionConfig cfg) => new SimulatedPlcAdapter("LsUsb:" + cfg.Name);
    }
}
