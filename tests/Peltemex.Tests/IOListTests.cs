/*
 * Tests for the I/O list pieces: base-address lookup in an AddressConfig, merging of generation
 * results, mapping of value specs to IEC type names, building a generation context from an
 * ApiCall, and converting signal rows into C# rows. The Store helper builds a minimal system,
 * flow, work, call and ApiCall chain. Each BuildContext test takes a fresh chain and changes only
 * what its case needs.
 */
using System;
using Comparers;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.IOList;
using Peltemex.Store;
using Xunit;

namespace Peltemex.Tests;

public class IOListTests
{
    static FSharpOption<int> Some(int v) => FSharpOption<int>.Some(v);

    /// <summary>
    /// One system type, PLC, with input, output and memory word bases 100, 200 and 300, and one
    /// flow, Line1, with bases 10 and 20 and no memory base.
    /// </summary>
    static AddressConfig Config() => new AddressConfig(
        MapModule.OfSeq(new[] { Tuple.Create("PLC", new SystemAddressConfig("PLC", Some(100), Some(200), Some(300))) }),
        MapModule.OfSeq(new[] { Tuple.Create("Line1", new FlowAddressConfig("Line1", Some(10), Some(20), null)) }));

    [Fact]
    public void GetSystemBase_UpperCasesTheTypeAndPicksTheArea()
    {
        var config = Config();
        // The system type is upper-cased before lookup, so "plc" and "Plc" both find PLC; an
        // unknown type gives null.
        Assert.Equal(100, AddressConfigModule.getSystemBase(config, "plc", MemoryArea.InputWord).Value);
        Assert.Equal(200, AddressConfigModule.getSystemBase(config, "Plc", MemoryArea.OutputWord).Value);
        Assert.Equal(300, AddressConfigModule.getSystemBase(config, "PLC", MemoryArea.MemoryWord).Value);
        Assert.Null(AddressConfigModule.getSystemBase(config, "robot", MemoryArea.InputWord));
    }

    [Fact]
    public void GetFlowBase_MatchesTheNameExactly()
    {
        var config = Config();
        Assert.Equal(10, AddressConfigModule.getFlowBase(config, "Line1", MemoryArea.InputWord).Value);
        Assert.Equal(20, AddressConfigModule.getFlowBase(config, "Line1", MemoryArea.OutputWord).Value);
        // A flow area without a base gives null, and flow names match case-sensitively, so "line1"
        // is not found.
        Assert.Null(AddressConfigModule.getFlowBase(config, "Line1", MemoryArea.MemoryWord));
        Assert.Null(AddressConfigModule.getFlowBase(config, "line1", MemoryArea.InputWord));
    }

    [Fact]
    public void Combine_JoinsEveryListInInputOrder()
    {
        var a = new SignalRecord(Guid.NewGuid(), "F", "Dev", "ADV", "%IW100.0", "Dev_ADV_I", "BOOL");
        var b = new SignalRecord(Guid.NewGuid(), "F", "Dev", "RET", "%QW200.0", "Dev_RET_Q", "BOOL");
        var r1 = new GenerationResult(ListModule.OfArray(new[] { a }), FSharpList<SignalRecord>.Empty, FSharpList<GenerationError>.Empty, ListModule.OfArray(new[] { "w1" }));
        var r2 = new GenerationResult(ListModule.OfArray(new[] { b }), ListModule.OfArray(new[] { a }), FSharpList<GenerationError>.Empty, ListModule.OfArray(new[] { "w2" }));

        // combine concatenates each list in input order: signals a then b, dummies a, warnings w1
        // then w2. An empty input list yields the module's empty result.
        var combined = GenerationResultModule.combine(ListModule.OfArray(new[] { r1, r2 }));

        Assert.Equal(new[] { a, b }, combined.IoSignals);
        Assert.Equal(new[] { a }, combined.DummySignals);
        Assert.Equal(new[] { "w1", "w2" }, combined.Warnings);
        Assert.Equal(GenerationResultModule.empty, GenerationResultModule.combine(FSharpList<GenerationResult>.Empty));
    }

