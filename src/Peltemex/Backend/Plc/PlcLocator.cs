/*
 * Defines two closed sets of cases, PLC vendor and transport, and a tag definition that pairs a
 * hub address with a vendor-side PLC address and data type. Each vendor or transport is one of a
 * fixed set of shared instances told apart by an integer tag, which drives naming, ordering,
 * hashing and equality. PlcTagDef compares and hashes on all three of its fields, so equal
 * definitions hash alike and sort by hub address first. All three types implement the F#
 * structural equality and comparison interfaces, so they can be used where F# code compares values
 * structurally.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

using static Ev2.PLC.Common.CoreDataTypesModule;   // PlcDataType

namespace Peltemex.Backend.Plc;

/// <summary>PLC 벤더 (FSharp DU 대체).</summary>
[Serializable]
public sealed class PlcVendor : IEquatable<PlcVendor>, IStructuralEquatable, IComparable<PlcVendor>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Indexed by tag in ToString, so the order here must match the tag numbers given to the static
    /// instances and the Tags constants.
    /// </summary>
    private static readonly string[] Names = { "LsXgi", "LsXgk", "LsXgb", "Mitsubishi", "MicrexSx" };

    private readonly int _tag;

    /// <summary>
    /// Internal, so outside the assembly the only instances are the five static properties below,
    /// with tags 0 through 4.
    /// </summary>
    internal PlcVendor(int tag)
    {
        _tag = tag;
    }

    public static PlcVendor LsXgi { get; } = new PlcVendor(0);
    public static PlcVendor LsXgk { get; } = new PlcVendor(1);
    public static PlcVendor LsXgb { get; } = new PlcVendor(2);
    public static PlcVendor Mitsubishi { get; } = new PlcVendor(3);
    public static PlcVendor MicrexSx { get; } = new PlcVendor(4);

    public int Tag => _tag;

    public bool IsLsXgi => Tag == 0;
    public bool IsLsXgk => Tag == 1;
    public bool IsLsXgb => Tag == 2;
    public bool IsMitsubishi => Tag == 3;
    public bool IsMicrexSx => Tag == 4;

    /// <summary>The case tags, as F# gives a union.</summary>
    public static class Tags
    {
        public const int LsXgi = 0;
        public const int LsXgk = 1;
        public const int LsXgb = 2;
        public const int Mitsubishi = 3;
        public const int MicrexSx = 4;
    }

    /// <summary>
    /// Looks up the name by tag, for example Mitsubishi, with tag 3, prints "Mitsubishi".
    /// </summary>
    public override string ToString() => Names[_tag];

    /// <summary>
    /// Orders by tag difference, so LsXgi against Mitsubishi gives 0 - 3 = -3; with tags limited to
    /// 0..4 the subtraction cannot overflow. A null argument sorts before this instance.
    /// </summary>
    public int CompareTo(PlcVendor obj) => obj is null ? 1 : _tag - obj._tag;

    public int CompareTo(object obj) => CompareTo((PlcVendor)obj);

    /// <summary>
    /// The comparer is ignored because a tag is a plain integer; a non-PlcVendor argument fails the
    /// cast with InvalidCastException.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((PlcVendor)obj);

    /// <summary>
    /// The tag is its own hash, consistent with equality comparing only tags.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PlcVendor obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is PlcVendor other && Equals(other, comp);

    public bool Equals(PlcVendor obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is PlcVendor other && Equals(other);
}

/// <summary>허브 주소 ↔ 벤더별 PLC 주소 매핑.</summary>
[Serializable]
public sealed class PlcTagDef : IEquatable<PlcTagDef>, IStructuralEquatable, IComparable<PlcTagDef>, IComparable, IStructuralComparable
{
    /// <summary>
    /// No argument is checked, so either address may be null; comparison, hashing and ToString all
    /// handle null addresses.
    /// </summary>
    public PlcTagDef(string hubAddress, string plcAddress, PlcDataType dataType)
    {
        HubAddress = hubAddress;
        PlcAddress = plcAddress;
        DataType = dataType;
    }

    public string HubAddress { get; }
    public string PlcAddress { get; }
    public PlcDataType DataType { get; }

    /// <summary>
    /// Prints an F# record style layout, one field per line.
    /// </summary>
    public override string ToString() =>
        $"{{ HubAddress = {Quote(HubAddress)}\n  PlcAddress = {Quote(PlcAddress)}\n  DataType = {DataType} }}";

    /// <summary>
    /// Keeps a null address distinguishable from the text "null" by leaving it unquoted.
    /// </summary>
    private static string Quote(string value) => value is null ? "null" : $"\"{value}\"";

    public int CompareTo(PlcTagDef obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((PlcTagDef)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((PlcTagDef)obj, comp);

    /// <summary>
    /// Orders by HubAddress, then PlcAddress, then DataType, stopping at the first field that
    /// differs; a null other sorts first.
    /// </summary>
    private int CompareTo(PlcTagDef other, IComparer comp)
    {
        if (other is null)
            return 1;

        // Ordinal comparison sorts by character code, not culture, and places a null address
        // before any non-null one.
        int result = string.CompareOrdinal(HubAddress, other.HubAddress);
        if (result != 0)
            return result;

        result = string.CompareOrdinal(PlcAddress, other.PlcAddress);
        if (result != 0)
            return result;

        // Only the data type comparison uses the supplied comparer.
        return ((IStructuralComparable)DataType).CompareTo(other.DataType, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Folds the fields in the order DataType, PlcAddress, HubAddress, adding each field's hash
        // to shifted copies of the running value, so the same values in different fields usually
        // hash differently.
        hash = -1640531527 + (((IStructuralEquatable)DataType).GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((PlcAddress?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((HubAddress?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Only the DataType check uses the comparer; addresses are compared with ordinal string
    /// equality.
    /// </summary>
    public bool Equals(PlcTagDef obj, IEqualityComparer comp) =>
        obj is not null
        && string.Equals(HubAddress, obj.HubAddress)
        && string.Equals(PlcAddress, obj.PlcAddress)
        && ((IStructuralEquatable)DataType).Equals(obj.DataType, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is PlcTagDef other && Equals(other, comp);

    /// <summary>
    /// Compares the same three fields that GetHashCode mixes, so equal definitions always get equal
    /// hashes.
    /// </summary>
    public bool Equals(PlcTagDef obj) =>
        obj is not null
        && string.Equals(HubAddress, obj.HubAddress)
        && string.Equals(PlcAddress, obj.PlcAddress)
        && DataType.Equals(obj.DataType);

    public override bool Equals(object obj) => obj is PlcTagDef other && Equals(other);
}

/// <summary>PLC 통신 경로 (Tcp/Udp/Usb).</summary>
[Serializable]
public sealed class PlcTransport : IEquatable<PlcTransport>, IStructuralEquatable, IComparable<PlcTransport>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Must stay aligned with the tags 0 to 2 of Tcp, Udp and Usb, since ToString indexes it by
    /// tag.
    /// </summary>
    private static readonly string[] Names = { "Tcp", "Udp", "Usb" };

    private readonly int _tag;

    internal PlcTransport(int tag)
    {
        _tag = tag;
    }

    public static PlcTransport Tcp { get; } = new PlcTransport(0);
    public static PlcTransport Udp { get; } = new PlcTransport(1);
    public static PlcTransport Usb { get; } = new PlcTransport(2);

    public int Tag => _tag;

    public bool IsTcp => Tag == 0;
    public bool IsUdp => Tag == 1;
    public bool IsUsb => Tag == 2;

    public static class Tags
    {
        public const int Tcp = 0;
        public const int Udp = 1;
        public const int Usb = 2;
    }

    public override string ToString() => Names[_tag];

    /// <summary>
    /// Same tag-difference ordering as PlcVendor, for example Tcp against Usb gives 0 - 2 = -2.
    /// </summary>
    public int CompareTo(PlcTransport obj) => obj is null ? 1 : _tag - obj._tag;

    public int CompareTo(object obj) => CompareTo((PlcTransport)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((PlcTransport)obj);

    /// <summary>
    /// Hashes by tag alone, so the comparer does not affect the result.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PlcTransport obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is PlcTransport other && Equals(other, comp);

    public bool Equals(PlcTransport obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is PlcTransport other && Equals(other);
}
