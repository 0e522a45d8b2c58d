/*
 * Builds the connector adapter for one PLC connection from its vendor and transport. Mitsubishi
 * and MICREX-SX connections over USB are rejected with an InvalidOperationException carrying the
 * connection name; otherwise Mitsubishi goes to MxAdapter and MICREX-SX to SxAdapter. Every other
 * vendor goes to LsAdapter, or to LsUsbAdapter when the transport is USB.
 */
using System;
using Peltemex.Backend.Plc;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Plc
{
    [RequireQualifiedAccess]
    public static class Adapter
    {
        public static IPlcConnectorAdapter create(PlcConnectionConfig cfg)
        {
            PlcVendor vendor = cfg.Vendor;
            PlcTransport transport = cfg.Transport;
            // The default branch takes every vendor tag other than the two listed, so a newly
            // added vendor would silently get an Ls adapter.
            switch (vendor.Tag)
            {
            case PlcVendor.Tags.Mitsubishi:
                if (transport.Tag == PlcTransport.Tags.Usb)
                {
                    throw new InvalidOperationException("[" + cfg.Name + "] Mitsubishi USB 수집은 지원하지 않습니다 — Ethernet(TCP/UDP) 을 사용하세요.");
                }
                return global::Peltemex.Backend.Plc.MxAdapter.create(cfg);
            case PlcVendor.Tags.MicrexSx:
                if (transport.Tag == PlcTransport.Tags.Usb)
                {
                    throw new InvalidOperationException("[" + cfg.Name + "] MICREX-SX 는 USB 수집을 지원하지 않습니다 — 로더 포트(TCP) 를 사용하세요.");
                }
                return global::Peltemex.Backend.Plc.SxAdapter.create(cfg);
            default:
                if (transport.Tag != PlcTransport.Tags.Usb)
                {
                    return global::Peltemex.Backend.Plc.LsAdapter.create(cfg);
                }
                return global::Peltemex.Backend.Plc.LsUsbAdapter.create(cfg);
            }
        }
    }
}