    [Fact]
    public void IecDataType_FromValueSpecThenToString_ForEachType()
    {
        // Each ValueSpec case is paired with its expected IEC name; the untyped UndefinedValue
        // maps to BOOL.
        var cases = new (ValueSpec spec, string name)[]
        {
            (ValueSpec.NewBoolValue(ValueSpec<bool>.Undefined), "BOOL"),
            (ValueSpec.NewInt8Value(ValueSpec<sbyte>.Undefined), "SINT"),
            (ValueSpec.NewInt16Value(ValueSpec<short>.Undefined), "INT"),
            (ValueSpec.NewInt32Value(ValueSpec<int>.Undefined), "DINT"),
            (ValueSpec.NewInt64Value(ValueSpec<long>.Undefined), "LINT"),
            (ValueSpec.NewUInt8Value(ValueSpec<byte>.Undefined), "USINT"),
            (ValueSpec.NewUInt16Value(ValueSpec<ushort>.Undefined), "UINT"),
            (ValueSpec.NewUInt32Value(ValueSpec<uint>.Undefined), "UDINT"),
            (ValueSpec.NewUInt64Value(ValueSpec<ulong>.Undefined), "ULINT"),
            (ValueSpec.NewFloat32Value(ValueSpec<float>.Undefined), "REAL"),
            (ValueSpec.NewFloat64Value(ValueSpec<double>.Undefined), "LREAL"),
            (ValueSpec.NewStringValue(ValueSpec<string>.Undefined), "STRING"),
            (ValueSpec.UndefinedValue, "BOOL"),
        };
        foreach (var (spec, name) in cases)
            Assert.Equal(name, IecDataTypeModule.toString(IecDataTypeModule.fromValueSpec(spec)));
    }

    static (DsStore store, Flow flow, Call call, ApiCall apiCall, ApiDef apiDef) Store()
    {
        var store = new DsStore();
        var system = new DsSystem { Name = "Sys" };
        var flow = new Flow { Name = "Line1", ParentId = system.Id };
        var work = new Work { Name = "Load", ParentId = flow.Id };
        // DevicesAlias on the call becomes the context's DeviceAlias.
        var call = new Call { Name = "Cyl.ADV", ParentId = work.Id, DevicesAlias = "Cyl" };
        var apiDef = new ApiDef { Name = "ADV" };
        var apiCall = new ApiCall
        {
            Name = "Cyl.ADV",
            ApiDefId = FSharpOption<Guid>.Some(apiDef.Id),
            InTag = FSharpOption<IOTag>.Some(new IOTag("Cyl_ADV_I", "%IX0.0", "")),
            InputSpec = ValueSpec.NewInt16Value(ValueSpec<short>.Undefined),
            OutputSpec = ValueSpec.NewBoolValue(ValueSpec<bool>.Undefined),
        };
        call.ApiCalls.Add(apiCall);
        store.Systems[system.Id] = system;
        store.Flows[flow.Id] = flow;
        store.Works[work.Id] = work;
        store.Calls[call.Id] = call;
        store.ApiDefs[apiDef.Id] = apiDef;
        store.ApiCalls[apiCall.Id] = apiCall;
        return (store, flow, call, apiCall, apiDef);
    }

