/*
 * Tests for the OPC UA server side: hosted-service seeding, data-type mapping and coercion,
 * timestamp-field detection in asset event JSON, signal catalog construction, deterministic node
 * ids and AAS change values. The hosted test runs a real generic host and stops it from inside the
 * last seeder. The other tests call static helpers directly with hand-built inputs and check the
 * returned values or the lists those helpers fill.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using KeySelectors;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Opc.Ua;
using Peltemex.Core;
using Peltemex.Core.Kpi;
using Peltemex.OpcUa.Server.AasClient;
using Peltemex.OpcUa.Server.NodeIds;
using Peltemex.OpcUa.Server.Server;
using Xunit;

namespace Peltemex.Tests
{
    public class OpcUaServerTests
    {
        /// <summary>
        /// A seeder that registers its own namespace on the server it is given and records
        /// "name:index" in a list shared by all seeders. When it is given an application lifetime,
        /// it also stops the host after seeding.
        /// </summary>
        private sealed class RecordingSeeder : IUaAssetSeeder
        {
            private readonly string name;
            private readonly List<string> order;
            private readonly IHostApplicationLifetime stopAfter;

            public RecordingSeeder(string name, List<string> order, IHostApplicationLifetime stopAfter)
            {
                this.name = name;
                this.order = order;
                this.stopAfter = stopAfter;
            }

            public IReadOnlyList<int> Seed(DsUaServer server)
            {
                int index = server.RegisterNamespace("urn:test:" + name);
                order.Add(name + ":" + index);
                // stopAfter is null for the first seeder, so only the second one ends the run.
                stopAfter?.StopApplication();
                return new[] { index };
            }
        }

        [Fact]
        public async Task HostedService_runs_both_seeders_in_order_on_one_server()
        {
            List<string> order = new List<string>();
            HostApplicationBuilder builder = Host.CreateApplicationBuilder();
            builder.Services.AddSingleton<IUaAssetSeeder>(new RecordingSeeder("first", order, null));
            // This seeder is registered second, and the IUaAssetSeeder registrations are handed
            // out in registration order. The factory form lets the lifetime be resolved from the
            // host's own container.
            builder.Services.AddSingleton<IUaAssetSeeder>(sp => new RecordingSeeder("second", order, sp.GetRequiredService<IHostApplicationLifetime>()));
            builder.Services.AddHostedService<DsUaServerService>();
            using IHost host = builder.Build();
            using CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(20));

            // Returns once the second seeder calls StopApplication. The 20-second token only
            // bounds a hang.
            await host.RunAsync(timeout.Token);

            // Confirms that the run ended through the seeder and not through the timeout.
            Assert.False(timeout.IsCancellationRequested);
            // Consecutive indices show that both seeders registered namespaces on the same server
            // instance, in registration order.
            Assert.Equal(new[] { "first:2", "second:3" }, order);
        }

        [Theory]
        [InlineData(BuiltInType.Double, 11u)]
        [InlineData(BuiltInType.Null, 24u)]
        public void OfBuiltIn_maps_to_the_data_type_node(BuiltInType type, uint expected)
        {
            // The expected NodeId is numeric, in namespace 0, with the id given in InlineData.
            Assert.Equal(new NodeId(expected), DataTypes.ofBuiltIn(type));
        }

        [Fact]
        public void DefaultValue_is_a_typed_zero_or_null()
        {
            // Assert.Equal compares boxed objects here, so the default must be a ushort 0, not an
            // int 0.
            Assert.Equal((ushort)0, DataTypes.defaultValue(BuiltInType.UInt16));
            // String defaults to an empty string, while XmlElement gets null.
            Assert.Equal("", DataTypes.defaultValue(BuiltInType.String));
            Assert.Null(DataTypes.defaultValue(BuiltInType.XmlElement));
        }

        [Fact]
        public void TryCoerce_converts_good_values_and_reports_bad_ones()
        {
            // Good text is parsed into a boxed value of the requested type and wrapped in Ok. The
            // Guid case round-trips through its ToString form.
            Assert.Equal(FSharpResult<object, string>.NewOk(1.5), DataTypes.tryCoerce(BuiltInType.Double, "1.5"));
            Assert.Equal(FSharpResult<object, string>.NewOk(true), DataTypes.tryCoerce(BuiltInType.Boolean, "true"));
            var g = Guid.NewGuid();
            Assert.Equal(FSharpResult<object, string>.NewOk(g), DataTypes.tryCoerce(BuiltInType.Guid, g.ToString()));
            // Trailing garbage, a null input and a type with no coercion each give Error instead
            // of throwing.
            Assert.True(DataTypes.tryCoerce(BuiltInType.Int32, "12x").IsError);
            Assert.True(DataTypes.tryCoerce(BuiltInType.Double, null).IsError);
            Assert.True(DataTypes.tryCoerce(BuiltInType.XmlElement, "<a/>").IsError);
        }

        [Theory]
        [InlineData("{\"value\":1,\"unit\":\"ms\"}", false)]
        [InlineData("{\"value\":1,\"Timestamp\":\"2024-01-01\"}", true)]
        [InlineData("{\"data\":{\"items\":[{\"v\":1},{\"sourceTimestamp\":2}]}}", true)]
        [InlineData("[{\"v\":1},[{\"serverTimestamp\":0}]]", true)]
        [InlineData("\"timestamp\"", false)]
        public void HasForbiddenTimestampField_finds_fields_at_any_depth(string json, bool expected)
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            // Only property names count, so a bare string value "timestamp" gives false. The
            // search descends through nested objects, arrays and arrays inside arrays.
            Assert.Equal(expected, AssetEvents.hasForbiddenTimestampField(doc.RootElement));
        }

        [Fact]
        public void AddSignal_skips_duplicates_and_looks_up_the_policy()
        {
            // A policy exists only for s1, so s2 will get none.
            SignalPolicy policy = new SignalPolicy(new SignalId("s1"), AcquisitionMode.Sampled, FSharpOption<int>.Some(100), null, null, null, null, null, null, "1d");
            Dictionary<string, SignalPolicy> policies = new Dictionary<string, SignalPolicy> { ["s1"] = policy };
            HashSet<string> seen = new HashSet<string>();
            List<Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>>> signals = new List<Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>>>();

            SignalCatalog.AddSignal(policies, seen, signals, "Line1", new SignalId("s1"), "ms", BuiltInType.Double, "Cycle");
            // This reuses the id from the line before, so the seen set skips it and the first
            // display name "Cycle" stays.
            SignalCatalog.AddSignal(policies, seen, signals, "Line1", new SignalId("s1"), "ms", BuiltInType.Double, "Again");
            SignalCatalog.AddSignal(policies, seen, signals, "Line2", new SignalId("s2"), "", BuiltInType.Int32, "Count");

            Assert.Equal(2, signals.Count);
            // The folder path is the given folder name under an "AID" root.
            Assert.Equal(new[] { "AID", "Line1" }, signals[0].Item1);
            Assert.Equal("Cycle", signals[0].Item5);
            Assert.Same(policy, signals[0].Item6.Value);
            // F# None is null in C#, hence Assert.Null for the signal without a policy.
            Assert.Null(signals[1].Item6);
        }

        [Fact]
        public void AddUserTagSignal_adds_the_kpi_of_the_dotted_key_once()
        {
            KpiTarget target = new KpiTarget(KpiKitTypes.KpiEntityKind.Call, "sys.flow.work.call", KpiKitTypes.KpiMetric.CycleTime, new SignalId("kpi1"), "CallCycleTime");
            // The KPI is keyed by the dotted path system.flow.work.call plus the tag label.
            Dictionary<string, KpiTarget> kpis = new Dictionary<string, KpiTarget> { ["sys.flow.work.call.label"] = target };
            HashSet<string> seen = new HashSet<string>();
            List<Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>>> signals = new List<Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>>>();
            FSharpList<string> folder = ListModule.OfArray(new[] { "IO", "call" });
            DsSystem system = new DsSystem { Name = "sys" };
            Flow flow = new Flow { Name = "flow" };
            Work work = new Work { Name = "work" };
            Call call = new Call { Name = "call" };
            EmbeddedUaServer server = new EmbeddedUaServer();

            // The dotted key is built from the names of the system, flow, work and call plus the
            // label, which matches the key above.
            SignalCatalog.AddUserTagSignal(server, system, signals, seen, kpis, flow, work, call, folder, "label");
            // The same label again is skipped through the seen set.
            SignalCatalog.AddUserTagSignal(server, system, signals, seen, kpis, flow, work, call, folder, "label");
            // "other" has no KPI entry, so nothing is added.
            SignalCatalog.AddUserTagSignal(server, system, signals, seen, kpis, flow, work, call, folder, "other");

            Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>> added = Assert.Single(signals);
            // The given folder list is stored as the same instance.
            Assert.Same(folder, added.Item1);
            Assert.Equal(new SignalId("kpi1"), added.Item2);
            Assert.Equal("ms", added.Item3);
            Assert.Equal(BuiltInType.Double, added.Item4);
            // The name comes out as "CycleTime", not as the target's last constructor argument
            // "CallCycleTime".
            Assert.Equal("CycleTime", added.Item5);
        }

        [Fact]
        public void DeterministicNodeId_formats_and_orders_by_index_then_ordinal_text()
        {
            // Formats as the OPC UA string identifier form ns=<index>;s=<text>.
            Assert.Equal("ns=2;s=Line1.Cycle", new DeterministicNodeId(2, "Line1.Cycle").Format());
            List<DeterministicNodeId> ids = new List<DeterministicNodeId> { new DeterministicNodeId(2, "A"), new DeterministicNodeId(1, "b"), new DeterministicNodeId(1, "Z") };
            ids.Sort();
            // Sorting compares the namespace index first, then the text ordinally. "Z" (0x5A)
            // therefore sorts before "b" (0x62).
            Assert.Equal(new[] { "ns=1;s=Z", "ns=1;s=b", "ns=2;s=A" }, ids.ConvertAll(id => id.Format()));
        }

        [Fact]
        public void AasResourceChange_is_equal_by_case_kind_and_id()
        {
            AasResourceChange added = AasResourceChange.NewAdded(AasResourceKind.Shell, "aWQ=");
            // Equality is by value: two separately built changes with the same case, kind and id
            // are equal and hash alike.
            Assert.Equal(AasResourceChange.NewAdded(AasResourceKind.Shell, "aWQ="), added);
            Assert.Equal(AasResourceChange.NewAdded(AasResourceKind.Shell, "aWQ=").GetHashCode(), added.GetHashCode());
            Assert.NotEqual(AasResourceChange.NewModified(AasResourceKind.Shell, "aWQ="), added);
            Assert.NotEqual(AasResourceChange.NewAdded(AasResourceKind.Submodel, "aWQ="), added);
            Assert.NotEqual(AasResourceChange.NewAdded(AasResourceKind.Shell, "aWQ"), added);
            // Added sorts before Removed even though the Removed id "a" is ordinally smaller than
            // "aWQ=". This shows the case is compared before the id.
            Assert.True(added.CompareTo(AasResourceChange.NewRemoved(AasResourceKind.Shell, "a")) < 0);
        }
    }
}
