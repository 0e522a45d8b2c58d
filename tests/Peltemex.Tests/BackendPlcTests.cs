/*
 * Tests the PLC back end: the collector payload built from a gateway config, data-type inference
 * from vendor addresses, and hub-address ownership. It also covers endpoint and tag labels, the
 * read-plan cache, adapter choice with read and write through it, and change emission in
 * PlcGateway.AddChangeIfNeeded. Conn and Tag fill fixed defaults so that each test states only the
 * vendor, transport, system and tags it needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Ev2.PLC.Common;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Backend.Plc;
using Xunit;
using static Ev2.PLC.Common.CoreDataTypesModule;

namespace Peltemex.Tests
{
    public class BackendPlcTests
    {
        /// <summary>
        /// Fixed Guids let expected strings and owner results be written out.
        /// </summary>
        static readonly Guid Sys1 = Guid.Parse("11111111-1111-1111-1111-111111111111");
        static readonly Guid Sys2 = Guid.Parse("22222222-2222-2222-2222-222222222222");

        static PlcConnectionConfig Conn(string name, PlcVendor vendor, PlcTransport transport, FSharpOption<Guid> systemId, params PlcTagDef[] tags) =>
            new PlcConnectionConfig(name, systemId, vendor, "127.0.0.1", 2004, true, 0, 0, transport, "usb-1", 3000,
                null, null, FSharpList<string>.Empty, ListModule.OfArray(tags));

        static PlcTagDef Tag(string hub, string plc, PlcDataType t) => new PlcTagDef(hub, plc, t);

        [Fact]
        public void FromGateway_BuildsCollectorPayload()
        {
            var cfg = new PlcGatewayConfig(ListModule.OfArray(new[]
            {
                Conn("A", PlcVendor.LsXgk, PlcTransport.Tcp, FSharpOption<Guid>.Some(Sys1), Tag("Hub.Start", "%MW100", PlcDataTypes.Int16)),
                new PlcConnectionConfig("B", null, PlcVendor.Mitsubishi, "127.0.0.2", 5000, false, 1, 2, PlcTransport.Udp, "", 1000,
                    FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(250.7)), null, FSharpList<string>.Empty,
                    ListModule.OfArray(new[] { Tag("Hub.Temp", "D10", PlcDataTypes.Float32), Tag("Hub.Run", "M0", PlcDataTypes.Bool) })),
            }));

            var p = CollectorConfig.fromGateway(cfg);

            Assert.Equal(2, p.Connections.Length);
            var a = p.Connections[0];
            var b = p.Connections[1];
            // A sets no scan interval and gets ScanMs 100; the vendor is written as its case name,
            // the transport as its lower-case label and the system as the Guid string.
            Assert.Equal(("A", "LsXgk", "tcp", "127.0.0.1", 2004, true, 100, Sys1.ToString()), (a.Name, a.Vendor, a.Transport, a.Ip, a.Port, a.LocalEthernet, a.ScanMs, a.SystemId));
            // B's 250.7 ms becomes 250, so the milliseconds are truncated, not rounded; no system
            // id gives "".
            Assert.Equal(("Mitsubishi", "udp", 250, ""), (b.Vendor, b.Transport, b.ScanMs, b.SystemId));
            // The dtype is the data type's case name, "Float32".
            Assert.Equal(("Hub.Temp", "D10", "Float32"), (b.Tags[0].Hub, b.Tags[0].Plc, b.Tags[0].Dtype));
            var json = JsonSerializer.Serialize(p);
            // The JSON uses camelCase names, with name written before vendor.
            Assert.Contains("\"connections\":[{\"name\":\"A\",\"vendor\":\"LsXgk\"", json);
            Assert.Contains("{\"hub\":\"Hub.Start\",\"plc\":\"%MW100\",\"dtype\":\"Int16\"}", json);
        }

        [Theory]
        [InlineData("LsXgi", "%MW100", "Int16")]
        [InlineData("LsXgi", "%MW100.3", "Bool")]
        [InlineData("LsXgk", "MD20", "Int32")]
        [InlineData("LsXgb", "%MX5", "Bool")]
        [InlineData("Mitsubishi", "D100", "Int16")]
        [InlineData("Mitsubishi", "TN10", "Int16")]
        [InlineData("Mitsubishi", "T10", "Bool")]
        [InlineData("MicrexSx", "name:DINT[4]", "Int32")]
        [InlineData("MicrexSx", "%IX0.0", "Bool")]
        [InlineData("MicrexSx", "a.b", "UInt16")]
        [InlineData("MicrexSx", "a.b.c", "Bool")]
        public void AddressInfer_DataTypeByVendor(string vendor, string address, string expected)
        {
            var v = CollectorConfig.tryVendorOf(vendor).Value;
            // ToString gives the case name, so the inferred type can be compared with the plain
            // strings in InlineData.
            Assert.Equal(expected, PlcAddressInfer.dataType(v, address).ToString());
        }

        [Fact]
        public void AddressOwners_ResolveSoleOwner()
        {
            var cfg = new PlcGatewayConfig(ListModule.OfArray(new[]
            {
                Conn("A", PlcVendor.LsXgi, PlcTransport.Tcp, FSharpOption<Guid>.Some(Sys1),
                    Tag("Hub.Shared", "%MX0", PlcDataTypes.Bool), Tag("Hub.Only", "%MX1", PlcDataTypes.Bool), Tag("hub.shared ", "%MX2", PlcDataTypes.Bool)),
                Conn("B", PlcVendor.LsXgi, PlcTransport.Tcp, FSharpOption<Guid>.Some(Sys2), Tag("Hub.Shared", "%MX0", PlcDataTypes.Bool)),
            }));
            // Keys are trimmed and compared without case, so A's "hub.shared " and "Hub.Shared"
            // are one address.
            var owners = PlcGatewayConfigModule.addressOwners(cfg);

            // " hub.only" still finds A's "Hub.Only"; a single owner comes back as Ok.
            var one = PlcGatewayConfigModule.resolveSoleOwner(owners, " hub.only");
            Assert.True(one.IsOk);
            Assert.Equal(Sys1, one.ResultValue.Value.Value);

            var none = PlcGatewayConfigModule.resolveSoleOwner(owners, "Hub.Missing");
            Assert.True(none.IsOk);
            // An unknown address is not an error: Ok with a null (None) owner.
            Assert.Null(none.ResultValue);

            // The same address twice inside A counts once; A and B both own it.
            var two = PlcGatewayConfigModule.resolveSoleOwner(owners, "Hub.Shared");
            Assert.True(two.IsError);
            // Several owners give an Error listing them in connection order.
            Assert.Equal(new[] { "A", "B" }, two.ErrorValue.Select(o => o.ConnectionName));
        }

        [Fact]
        public void Labels_EndpointTransportTagKey()
        {
            Assert.Equal("tcp://127.0.0.1:2004", PlcConnectionConfigModule.endpointLabel(Conn("A", PlcVendor.LsXgi, PlcTransport.Tcp, null)));
            // The endpoint label depends on the transport: tcp uses ip:port, usb uses the device
            // selector.
            Assert.Equal("usb://usb-1", PlcConnectionConfigModule.endpointLabel(Conn("A", PlcVendor.LsXgi, PlcTransport.Usb, null)));
            Assert.Equal("udp", PlcTransportModule.label(PlcTransport.Udp));
            // Labels are trimmed and matched without case; an unknown label gives None.
            Assert.Equal(PlcTransport.Usb, PlcTransportModule.tryOfLabel(" USB ").Value);
            Assert.Null(PlcTransportModule.tryOfLabel("serial"));
            Assert.Equal($"D100@{Sys1}", TagKeyModule.describe(new TagKey(FSharpOption<Guid>.Some(Sys1), "D100")));
            // Without a system, describe writes a fixed placeholder after "@" instead of a Guid.
            Assert.Equal("D100@(system 미상)", TagKeyModule.describe(new TagKey(null, "D100")));
        }

        [Fact]
        public void ReadPlanCache_CompilesOnlyWhenTagsChange()
        {
            var cache = new ReadPlanCache<int>();
            int compiles = 0;
            bool fail = false;
            var compile = FSharpFunc<FSharpList<PlcTagDef>, FSharpResult<int, string>>.FromConverter(tags =>
            {
                compiles++;
                return fail ? FSharpResult<int, string>.NewError("bad") : FSharpResult<int, string>.NewOk(tags.Length);
            });
            var t1 = ListModule.OfArray(new[] { Tag("H1", "D1", PlcDataTypes.Int16) });
            var t2 = ListModule.OfArray(new[] { Tag("H1", "D1", PlcDataTypes.Int16), Tag("H2", "D2", PlcDataTypes.Int16) });

            // The first t1 call compiles (compiles = 1); the second reuses the plan. t2 differs,
            // so it compiles again (compiles = 2).
            Assert.Equal(1, cache.GetOrCompile(t1, compile).ResultValue);
            Assert.Equal(1, cache.GetOrCompile(t1, compile).ResultValue);
            Assert.Equal(1, compiles);
            Assert.Equal(2, cache.GetOrCompile(t2, compile).ResultValue);
            Assert.Equal(2, compiles);

            // A failed compile keeps the previous plan for the old tag list.
            fail = true;
            // With t2 cached, t1 recompiles and fails (compiles = 3). The next t2 call still
            // returns 2 without compiling, so a failed compile leaves the stored plan in place.
            Assert.True(cache.GetOrCompile(t1, compile).IsError);
            Assert.Equal(2, cache.GetOrCompile(t2, compile).ResultValue);
            Assert.Equal(3, compiles);
        }

        [Fact]
        public async Task AdapterCreate_ConnectsWritesAndReadsBack()
        {
            var d100 = Tag("Hub.Count", "D100", PlcDataTypes.Int16);
            var d101 = Tag("Hub.Other", "D101", PlcDataTypes.Int16);
            // A Mitsubishi TCP config gets an "Mx:" simulated adapter, whose memory starts empty.
            var adapter = Adapter.create(Conn("M", PlcVendor.Mitsubishi, PlcTransport.Tcp, null));

            Assert.True(await adapter.ConnectAsync());
            Assert.True(adapter.WriteTag(d100, new PlcValue((short)42)).IsOk);
            Assert.Equal("42", PlcValueIo.toHubString(adapter.ReadTag(d100).ResultValue));

            var many = adapter.ReadTags(ListModule.OfArray(new[] { d100, d101 })).Value.ResultValue;
            // D100 reads back the written 42, and D101, never written, reads as the Int16 zero,
            // "0".
            Assert.Equal(new[] { "42", "0" }, many.Select(x => PlcValueIo.toHubString(x.Item2)));
        }

        [Theory]
        [InlineData("LsXgi", "Tcp", "Ls:")]
        [InlineData("LsXgb", "Usb", "LsUsb:")]
        [InlineData("Mitsubishi", "Udp", "Mx:")]
        [InlineData("MicrexSx", "Tcp", "Sx:")]
        [InlineData("Mitsubishi", "Usb", null)]
        [InlineData("MicrexSx", "Usb", null)]
        public void AdapterCreate_PicksByVendorAndTransport(string vendor, string transport, string prefix)
        {
            // tryOfLabel accepts "Tcp" and "Usb" despite their case. LS vendors over Usb get the
            // "LsUsb:" adapter, and Mitsubishi or MicrexSx over Usb throw
            // InvalidOperationException.
            var cfg = Conn("P", CollectorConfig.tryVendorOf(vendor).Value, PlcTransportModule.tryOfLabel(transport).Value, null);
            if (prefix == null)
                Assert.Throws<InvalidOperationException>(() => Adapter.create(cfg));
            else
                Assert.Equal(prefix + "P", Adapter.create(cfg).Name);
        }

        [Fact]
        public void AddChangeIfNeeded_EmitsOnChangeAndOnResync()
        {
            var gw = new PlcGateway();
            var cfg = Conn("A", PlcVendor.LsXgi, PlcTransport.Tcp, FSharpOption<Guid>.Some(Sys1));
            var tag = Tag("Hub.Run", "%MX0", PlcDataTypes.Bool);
            var changes = new List<PlcTagChange>();
            var count = new FSharpRef<int>(0);
            // Every scan shares the changes list and the counter, so the assertions see the whole
            // sequence.
            void Scan(bool value, bool resyncRequested, bool isResync) =>
                PlcGateway.AddChangeIfNeeded(gw, changes, cfg, resyncRequested, isResync, count, tag, new PlcValue(value));

            Scan(true, false, false);   // first read
            Scan(true, false, false);   // unchanged: nothing
            Scan(false, false, false);  // changed
            Scan(false, true, false);   // forced resync
            Scan(false, false, true);   // unchanged periodic recheck after reconnect

            // The first read emits "plc:true", the same value emits nothing, and the change emits
            // "plc:false". Both a requested resync and a resync recheck emit "resync:false"
            // although the value is unchanged.
            Assert.Equal(new[] { "plc:true", "plc:false", "resync:false", "resync:false" }, changes.Select(c => c.Source + ":" + c.Value));
            // The counter rises once per emitted change: 4 here.
            Assert.Equal(4, count.Value);
            // Each change carries the tag's hub address together with the connection's system id
            // and name.
            Assert.All(changes, c => Assert.Equal(("Hub.Run", Sys1, "A"), (c.HubAddress, c.SystemId.Value, c.ConnectionName)));
        }
    }
}