    [Fact]
    public void BuildContext_GathersNamesAndDataTypesOfTheApiCall()
    {
        var (store, flow, call, apiCall, apiDef) = Store();

        // The flow is passed as Some and the last argument as None.
        var result = ContextBuilder.BuildContext(store, apiCall, apiDef, "PLC", FSharpOption<Flow>.Some(flow), null);

        Assert.True(result.IsOk);
        var ctx = result.ResultValue;
        Assert.Equal(apiCall.Id, ctx.ApiCallId);
        Assert.Equal(("ADV", "PLC", "Line1", "Load", "Cyl.ADV", "Cyl"), (ctx.ApiDefName, ctx.SystemType, ctx.FlowName, ctx.WorkName, ctx.CallName, ctx.DeviceAlias));
        Assert.True(ctx.HasInputTag);
        Assert.False(ctx.HasOutputTag);
        Assert.Equal(IOTagDataType.INT, ctx.InputDataType);
        Assert.Equal(IOTagDataType.BOOL, ctx.OutputDataType);
    }

    [Fact]
    public void BuildContext_WithoutFlowOrWork_GivesEmptyNames()
    {
        var (store, _, call, apiCall, apiDef) = Store();
        // Clearing Works removes the call's parent work. With no flow passed either, the flow and
        // work names come out empty, while the call name still comes from the call.
        store.Works.Clear();

        var ctx = ContextBuilder.BuildContext(store, apiCall, apiDef, "PLC", null, null).ResultValue;

        Assert.Equal("", ctx.FlowName);
        Assert.Equal("", ctx.WorkName);
        Assert.Equal("Cyl.ADV", ctx.CallName);
    }

    [Fact]
    public void BuildContext_OnOrphanApiCall_ReportsParentCallNotFound()
    {
        var (store, flow, _, _, apiDef) = Store();
        // The orphan belongs to no call and has no parent, so BuildContext returns an error
        // instead of a context.
        var orphan = new ApiCall { Name = "Lost" };

        var result = ContextBuilder.BuildContext(store, orphan, apiDef, "PLC", FSharpOption<Flow>.Some(flow), null);

        Assert.True(result.IsError);
        var error = result.ErrorValue;
        Assert.Equal(ErrorType.NewParentCallNotFound(orphan.Id), error.ErrorType);
        // The error compares by value, including the id, so the same case with another Guid is not
        // equal.
        Assert.NotEqual(ErrorType.NewParentCallNotFound(Guid.NewGuid()), error.ErrorType);
        Assert.Equal(orphan.Id, error.ApiCallId.Value);
        Assert.Equal($"Parent Call not found for ApiCall {orphan.Id}",
            Errors.ErrorMessageMapping.GenerationErrorMessage.Instance.Invoke(error));
    }

    [Fact]
    public void SignalRowConverters_KeepEachFieldInItsPlace()
    {
        Guid callId = Guid.NewGuid(), apiCallId = Guid.NewGuid();
        // The row holds its data types as in "INT" then out "BOOL".
        var row = new SignalMatching.IoBatchRow(callId, apiCallId, "F", "Dev", "ADV", "%IX0.0", "Dev_I", "%QX0.0", "Dev_Q", "INT", "BOOL");

        var cs = SignalRowHelpers.IoBatchRowConverter.Instance.Invoke(row);

        // The CsIoBatchRow constructor takes the data types out first, so the expected row lists
        // BOOL before INT, while InDataType still reads INT.
        Assert.Equal(new CsIoBatchRow(callId, apiCallId, "F", "Dev", "ADV", "%IX0.0", "Dev_I", "%QX0.0", "Dev_Q", "BOOL", "INT"), cs);
        Assert.Equal(("INT", "BOOL"), (cs.InDataType, cs.OutDataType));

        // The constructor takes each symbol before its address; the converter must keep each value
        // in the matching field.
        var unmatched = new SignalMatching.UnmatchedSignal("F", "Dev", "ADV", "Dev_I", "%IX0.0", "Dev_Q", "%QX0.0", "no address");
        var cu = SignalRowHelpers.UnmatchedSignalConverter.Instance.Invoke(unmatched);

        Assert.Equal(("Dev_I", "%IX0.0", "Dev_Q", "%QX0.0", "no address"), (cu.InSymbol, cu.InAddress, cu.OutSymbol, cu.OutAddress, cu.FailureReason));
    }
}
