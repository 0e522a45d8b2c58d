/*
 * Pins the behavior of core helpers with small fixed inputs: legacy I/O base parsing, ApiCall
 * lookup in condition trees, edge detection, abnormal-record latching, value-spec matching, SPC
 * limits and rules, OEE figures, V10 validation rules, F# list and option JSON converters and
 * concept ids. Most expected values are worked out by hand from the inputs, and the comments trace
 * that arithmetic. PrintTests walks the library assembly by reflection and calls every ToString
 * override declared there, so a print that recurses fails the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Core.Services;
using Xunit;

namespace Peltemex.Tests;

public class CoreTests
{
    // ---- ControlIoLegacyMigration ----

    [Fact]
    public void LegacyMigration_ParsesSystemBases()
    {
        // The first @IW_BASE comes before any @SYSTEM and is dropped, so only two systems result.
        // Mixed \n and \r\n endings, the lower-case @qw_base and the # line are all tolerated.
        var text = "@IW_BASE 9\n@SYSTEM Sys1\r\n@IW_BASE 3\n@qw_base 4\n@MW_BASE 100\n# comment\n@SYSTEM sys2\n@IW_BASE 7\n@QW_BASE 10a\n";
        var d = ControlIoLegacyMigration.parseSystemBase(text);

        Assert.Equal(2, d.Count);
        // SYS1, sys1 and Sys1 all reach the same entry, so system keys compare without case. Word
        // input and output bases get a .0.0 suffix, while the memory base does not.
        Assert.Equal("%IW3.0.0", d["SYS1"].InputBase);
        Assert.Equal("%QW4.0.0", d["sys1"].OutputBase);
        Assert.Equal("%MW100", d["Sys1"].MemoryBase);
        Assert.Equal("%IW7.0.0", d["SYS2"].InputBase);
        Assert.Equal("", d["SYS2"].OutputBase); // "10a" does not parse
    }

    [Fact]
    public void LegacyMigration_ParsesFlowBases()
    {
        var d = ControlIoLegacyMigration.parseFlowBase("@FLOW Line1\n@QW_BASE 2\n@SYSTEM S\n");
        // The @SYSTEM line does not start a flow section, so only Line1 appears. Whitespace-only
        // text yields no entries.
        Assert.Equal("%QW2.0.0", Assert.Single(d).Value.OutputBase);
        Assert.Empty(ControlIoLegacyMigration.parseFlowBase("   "));
    }

    // ---- CallConditionQueries ----

    [Fact]
    public void CallConditions_FindApiCallsInNestedTree()
    {
        var direct = new ApiCall();
        var inRoot = new ApiCall();
        var inChild = new ApiCall();
        var child = new CallCondition { Conditions = new List<ApiCall> { inChild } };
        var root = new CallCondition { Conditions = new List<ApiCall> { inRoot }, Children = new List<CallCondition> { child } };
        var call = new Call();
        call.ApiCalls.Add(direct);
        call.Conditions.Add(root);

        // The expected order is the call's own ApiCalls first, then the root condition's, then its
        // child's.
        Assert.Equal(new[] { direct.Id, inRoot.Id, inChild.Id }, CallConditionQueries.referencedApiCallIds(call).ToArray());
        Assert.True(CallConditionQueries.containsApiCallReference(inChild.Id, call));
        Assert.False(CallConditionQueries.containsApiCallReference(Guid.NewGuid(), call));
    }

    // ---- MonitoringHelpers ----

    [Theory]
    [InlineData(false, true, EdgeType.RisingEdge)]
    [InlineData(true, false, EdgeType.FallingEdge)]
    [InlineData(true, true, EdgeType.NoChange)]
    public void DetectEdge(bool prev, bool cur, EdgeType expected) =>
        Assert.Equal(expected, MonitoringHelpers.detectEdge(prev, cur));

    // ---- DefaultLatchPolicy ----

    private static AbnormalRecord Rec(AbnormalKind kind, DateTime t) =>
        new AbnormalRecord(kind, new AbnormalTarget(null, null, null), t, null, null);

    /// <summary>
    /// Each case has a previous record of the same kind at t0. A SensorOpen at the same instant is
    /// emitted, but one a millisecond earlier is not. A Timeout 3.5 s later is held back, while one
    /// 5 s later is emitted. With no previous record, the policy emits in every case here.
    /// </summary>
    [Theory]
    [InlineData(AbnormalKind.SensorOpen, 0, true)]
    [InlineData(AbnormalKind.SensorOpen, -1, false)]
    [InlineData(AbnormalKind.Timeout, 3500, false)]
    [InlineData(AbnormalKind.Timeout, 5000, true)]
    public void LatchPolicy_ShouldEmit(AbnormalKind kind, int gapMs, bool expected)
    {
        ILatchPolicy policy = new DefaultLatchPolicy();
        var t0 = new DateTime(2024, 1, 1, 0, 0, 10, DateTimeKind.Utc);
        var prev = FSharpOption<AbnormalRecord>.Some(Rec(kind, t0));
        Assert.Equal(expected, policy.ShouldEmit(prev, Rec(kind, t0.AddMilliseconds(gapMs))));
        Assert.True(policy.ShouldEmit(null, Rec(kind, t0)));
    }

    // ---- ValueSpecModule.evaluate ----

    [Fact]
    public void ValueSpec_Evaluate()
    {
        var single = ValueSpec.NewInt32Value(ValueSpec<int>.NewSingle(5));
        var multiple = ValueSpec.NewStringValue(ValueSpec<string>.NewMultiple(ListModule.OfSeq(new[] { "A", "B" })));
        // This builds two closed ranges, [1, 10] and [20, unbounded), where a None upper bound
        // leaves the top open.
        var range = ValueSpecModule.rangesInt32Closed(ListModule.OfSeq(new[]
        {
            Tuple.Create(FSharpOption<int>.Some(1), FSharpOption<int>.Some(10)),
            Tuple.Create(FSharpOption<int>.Some(20), (FSharpOption<int>)null)
        }));

        Assert.True(ValueSpecModule.evaluate(single, "5"));
        Assert.False(ValueSpecModule.evaluate(single, "6"));
        // Text that does not parse as Int32 fails the match rather than throwing.
        Assert.False(ValueSpecModule.evaluate(single, "five"));
        Assert.True(ValueSpecModule.evaluate(multiple, "B"));
        Assert.False(ValueSpecModule.evaluate(multiple, "C"));
        // 10 sits on the closed upper bound, 11 falls in the gap between the ranges, and 999 lies
        // inside the open-ended second range.
        Assert.True(ValueSpecModule.evaluate(range, "10"));
        Assert.False(ValueSpecModule.evaluate(range, "11"));
        Assert.True(ValueSpecModule.evaluate(range, "999"));
        // UndefinedValue accepts any text.
        Assert.True(ValueSpecModule.evaluate(ValueSpec.UndefinedValue, "anything"));
    }

    // ---- QualityHelpers (SPC) ----

    private static SubgroupData Sg(double mean, double range = 2.0, int n = 5, double defectRate = 0.0) =>
        new SubgroupData { SampleSize = n, Mean = mean, Range = range, DefectRate = defectRate };

    [Fact]
    public void Spc_XbarRLimits()
    {
        // Subgroups of five with means 9 and 11 and range 2 give a grand mean of 10 and an average
        // range of 2. The limits are 10 ± 0.577 × 2 = 11.154 and 8.846, where 0.577 is the
        // tabulated A2 factor for subgroups of five.
        var limits = QualityHelpers.calculateXbarRLimits(new[] { Sg(9), Sg(11) }, null, null);
        Assert.Equal(11.154, limits.UCL, 3);
        Assert.Equal(10.0, limits.CL, 3);
        Assert.Equal(8.846, limits.LCL, 3);
        // This is the sample standard deviation: the mean is 3, the squared deviations sum to 1 +
        // 1 = 2, dividing by n − 1 = 1 gives 2, and the square root is √2.
        Assert.Equal(Math.Sqrt(2), QualityHelpers.calculateStdDev(new[] { 2.0, 4.0 }), 9);
    }

    [Fact]
    public void Spc_Rules()
    {
        var limits = new ControlLimits(12, 10, 8, null, null);
        // Rule 1 fires on a point strictly beyond a limit: 12.1 exceeds UCL 12, while points
        // exactly at 12 and 8 do not count.
        Assert.True(QualityHelpers.checkRule1(new[] { Sg(10), Sg(12.1) }, limits));
        Assert.False(QualityHelpers.checkRule1(new[] { Sg(12), Sg(8) }, limits));

        // Nine means alternating between 10.5 and 10.6, all above CL 10.
        var nineAbove = Enumerable.Range(0, 9).Select(i => Sg(10.5 + (i % 2) * 0.1)).ToArray();
        Assert.True(QualityHelpers.checkRule2(nineAbove, limits));
        // Replacing the ninth point with one exactly on CL breaks the run, so a point on the
        // center line does not count as above it.
        Assert.False(QualityHelpers.checkRule2(nineAbove.Take(8).Append(Sg(10)).ToArray(), limits));

        // Means 9.0, 9.2, up to 10.0 form six strictly rising points. Reversed, they form six
        // falling points, and both directions trigger rule 3.
        var rising = Enumerable.Range(0, 6).Select(i => Sg(9 + i * 0.2)).ToArray();
        Assert.True(QualityHelpers.checkRule3(rising));
        Assert.True(QualityHelpers.checkRule3(rising.Reverse().ToArray()));
        // Making the fourth mean equal the third creates a tie, which breaks the strict trend.
        rising[3] = Sg(rising[2].Mean);
        Assert.False(QualityHelpers.checkRule3(rising));
    }

    [Fact]
    public void Spc_PLimits()
    {
        // The mean defect rate is (0.05 + 0.15) / 2 = 0.1 with n = 100, so 3 × √(0.1 × 0.9 / 100)
        // = 0.09 and the limits are 0.19, 0.1 and 0.01.
        var limits = QualityHelpers.calculatePLimits(new[] { Sg(0, n: 100, defectRate: 0.05), Sg(0, n: 100, defectRate: 0.15) });
        Assert.Equal(0.19, limits.UCL, 9);
        Assert.Equal(0.1, limits.CL, 9);
        Assert.Equal(0.01, limits.LCL, 9);
        // With n = 4, 3 × √(0.1 × 0.9 / 4) = 0.45, which exceeds 0.1, so the negative lower limit
        // is clamped to 0.
        Assert.Equal(0.0, QualityHelpers.calculatePLimits(new[] { Sg(0, n: 4, defectRate: 0.1) }).LCL);
        // An empty subgroup list is rejected with ArgumentException.
        Assert.Throws<ArgumentException>(() => QualityHelpers.calculatePLimits(new SubgroupData[0]));
    }

    // ---- SimulationHelpers (OEE) ----

    [Fact]
    public void Oee_Figures()
    {
        // Availability is 7 h / 8 h = 0.875. Performance is 90 × 40 s = 3600 s over 3600 s, giving
        // 1.0. Time loss is (8 − 9) / 8 × 100 = −12.5. A zero second argument to availability
        // yields 0.
        Assert.Equal(0.875, SimulationHelpers.calculateOeeAvailability(TimeSpan.FromHours(7), TimeSpan.FromHours(8)));
        Assert.Equal(1.0, SimulationHelpers.calculateOeePerformance(90, 40.0, TimeSpan.FromSeconds(3600)), 9);
        Assert.Equal(-12.5, SimulationHelpers.calculateTimeLoss(TimeSpan.FromHours(8), TimeSpan.FromHours(9)));
        Assert.Equal(0.0, SimulationHelpers.calculateOeeAvailability(TimeSpan.FromHours(1), TimeSpan.Zero));
    }

    // ---- V10Validation ----

    private static ApiDef Def(ActionType action, SensingType sensing, Guid device) =>
        new ApiDef { Name = "Adv", ActionType = action, SensingType = sensing, ParentId = device };

    [Fact]
    public void V10_ApiCallRules()
    {
        var dev = Guid.NewGuid();
        // A Normal action with Normal sensing. The bare call has no tags and no specs, so it
        // breaks both V1 and V2, and a default ApiDef still breaks V1.
        var def = Def(ActionType.NewNormal(null), SensingType.NewNormal(null), dev);
        var bare = new ApiCall { Name = "c1" };
        Assert.Equal("V1", V10Validation.validateApiCallV1(def, bare).Value.Rule);
        Assert.Equal("V2", V10Validation.validateApiCallV2(def, bare).Value.Rule);
        Assert.Equal("V1", V10Validation.validateApiCallV1(new ApiDef(), bare).Value.Rule);

        var tag = new IOTag("T", "%IX0.0", "") { DataType = IOTagDataType.BOOL };
        var wired = new ApiCall
        {
            Name = "c2",
            InTag = FSharpOption<IOTag>.Some(tag),
            OutTag = FSharpOption<IOTag>.Some(tag),
            InputSpec = ValueSpec.NewBoolValue(ValueSpec<bool>.NewSingle(true)),
            OutputSpec = ValueSpec.NewInt32Value(ValueSpec<int>.NewSingle(1))
        };
        // With both tags set, V1 and V2 report nothing.
        Assert.Null(V10Validation.validateApiCallV1(def, wired));
        Assert.Null(V10Validation.validateApiCallV2(def, wired));
        // A Virtual action passes V1 even for the bare call.
        Assert.Null(V10Validation.validateApiCallV1(Def(ActionType.Virtual, SensingType.NewNormal(null), dev), bare));
        // The BOOL input spec fits the BOOL tag, but the Int32 output spec does not, which gives
        // exactly one warning naming OutputSpec and the tag type.
        var v5 = Assert.Single(V10Validation.validateApiCallV5(wired));
        Assert.True(v5.Severity.IsWarning);
        Assert.Contains("OutputSpec", v5.Message);
        Assert.Contains("(BOOL)", v5.Message);
    }

    [Fact]
    public void V10_ApiDefAndDeviceRules()
    {
        var dev = Guid.NewGuid();
        // A pulse of 0 together with a latch of −5 yields two V3 issues, while a pulse of 100 with
        // Normal sensing yields none.
        var v3 = V10Validation.validateApiDefV3(Def(ActionType.NewPulse(FSharpOption<int>.Some(0)), SensingType.NewLatch(-5), dev));
        Assert.Equal(2, v3.Length);
        Assert.Empty(V10Validation.validateApiDefV3(Def(ActionType.NewPulse(FSharpOption<int>.Some(100)), SensingType.NewNormal(null), dev)));

        // There is one Latch on dev, one Latch on another device and one Normal on dev, and V6
        // stays silent for this set.
        var defs = ListModule.OfSeq(new[]
        {
            Def(ActionType.Latch, null, dev),
            Def(ActionType.Latch, null, Guid.NewGuid()),
            Def(ActionType.NewNormal(null), null, dev)
        });
        Assert.Empty(V10Validation.validateDeviceV6(dev, defs));
        // Adding a second Latch on dev makes V6 report exactly one issue.
        defs = FSharpList<ApiDef>.Cons(Def(ActionType.Latch, null, dev), defs);
        Assert.Equal("V6", Assert.Single(V10Validation.validateDeviceV6(dev, defs)).Rule);
    }

    [Fact]
    public void V10_WorkDurationRules()
    {
        static FSharpOption<TimeSpan> Ms(int ms) => FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(ms));
        // A negative minimum, with duration 200 above maximum 100, yields ABN-R1 and then ABN-R3.
        var w = new Work { Name = "W", MinDuration = Ms(-1), MaxDuration = Ms(100), Duration = Ms(200) };
        var rules = V10Validation.validateWorkAbnormalDurationRange(w).Select(i => i.Rule).ToArray();
        Assert.Equal(new[] { "ABN-R1", "ABN-R3" }, rules);

        // A minimum of 500 above the maximum of 100, with duration 50, yields ABN-R2 and then
        // ABN-R3.
        w = new Work { Name = "W", MinDuration = Ms(500), MaxDuration = Ms(100), Duration = Ms(50) };
        rules = V10Validation.validateWorkAbnormalDurationRange(w).Select(i => i.Rule).ToArray();
        Assert.Equal(new[] { "ABN-R2", "ABN-R3" }, rules);
        // A work with no durations set produces no issues.
        Assert.Empty(V10Validation.validateWorkAbnormalDurationRange(new Work { Name = "ok" }));
    }

    // ---- F# list/option JSON converters ----

    public sealed class JsonHolder
    {
        public FSharpList<int> Items { get; set; }
        public FSharpOption<string> Note { get; set; }
        /// <summary>
        /// Left as None, so the serializer has to write null for it.
        /// </summary>
        public FSharpOption<string> Missing { get; set; }
    }

    [Fact]
    public void Json_FSharpListAndOptionRoundTrip()
    {
        // With both factories registered, the list is written as a JSON array, Some as its bare
        // value and None as null, as the expected string shows.
        var options = new JsonSerializerOptions();
        options.Converters.Add(new FSharpListConverterFactory());
        options.Converters.Add(new FSharpOptionConverterFactory());
        var value = new JsonHolder { Items = ListModule.OfSeq(new[] { 3, 1, 2 }), Note = FSharpOption<string>.Some("hi"), Missing = null };

        var json = JsonSerializer.Serialize(value, options);
        Assert.Equal("{\"Items\":[3,1,2],\"Note\":\"hi\",\"Missing\":null}", json);
        var back = JsonSerializer.Deserialize<JsonHolder>(json, options);
        Assert.Equal(value.Items, back.Items);
        Assert.Equal("hi", back.Note.Value);
        Assert.Null(back.Missing);
        // GlobalAssetId round-trips with default options and keeps its Value.
        Assert.Equal("g1", JsonSerializer.Deserialize<GlobalAssetId>(JsonSerializer.Serialize(new GlobalAssetId("g1"))).Value);
    }

    // ---- ConceptDescription ----

    [Theory]
    [InlineData("Motor_1", true)]
    [InlineData("1Motor", false)]
    [InlineData("has space", false)]
    [InlineData("", false)]
    public void ConceptDescription_IsValidId(string id, bool expected) =>
        Assert.Equal(expected, ConceptDescription.isValidId(new SemanticId(id)));
}

/// <summary>
/// Passes as long as no ToString call throws or brings the process down.
/// </summary>
public class PrintTests
{
    // Every library type that overrides ToString prints an instance: union cases through their
    // makers, other types as a blank instance. A "%A" print without the F# marks recurses and kills
    // the process.
    [Fact]
    public void Every_ToString_override_prints()
    {
        // DeclaredOnly keeps statics inherited from a base type out, so each type is driven only
        // by its own makers.
        const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly;
        var asm = typeof(DsChild).Assembly;
        // These are placeholder arguments for maker parameters: an empty string for strings, the
        // default value for value types, and null for anything else.
        object Arg(Type p) => p == typeof(string) ? "" : p.IsValueType ? Activator.CreateInstance(p) : null;
        // Skips open generic types, interfaces, types nested inside their own base type, and types
        // whose parameterless ToString is declared in another assembly.
        foreach (var t in asm.GetTypes().Where(t => !t.ContainsGenericParameters && !t.IsInterface && t.DeclaringType != t.BaseType
                     && t.GetMethod("ToString", Type.EmptyTypes).DeclaringType.Assembly == asm))
        {
            // Instances come from static properties typed as the type itself and from static New
            // methods returning it, each called with placeholder arguments.
            var cases = t.GetProperties(flags).Where(p => p.PropertyType == t && p.GetIndexParameters().Length == 0).Select(p => p.GetValue(null))
                .Concat(t.GetMethods(flags).Where(m => m.ReturnType == t && m.Name.StartsWith("New"))
                    .Select(m => m.Invoke(null, m.GetParameters().Select(p => Arg(p.ParameterType)).ToArray()))).ToList();
            // A concrete type with no makers is created without running any constructor, so all
            // its fields hold default values.
            if (cases.Count == 0 && !t.IsAbstract) cases.Add(System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t));
            // The result is discarded, so only a throw or a crash fails the test.
            foreach (var o in cases) o.ToString();
        }
    }
}
