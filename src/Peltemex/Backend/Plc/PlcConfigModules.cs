/*
 * Indexes hub addresses by the connections that declare them, and resolves whether an address has
 * a single owning system. addressOwners and resolveSoleOwner both key by TagKeyModule.normalize,
 * so an address matches regardless of surrounding spaces or case. The remaining modules render
 * transports and endpoints as labels. PlcTransportModule.label and tryOfLabel are inverses for
 * tcp, udp and usb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ev2.PLC.Common;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;


namespace Peltemex.Backend.Plc;

[RequireQualifiedAccess]
public static class PlcGatewayConfigModule
{
    /// <summary>
    /// Owners are listed in the order their connections first declare the address. For example, if
    /// connection A declares "d100" and connection B declares " D100 ", the key "D100" maps to [A,
    /// B]. If A declares it twice, A is still listed only once.
    /// </summary>
    public static IReadOnlyDictionary<string, FSharpList<TagAddressOwner>> addressOwners(PlcGatewayConfig cfg)
    {
        // An ordinal comparer is enough here because every key has already been trimmed and
        // upper-cased.
        var acc = new Dictionary<string, List<TagAddressOwner>>(StringComparer.Ordinal);
        var connections = cfg.Connections;
        for (; !connections.IsEmpty; connections = connections.Tail)
        {
            var connection = connections.Head;
            var tags = connection.Tags;
            for (; !tags.IsEmpty; tags = tags.Tail)
            {
                var tag = tags.Head;
                var key = TagKeyModule.normalize(tag.HubAddress);
                if (!acc.TryGetValue(key, out var lst))
                {
                    lst = new List<TagAddressOwner>();
                    acc[key] = lst;
                }
                // 같은 이 PLC 안의 중복은 제외합니다.
                if (lst.Exists(o => string.Equals(o.ConnectionName, connection.Name, StringComparison.Ordinal))) continue;
                // The owner keeps the connection's SystemId, which resolveSoleOwner returns when
                // this is the only owner.
                lst.Add(new TagAddressOwner(connection.Name, connection.SystemId));
            }
        }
        // HashSet.GetHashCode 는 인스턴스마다 시드가 달라 열거 순서가 런마다 달라지는데,
        // 운영 경고의 동률 노드 목록을 결정적으로 고정하려 순서 있는 FSharpList로 굳혀 넘깁니다.
        var d = new Dictionary<string, FSharpList<TagAddressOwner>>(StringComparer.Ordinal);
        // Each list is copied into an FSharpList in insertion order, so owner lists come out
        // identical on every run.
        foreach (var kv in acc) d[kv.Key] = SeqModule.ToList(kv.Value);
        return d;
    }

    /// <summary>
    /// 태그 주소 하나의 읽기 연고를 판정합니다.<br/>
    /// Ok (Some gu) = 단일 연고, Ok None = 미매치(비파일 주소 그대로 통과), Error = 런타임 다중 연고(진단용).
    /// </summary>
    public static FSharpResult<FSharpOption<FSharpOption<Guid>>, FSharpList<TagAddressOwner>> resolveSoleOwner(
        IReadOnlyDictionary<string, FSharpList<TagAddressOwner>> owners, string address) =>
        owners.TryGetValue(TagKeyModule.normalize(address), out var ownerList)
            ? ownerList.Length == 1
                ? FSharpResult<FSharpOption<FSharpOption<Guid>>, FSharpList<TagAddressOwner>>.NewOk(
                      FSharpOption<FSharpOption<Guid>>.Some(ownerList.Head.SystemId))
                : ownerList.Length > 1
                    ? FSharpResult<FSharpOption<FSharpOption<Guid>>, FSharpList<TagAddressOwner>>.NewError(ownerList)
                    : FSharpResult<FSharpOption<FSharpOption<Guid>>, FSharpList<TagAddressOwner>>.NewOk(null)
            : FSharpResult<FSharpOption<FSharpOption<Guid>>, FSharpList<TagAddressOwner>>.NewOk(null);
}

[RequireQualifiedAccess]
public static class PlcConnectionConfigModule
{
    /// <summary>
    /// The transport maps to a label the same way as PlcTransportModule.label, and anything not UDP
    /// or USB becomes "tcp".
    /// </summary>
    public static string endpointLabel(PlcConnectionConfig c)
    {
        var transport = c.Transport switch
        { var x when x.IsUdp => "udp", var x when x.IsUsb => "usb", _ => "tcp" };
        return PlcEndpointLabel.format(transport, c.IpAddress, c.Port, c.UsbDeviceSelector);
    }
}

/// <summary>
/// Endpoint text for logs and status: "usb://selector" for USB, "transport://host:port" otherwise.
/// </summary>
[RequireQualifiedAccess]
public static class PlcEndpointLabel
{
    public static string format(string transport, string host, int port, string devicePath) =>
        transport == "usb" ? $"usb://{devicePath}" : $"{transport}://{host}:{port}";
}

[RequireQualifiedAccess]
public static class PlcTransportModule
{
    public static string label(PlcTransport transport) => transport switch
    {
        var x when x.IsUdp => "udp",
        var x when x.IsUsb => "usb",
        _ => "tcp",
    };

    /// <summary>
    /// Input is trimmed and lower-cased first, so " UDP " parses as Udp. Null or unknown text gives
    /// null, which is F# None.
    /// </summary>
    public static FSharpOption<PlcTransport> tryOfLabel(string? value) =>
        (value ?? "").Trim().ToLowerInvariant() switch
        {
            "tcp" => FSharpOption<PlcTransport>.Some(PlcTransport.Tcp),
            "udp" => FSharpOption<PlcTransport>.Some(PlcTransport.Udp),
            "usb" => FSharpOption<PlcTransport>.Some(PlcTransport.Usb),
            _ => null,
        };
}
