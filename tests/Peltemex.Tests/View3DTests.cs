/*
 * xUnit tests that call an F# library from C# through the F# core types FSharpFunc, FSharpResult,
 * FSharpList and FSharpOption. They check that custom preset names are registered, and that the
 * Result helpers touch only one case. They also cover sequencing, empty default values, and the
 * structural equality of the scene error and device types.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.View3D;
using Xunit;

namespace Peltemex.Tests;

public class View3DTests
{
    [Fact]
    public void RegisterCustomNames_AddsToCustomNamesAndKeepsKnownNames()
    {
        // "test-lifter" is passed twice, but the asserts only check membership, so how duplicates
        // are stored is left open.
        DevicePresets.registerCustomNames(new[] { "test-lifter", "test-gantry", "test-lifter" });
        Assert.Contains("test-lifter", DevicePresets.CustomNames);
        Assert.Contains("test-gantry", DevicePresets.CustomNames);
        Assert.Contains("ROBOT", DevicePresets.KnownNames);
        // Custom names must stay apart from the built-in known names.
        Assert.DoesNotContain("test-lifter", DevicePresets.KnownNames);
    }

    [Fact]
    public void ResultMapAndMapError_TouchOnlyTheirSide()
    {
        // map and mapError take an F# function value, so the C# lambda is wrapped with
        // FromConverter.
        var len = FSharpFunc<string, int>.FromConverter(s => s.Length);
        Assert.Equal(3, ResultExtensions.map(len, FSharpResult<string, string>.NewOk("abc")).ResultValue);
        // An Error passes through map unchanged: "bad" stays "bad" rather than becoming 3.
        Assert.Equal("bad", ResultExtensions.map(len, FSharpResult<string, string>.NewError("bad")).ErrorValue);
        // mapError applies len to the error "bad" and gives 3, while an Ok of 7 is left alone.
        Assert.Equal(3, ResultExtensions.mapError(len, FSharpResult<int, string>.NewError("bad")).ErrorValue);
        Assert.Equal(7, ResultExtensions.mapError(len, FSharpResult<int, string>.NewOk(7)).ResultValue);
    }

    [Fact]
    public void SequenceList_KeepsOrderAndStopsAtFirstError()
    {
        var ok = ListModule.OfArray(new[] { FSharpResult<int, string>.NewOk(1), FSharpResult<int, string>.NewOk(2) });
        // With an empty starting list, Ok 1 and Ok 2 come back as [1; 2] in input order.
        var r = ResultExtensions.sequenceList(FSharpList<int>.Empty, ok);
        Assert.Equal(new[] { 1, 2 }, r.ResultValue);

        var bad = ListModule.OfArray(new[] {
            FSharpResult<int, string>.NewOk(1), FSharpResult<int, string>.NewError("e1"), FSharpResult<int, string>.NewError("e2") });
        // Both "e1" and "e2" are present, but only the first error is returned.
        Assert.Equal("e1", ResultExtensions.sequenceList(FSharpList<int>.Empty, bad).ErrorValue);
    }

    [Fact]
    public void EmptySceneAndZeroPosition()
    {
        Assert.True(SceneDataModule.empty.Devices.IsEmpty);
        Assert.True(SceneDataModule.empty.FlowZones.IsEmpty);
        Assert.Equal(new Position(0.0, 0.0), PositionModule.zero);
    }

    [Fact]
    public void SceneError_ValueEquality()
    {
        var id = Guid.NewGuid();
        var a = SceneError.NewInvalidSystemType(id, "ROBOT");
        var b = SceneError.NewInvalidSystemType(id, "ROBOT");
        Assert.Equal(a, b);
        Assert.Equal(a.GetHashCode(), b.GetHashCode());
        // This tests the IStructuralEquatable path with F#'s generic comparer, which is separate
        // from Equals(object).
        Assert.True(((System.Collections.IStructuralEquatable)a).Equals(b, LanguagePrimitives.GenericEqualityComparer));
        Assert.NotEqual(a, SceneError.NewInvalidSystemType(id, "PRESS"));
        // Two different union cases carrying the same Guid still compare unequal.
        Assert.NotEqual(SceneError.NewProjectNotFound(id), SceneError.NewSystemNotFound(id));
        Assert.False(((System.Collections.IStructuralEquatable)SceneError.NewApiDefNotFound(id))
            .Equals(SceneError.NewApiDefNotFound(Guid.NewGuid()), LanguagePrimitives.GenericEqualityComparer));
        Assert.Contains("ROBOT", a.ToString());
    }

    [Fact]
    public void DeviceInfo_ValueEqualityIncludesOptionFields()
    {
        var id = Guid.NewGuid();
        // Every field except the two options is fixed, so any difference in equality comes only
        // from sysType or pos.
        DeviceInfo Make(FSharpOption<string> sysType, FSharpOption<Position> pos) => new DeviceInfo(
            id, "arm", sysType, "model", "F1", ListModule.OfArray(new[] { "F1" }), true,
            ListModule.OfArray(new[] { new ApiDefInfo(id, "ADV", 2) }), pos);

        var a = Make(FSharpOption<string>.Some("ROBOT"), FSharpOption<Position>.Some(new Position(1, 2)));
        var b = Make(FSharpOption<string>.Some("ROBOT"), FSharpOption<Position>.Some(new Position(1, 2)));
        Assert.Equal(a, b);
        Assert.Equal(a.GetHashCode(), b.GetHashCode());
        // The comparison also treats equal field values as equal and returns 0.
        Assert.Equal(0, a.CompareTo(b));
        Assert.NotEqual(a, Make(FSharpOption<string>.None, FSharpOption<Position>.Some(new Position(1, 2))));
        Assert.NotEqual(a, Make(FSharpOption<string>.Some("ROBOT"), FSharpOption<Position>.Some(new Position(1, 3))));
        // None compared with None in both option fields counts as equal.
        Assert.Equal(Make(FSharpOption<string>.None, FSharpOption<Position>.None), Make(FSharpOption<string>.None, FSharpOption<Position>.None));
    }
}
