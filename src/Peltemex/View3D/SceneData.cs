/*
 * Defines immutable record types for a 3D view: rectangular flow zones on the X/Z plane, a scene
 * pairing a device list with a zone list, and named connections with a direction. Each type
 * provides structural equality, ordering and hashing over all its fields, as F# records do.
 * Ordering compares fields in declaration order and stops at the first difference. Hashing folds
 * the fields through RecordHash in reverse declaration order, starting from zero. ToString defers
 * to F#'s "%+A" structured printer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.View3D;

/// <summary>
/// Shared hashing helpers used by every record's GetHashCode in this file.
/// </summary>
internal static class RecordHash
{
    /// <summary>
    /// Mixes the next field hash into the running hash by adding a fixed constant, the value, and
    /// the running hash shifted left 6 and right 2. For example, Combine(0, 5) gives -1640531527 +
    /// 5 = -1640531522.
    /// </summary>
    public static int Combine(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

    /// <summary>
    /// Maps a null string to 0 so that records holding null text can still be hashed.
    /// </summary>
    public static int OfString(string value) => value == null ? 0 : value.GetHashCode();
}

/// <summary>
/// A named, coloured rectangle given by its centre and its extent along X and Z. Two zones are
/// equal only if all six fields match.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FlowZone : IEquatable<FlowZone>, IStructuralEquatable, IComparable<FlowZone>, IComparable, IStructuralComparable
{
    public FlowZone(string flowName, double centerX, double centerZ, double sizeX, double sizeZ, string color)
    {
        FlowName = flowName;
        CenterX = centerX;
        CenterZ = centerZ;
        SizeX = sizeX;
        SizeZ = sizeZ;
        Color = color;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string FlowName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public double CenterX { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public double CenterZ { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public double SizeX { get; }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public double SizeZ { get; }
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public string Color { get; }

    public override string ToString()
    {
        // The "%+A" format prints the record as F# would, with each field shown by name.
        var pf = new PrintfFormat<FSharpFunc<FlowZone, string>, Unit, string, string>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(pf).Invoke(this);
    }

    public int CompareTo(FlowZone obj)
    {
        // A null argument sorts before any instance, so this instance compares as greater.
        if (obj is null) return 1;
        return CompareTo(obj, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object that is not a FlowZone.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((FlowZone)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (FlowZone)obj;
        if (other is null) return 1;
        // Strings compare by ordinal character code, which makes the order independent of culture.
        // The doubles go through the supplied comparer.
        int result = string.CompareOrdinal(FlowName, other.FlowName);
        if (result != 0) return result;
        result = comp.Compare(CenterX, other.CenterX);
        if (result != 0) return result;
        result = comp.Compare(CenterZ, other.CenterZ);
        if (result != 0) return result;
        result = comp.Compare(SizeX, other.SizeX);
        if (result != 0) return result;
        result = comp.Compare(SizeZ, other.SizeZ);
        if (result != 0) return result;
        return string.CompareOrdinal(Color, other.Color);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The comp argument is not consulted here: each double uses its own GetHashCode and each
        // string uses RecordHash.OfString.
        int hash = 0;
        hash = RecordHash.Combine(hash, RecordHash.OfString(Color));
        hash = RecordHash.Combine(hash, SizeZ.GetHashCode());
        hash = RecordHash.Combine(hash, SizeX.GetHashCode());
        hash = RecordHash.Combine(hash, CenterZ.GetHashCode());
        hash = RecordHash.Combine(hash, CenterX.GetHashCode());
        hash = RecordHash.Combine(hash, RecordHash.OfString(FlowName));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(FlowZone obj, IEqualityComparer comp)
    {
        if (obj is null) return false;
        // The doubles are compared with ==, so a NaN coordinate makes two otherwise identical
        // zones unequal under this overload.
        return string.Equals(FlowName, obj.FlowName)
            && CenterX == obj.CenterX
            && CenterZ == obj.CenterZ
            && SizeX == obj.SizeX
            && SizeZ == obj.SizeZ
            && string.Equals(Color, obj.Color);
    }

    /// <summary>
    /// A null argument or one of another type yields false rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is FlowZone other && Equals(other, comp);

    public bool Equals(FlowZone obj)
    {
        if (obj is null) return false;
        // double.Equals treats NaN as equal to NaN, so this overload can return true where the
        // comparer-based overload returns false.
        return string.Equals(FlowName, obj.FlowName)
            && CenterX.Equals(obj.CenterX)
            && CenterZ.Equals(obj.CenterZ)
            && SizeX.Equals(obj.SizeX)
            && SizeZ.Equals(obj.SizeZ)
            && string.Equals(Color, obj.Color);
    }

    public override bool Equals(object obj) => obj is FlowZone other && Equals(other);
}

/// <summary>
/// Pairs the list of devices with the list of flow zones shown in the scene.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SceneData : IEquatable<SceneData>, IStructuralEquatable, IComparable<SceneData>, IComparable, IStructuralComparable
{
    public SceneData(FSharpList<DeviceInfo> devices, FSharpList<FlowZone> flowZones)
    {
        // Both lists are stored as given without null checks. A null list makes comparison,
        // hashing and equality throw NullReferenceException.
        Devices = devices;
        FlowZones = flowZones;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<DeviceInfo> Devices { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpList<FlowZone> FlowZones { get; }

    public override string ToString()
    {
        var pf = new PrintfFormat<FSharpFunc<SceneData, string>, Unit, string, string>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(pf).Invoke(this);
    }

    public int CompareTo(SceneData obj)
    {
        if (obj is null) return 1;
        return CompareTo(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj) => CompareTo((SceneData)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (SceneData)obj;
        if (other is null) return 1;
        // The device lists are compared first, element by element. The flow-zone lists decide the
        // order only when the device lists are equal.
        int result = Devices.CompareTo(other.Devices, comp);
        if (result != 0) return result;
        return FlowZones.CompareTo(other.FlowZones, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Unlike FlowZone, the comparer is passed on to the lists, so it reaches the hashing of
        // each element.
        hash = RecordHash.Combine(hash, FlowZones.GetHashCode(comp));
        hash = RecordHash.Combine(hash, Devices.GetHashCode(comp));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(SceneData obj, IEqualityComparer comp)
    {
        if (obj is null) return false;
        // The comparer is passed to both list comparisons. Devices is checked first, and a
        // mismatch there skips the zone comparison.
        return Devices.Equals(obj.Devices, comp) && FlowZones.Equals(obj.FlowZones, comp);
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is SceneData other && Equals(other, comp);

    public bool Equals(SceneData obj)
    {
        if (obj is null) return false;
        // This overload uses the lists' default equality, with no comparer supplied.
        return Devices.Equals(obj.Devices) && FlowZones.Equals(obj.FlowZones);
    }

    public override bool Equals(object obj) => obj is SceneData other && Equals(other);
}

/// <summary>
/// Names an API definition on a device together with a direction string. All three fields take part
/// in equality, ordering and hashing.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ConnectionItem : IEquatable<ConnectionItem>, IStructuralEquatable, IComparable<ConnectionItem>, IComparable, IStructuralComparable
{
    public ConnectionItem(string deviceName, string apiDefName, string direction)
    {
        DeviceName = deviceName;
        ApiDefName = apiDefName;
        Direction = direction;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string DeviceName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string ApiDefName { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Direction { get; }

    /// <summary>
    /// Joins the device and API names with a dot and leaves out Direction. For example, "Pump1" and
    /// "Start" give "Pump1.Start", so two items differing only in direction display alike.
    /// </summary>
    public string Display => $"{DeviceName}.{ApiDefName}";

    public override string ToString()
    {
        var pf = new PrintfFormat<FSharpFunc<ConnectionItem, string>, Unit, string, string>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(pf).Invoke(this);
    }

    public int CompareTo(ConnectionItem obj)
    {
        if (obj is null) return 1;
        return CompareTo(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj) => CompareTo((ConnectionItem)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ConnectionItem)obj;
        if (other is null) return 1;
        // Items sort by device name, then API name, then direction, all by ordinal comparison.
        int result = string.CompareOrdinal(DeviceName, other.DeviceName);
        if (result != 0) return result;
        result = string.CompareOrdinal(ApiDefName, other.ApiDefName);
        if (result != 0) return result;
        return string.CompareOrdinal(Direction, other.Direction);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Direction is hashed first and DeviceName last, the reverse of declaration order,
        // matching the other records.
        hash = RecordHash.Combine(hash, RecordHash.OfString(Direction));
        hash = RecordHash.Combine(hash, RecordHash.OfString(ApiDefName));
        hash = RecordHash.Combine(hash, RecordHash.OfString(DeviceName));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is ignored. Equality always reduces to ordinal string equality of the three
    /// fields.
    /// </summary>
    public bool Equals(ConnectionItem obj, IEqualityComparer comp) => Equals(obj);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ConnectionItem other && Equals(other, comp);

    public bool Equals(ConnectionItem obj)
    {
        if (obj is null) return false;
        return string.Equals(DeviceName, obj.DeviceName)
            && string.Equals(ApiDefName, obj.ApiDefName)
            && string.Equals(Direction, obj.Direction);
    }

    public override bool Equals(object obj) => obj is ConnectionItem other && Equals(other);
}
