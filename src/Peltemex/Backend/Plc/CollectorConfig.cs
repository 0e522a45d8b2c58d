/*
 * Converts PLC vendors and value data types to and from their text labels, and flattens a gateway
 * config into the collector payload. fromGateway maps each connection to a
 * CollectorConnectionConfig and each of its tags to a CollectorTagConfig, using vendorStr and
 * dtypeStr for the labels. Parsing labels back is lenient in different ways: tryVendorOf returns
 * None for unknown text, while dataTypeOf falls back to Bool.
 */
using System;
using System.Linq;
using Peltemex.Backend.Common;
using Ev2.PLC.Common;
using Microsoft.FSharp.Core;
using static Ev2.PLC.Common.CoreDataTypesModule;

namespace Peltemex.Backend.Plc;

[RequireQualifiedAccess]
public static class CollectorConfig
{
    /// <summary>
    /// Vendors other than the five listed are written as "LsXgi", so only those five round-trip
    /// through tryVendorOf.
    /// </summary>
    public static string vendorStr(PlcVendor v) => v switch
    {
        var x when x.IsLsXgi => "LsXgi",
        var x when x.IsLsXgk => "LsXgk",
        var x when x.IsLsXgb => "LsXgb",
        var x when x.IsMitsubishi => "Mitsubishi",
        var x when x.IsMicrexSx => "MicrexSx",
        _ => "LsXgi",
    };

    /// <summary>
    /// Matching is case-sensitive after trimming. Null, empty or unknown labels give null, which is
    /// F# None.
    /// </summary>
    public static FSharpOption<PlcVendor> tryVendorOf(string? label) =>
        (label ?? "").Trim() switch
        {
            "LsXgi" => FSharpOption<PlcVendor>.Some(PlcVendor.LsXgi),
            "LsXgk" => FSharpOption<PlcVendor>.Some(PlcVendor.LsXgk),
            "LsXgb" => FSharpOption<PlcVendor>.Some(PlcVendor.LsXgb),
            "Mitsubishi" => FSharpOption<PlcVendor>.Some(PlcVendor.Mitsubishi),
            "MicrexSx" => FSharpOption<PlcVendor>.Some(PlcVendor.MicrexSx),
            _ => null,
        };

    /// <summary>
    /// Types outside the seven listed, such as Int8 or Int64 from PlcAddressInfer, are written as
    /// "Bool".
    /// </summary>
    public static string dtypeStr(PlcDataType d) => d switch
    {
        var x when x.IsBool => "Bool",
        var x when x.IsInt16 => "Int16",
        var x when x.IsUInt16 => "UInt16",
        var x when x.IsInt32 => "Int32",
        var x when x.IsUInt32 => "UInt32",
        var x when x.IsFloat32 => "Float32",
        var x when x.IsFloat64 => "Float64",
        _ => "Bool",
    };

    /// <summary>
    /// This never fails: null, unknown text and case mismatches such as "int16" all yield Bool.
    /// </summary>
    public static PlcDataType dataTypeOf(string? label) =>
        (label ?? "").Trim() switch
        {
            "Int16" => PlcDataTypes.Int16,
            "UInt16" => PlcDataTypes.UInt16,
            "Int32" => PlcDataTypes.Int32,
            "UInt32" => PlcDataTypes.UInt32,
            "Float32" => PlcDataTypes.Float32,
            "Float64" => PlcDataTypes.Float64,
            _ => PlcDataTypes.Bool,
        };

    /// <summary>
    /// A missing ScanInterval becomes 100 ms. Otherwise the cast truncates fractional milliseconds,
    /// so 1.9 ms becomes 1. The transport label uses the same mapping as PlcTransportModule.label.
    /// </summary>
    public static CollectorConfigPayload fromGateway(PlcGatewayConfig cfg) =>
        new(cfg.Connections.Select(c => new CollectorConnectionConfig(
            c.Name, vendorStr(c.Vendor), (c.Transport switch
            { var x when x.IsUdp => "udp", var x when x.IsUsb => "usb", _ => "tcp" }),
            c.IpAddress, c.Port, c.UsbDeviceSelector, c.LocalEthernet, c.TimeoutMs, c.ScanInterval is null ? 100 : (int)c.ScanInterval.Value.TotalMilliseconds,
            TagWriteSystem.ofGuid(c.SystemId),
            c.Tags.Select(t => new CollectorTagConfig(t.HubAddress, t.PlcAddress, dtypeStr(t.DataType))).ToArray()))
            .ToArray());
}
