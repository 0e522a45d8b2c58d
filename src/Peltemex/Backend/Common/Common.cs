/*
 * Defines three mutable records: settings for one collector connection, a payload that wraps an
 * array of those connections, and a runtime session identity. Each record has value semantics, so
 * two instances with the same field values are equal, hash alike and sort together. The two
 * collector types carry camelCase JSON names for System.Text.Json. Equality, hashing and ordering
 * of a payload reach into each connection and from there into its tags array. Every type offers a
 * parameterless constructor for deserializers and a full constructor that sets each property. All
 * properties have public setters, so mutating an instance changes its hash, and an instance should
 * not be changed while it sits in a hash-based collection.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

/// <summary>
/// Holds the settings for one collector connection. The numbered CompilationMapping indices follow
/// the declaration order, which is also the order in which CompareFields and the Equals overloads
/// check the fields.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CollectorConnectionConfig : IEquatable<CollectorConnectionConfig>, IStructuralEquatable,
    IComparable<CollectorConnectionConfig>, IComparable, IStructuralComparable
{
    [JsonPropertyName("name")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name { get; set; }

    [JsonPropertyName("vendor")]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Vendor { get; set; }

    [JsonPropertyName("transport")]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Transport { get; set; }

    [JsonPropertyName("ip")]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Ip { get; set; }

    [JsonPropertyName("port")]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public int Port { get; set; }

    [JsonPropertyName("usbDeviceSelector")]
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public string UsbDeviceSelector { get; set; }

    [JsonPropertyName("localEthernet")]
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public bool LocalEthernet { get; set; }

    [JsonPropertyName("timeoutMs")]
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public int TimeoutMs { get; set; }

    [JsonPropertyName("scanMs")]
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public int ScanMs { get; set; }

    [JsonPropertyName("systemId")]
    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public string SystemId { get; set; }

    /// <summary>
    /// Compared, hashed and tested for equality element by element through the F# structural
    /// helpers, not by array reference.
    /// </summary>
    [JsonPropertyName("tags")]
    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public CollectorTagConfig[] Tags { get; set; }

    /// <summary>
    /// DynamicDependency keeps every field and property of this type from being trimmed whenever
    /// this constructor is kept, so reflection-based serialization still finds them in a trimmed
    /// build.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(CollectorConnectionConfig))]
    public CollectorConnectionConfig(
        string name,
        string vendor,
        string transport,
        string ip,
        int port,
        string usbDeviceSelector,
        bool localEthernet,
        int timeoutMs,
        int scanMs,
        string systemId,
        CollectorTagConfig[] tags)
    {
        Name = name;
        Vendor = vendor;
        Transport = transport;
        Ip = ip;
        Port = port;
        UsbDeviceSelector = usbDeviceSelector;
        LocalEthernet = localEthernet;
        TimeoutMs = timeoutMs;
        ScanMs = scanMs;
        SystemId = systemId;
        Tags = tags;
    }

    /// <summary>
    /// Leaves every property at its default: null strings, zero numbers, false and null Tags.
    /// System.Text.Json can build the object with this constructor and then set the properties
    /// named in the JSON, so any key missing from the JSON keeps its default.
    /// </summary>
    public CollectorConnectionConfig()
    {
    }

    /// <summary>
    /// Renders the record with the F# %+A structured format, which prints each field by name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectorConnectionConfig, string>>(
            new PrintfFormat<FSharpFunc<CollectorConnectionConfig, string>, Unit, string, string, CollectorConnectionConfig>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Null sorts before any instance, so comparing against null returns 1. Otherwise the default
    /// generic comparer is passed to CompareFields.
    /// </summary>
    public int CompareTo(CollectorConnectionConfig? obj)
    {
        if (obj is null)
        {
            return 1;
        }
        return CompareFields(obj, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// A non-null argument of another type fails the cast with InvalidCastException instead of
    /// returning an ordering.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((CollectorConnectionConfig?)obj);

    public int CompareTo(object? obj, IComparer comp)
    {
        var other = (CollectorConnectionConfig?)obj;
        if (other is null)
        {
            return 1;
        }
        return CompareFields(other, comp);
    }

    /// <summary>
    /// Orders lexicographically in declaration order, and the first field that differs decides. For
    /// example, configs named "a" and "b" sort by name whatever their ports are. Strings use
    /// ordinal comparison, where null sorts before any string, and the supplied comparer is applied
    /// only to Tags.
    /// </summary>
    private int CompareFields(CollectorConnectionConfig other, IComparer comp)
    {
        var result = string.CompareOrdinal(Name, other.Name);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(Vendor, other.Vendor);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(Transport, other.Transport);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(Ip, other.Ip);
        if (result != 0)
        {
            return result;
        }
        result = Port.CompareTo(other.Port);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(UsbDeviceSelector, other.UsbDeviceSelector);
        if (result != 0)
        {
            return result;
        }
        result = LocalEthernet.CompareTo(other.LocalEthernet);
        if (result != 0)
        {
            return result;
        }
        result = TimeoutMs.CompareTo(other.TimeoutMs);
        if (result != 0)
        {
            return result;
        }
        result = ScanMs.CompareTo(other.ScanMs);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(SystemId, other.SystemId);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Tags, other.Tags);
    }

    /// <summary>
    /// Mixes one field hash into the running hash: a constant, plus fieldHash, plus hash shifted
    /// left 6, plus hash shifted right 2, with overflow wrapping. Example: starting from hash 0
    /// with a field hash of 5, the result is -1640531527 + 5 = -1640531522.
    /// </summary>
    private static int CombineHash(int hash, int fieldHash) =>
        unchecked(-1640531527 + (fieldHash + ((hash << 6) + (hash >> 2))));

    /// <summary>
    /// Folds the fields in reverse declaration order, Tags first and Name last. Strings use their
    /// own GetHashCode with null as 0, the bool maps to 1 or 0, and only Tags goes through comp.
    /// String hashes are randomized per process on modern .NET, so these values must not be stored
    /// or compared across runs.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Tags));
        hash = CombineHash(hash, SystemId?.GetHashCode() ?? 0);
        hash = CombineHash(hash, ScanMs);
        hash = CombineHash(hash, TimeoutMs);
        hash = CombineHash(hash, LocalEthernet ? 1 : 0);
        hash = CombineHash(hash, UsbDeviceSelector?.GetHashCode() ?? 0);
        hash = CombineHash(hash, Port);
        hash = CombineHash(hash, Ip?.GetHashCode() ?? 0);
        hash = CombineHash(hash, Transport?.GetHashCode() ?? 0);
        hash = CombineHash(hash, Vendor?.GetHashCode() ?? 0);
        hash = CombineHash(hash, Name?.GetHashCode() ?? 0);
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks Name first as an early exit, then the remaining fields in declaration order with
    /// short-circuiting. Strings compare ordinally, and Tags is compared element by element using
    /// comp.
    /// </summary>
    public bool Equals(CollectorConnectionConfig? obj, IEqualityComparer comp)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        if (obj is null || !string.Equals(Name, obj.Name))
        {
            return false;
        }

        return string.Equals(Vendor, obj.Vendor)
            && string.Equals(Transport, obj.Transport)
            && string.Equals(Ip, obj.Ip)
            && Port == obj.Port
            && string.Equals(UsbDeviceSelector, obj.UsbDeviceSelector)
            && LocalEthernet == obj.LocalEthernet
            && TimeoutMs == obj.TimeoutMs
            && ScanMs == obj.ScanMs
            && string.Equals(SystemId, obj.SystemId)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Tags, obj.Tags);
    }

    /// <summary>
    /// Any argument that is not a CollectorConnectionConfig yields false rather than throwing.
    /// </summary>
    public bool Equals(object? obj, IEqualityComparer comp)
    {
        return ReferenceEquals(this, obj)
            || (obj is CollectorConnectionConfig other && Equals(other, comp));
    }

    /// <summary>
    /// Checks the same fields as the comparer overload, but Tags uses F# equivalence-relation
    /// equality, under which any NaN values inside Tags count as equal to themselves. It uses the
    /// same fields as GetHashCode, so equal configs hash alike.
    /// </summary>
    public bool Equals(CollectorConnectionConfig? obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        if (obj is null || !string.Equals(Name, obj.Name))
        {
            return false;
        }

        return string.Equals(Vendor, obj.Vendor)
            && string.Equals(Transport, obj.Transport)
            && string.Equals(Ip, obj.Ip)
            && Port == obj.Port
            && string.Equals(UsbDeviceSelector, obj.UsbDeviceSelector)
            && LocalEthernet == obj.LocalEthernet
            && TimeoutMs == obj.TimeoutMs
            && ScanMs == obj.ScanMs
            && string.Equals(SystemId, obj.SystemId)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Tags, obj.Tags);
    }

    public override bool Equals(object? obj) =>
        ReferenceEquals(this, obj) || (obj is CollectorConnectionConfig other && Equals(other));
}

/// <summary>
/// Top-level JSON object whose "connections" key holds the collector connections. Its equality,
/// hashing and ordering all delegate to structural handling of that one array.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CollectorConfigPayload : IEquatable<CollectorConfigPayload>, IStructuralEquatable,
    IComparable<CollectorConfigPayload>, IComparable, IStructuralComparable
{
    [JsonPropertyName("connections")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public CollectorConnectionConfig[] Connections { get; set; }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(CollectorConfigPayload))]
    public CollectorConfigPayload(CollectorConnectionConfig[] connections)
    {
        Connections = connections;
    }

    /// <summary>
    /// Connections stays null until a deserializer or caller sets it.
    /// </summary>
    public CollectorConfigPayload()
    {
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectorConfigPayload, string>>(
            new PrintfFormat<FSharpFunc<CollectorConfigPayload, string>, Unit, string, string, CollectorConfigPayload>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Null sorts first. Otherwise the arrays are compared structurally with the default generic
    /// comparer, which in turn reaches each connection's own comparison.
    /// </summary>
    public int CompareTo(CollectorConfigPayload? obj)
    {
        if (obj is null)
        {
            return 1;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer,
            Connections, obj.Connections);
    }

    public int CompareTo(object? obj) => CompareTo((CollectorConfigPayload?)obj);

    public int CompareTo(object? obj, IComparer comp)
    {
        var other = (CollectorConfigPayload?)obj;
        if (other is null)
        {
            return 1;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp,
            Connections, other.Connections);
    }

    /// <summary>
    /// With one field, the hash is the constant added to the array's structural hash, wrapping on
    /// overflow. Two distinct arrays holding equal connections therefore give equal hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = unchecked(-1640531527 +
            LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Connections));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null obj gives false. Otherwise the two arrays count as equal when their elements are
    /// pairwise equal under comp, even if they are different array objects.
    /// </summary>
    public bool Equals(CollectorConfigPayload? obj, IEqualityComparer comp)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        return obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Connections,
                obj.Connections);
    }

    public bool Equals(object? obj, IEqualityComparer comp)
    {
        return ReferenceEquals(this, obj)
            || (obj is CollectorConfigPayload other && Equals(other, comp));
    }

    public bool Equals(CollectorConfigPayload? obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        return obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Connections, obj.Connections);
    }

    public override bool Equals(object? obj) =>
        ReferenceEquals(this, obj) || (obj is CollectorConfigPayload other && Equals(other));
}

/// <summary>
/// Groups a session id, a model hash, a generation number and a mode into one comparable value. It
/// has no JSON names, so a serializer would use the property names as written.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeSessionIdentity : IEquatable<RuntimeSessionIdentity>, IStructuralEquatable,
    IComparable<RuntimeSessionIdentity>, IComparable, IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string SessionId { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string ModelHash { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int Generation { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Mode { get; set; }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RuntimeSessionIdentity))]
    public RuntimeSessionIdentity(string sessionId, string modelHash, int generation, string mode)
    {
        SessionId = sessionId;
        ModelHash = modelHash;
        Generation = generation;
        Mode = mode;
    }

    public RuntimeSessionIdentity()
    {
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RuntimeSessionIdentity, string>>(
            new PrintfFormat<FSharpFunc<RuntimeSessionIdentity, string>, Unit, string, string, RuntimeSessionIdentity>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Orders by SessionId, then ModelHash, then Generation as a number, then Mode, comparing
    /// strings ordinally. For equal ids and hashes, generation 2 therefore sorts before generation
    /// 10.
    /// </summary>
    public int CompareTo(RuntimeSessionIdentity? obj)
    {
        if (obj is null)
        {
            return 1;
        }
        var sessionComparison = string.CompareOrdinal(SessionId, obj.SessionId);
        if (sessionComparison != 0)
        {
            return sessionComparison;
        }
        var modelComparison = string.CompareOrdinal(ModelHash, obj.ModelHash);
        if (modelComparison != 0)
        {
            return modelComparison;
        }
        var generationComparison = Generation.CompareTo(obj.Generation);
        return generationComparison != 0
            ? generationComparison
            : string.CompareOrdinal(Mode, obj.Mode);
    }

    public int CompareTo(object? obj) => CompareTo((RuntimeSessionIdentity?)obj);

    /// <summary>
    /// Gives the same order as the typed overload. comp is not consulted because every field is a
    /// string or an int.
    /// </summary>
    public int CompareTo(object? obj, IComparer comp)
    {
        var other = (RuntimeSessionIdentity?)obj;
        if (other is null)
        {
            return 1;
        }
        var sessionComparison = string.CompareOrdinal(SessionId, other.SessionId);
        if (sessionComparison != 0)
        {
            return sessionComparison;
        }
        var modelComparison = string.CompareOrdinal(ModelHash, other.ModelHash);
        if (modelComparison != 0)
        {
            return modelComparison;
        }
        var generationComparison = Generation.CompareTo(other.Generation);
        return generationComparison != 0
            ? generationComparison
            : string.CompareOrdinal(Mode, other.Mode);
    }

    private static int CombineHash(int hash, int fieldHash) =>
        unchecked(-1640531527 + (fieldHash + ((hash << 6) + (hash >> 2))));

    /// <summary>
    /// Combines the fields in reverse order, Mode first and SessionId last, with the same mixing as
    /// CombineHash. Generation enters as its own int value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        hash = CombineHash(hash, Mode?.GetHashCode() ?? 0);
        hash = CombineHash(hash, Generation);
        hash = CombineHash(hash, ModelHash?.GetHashCode() ?? 0);
        hash = CombineHash(hash, SessionId?.GetHashCode() ?? 0);
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null obj gives false. Otherwise all four fields must match, strings ordinally, and comp
    /// takes no part.
    /// </summary>
    public bool Equals(RuntimeSessionIdentity? obj, IEqualityComparer comp)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        return obj is not null
            && string.Equals(SessionId, obj.SessionId)
            && string.Equals(ModelHash, obj.ModelHash)
            && Generation == obj.Generation
            && string.Equals(Mode, obj.Mode);
    }

    public bool Equals(object? obj, IEqualityComparer comp) =>
        ReferenceEquals(this, obj) || (obj is RuntimeSessionIdentity other && Equals(other, comp));

    /// <summary>
    /// Tests the same four fields that GetHashCode folds in, so equal identities always hash alike.
    /// Two identities that differ only in Generation are unequal.
    /// </summary>
    public bool Equals(RuntimeSessionIdentity? obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        return obj is not null && string.Equals(SessionId, obj.SessionId)
            && string.Equals(ModelHash, obj.ModelHash)
            && Generation == obj.Generation
            && string.Equals(Mode, obj.Mode);
    }

    public override bool Equals(object? obj) =>
        ReferenceEquals(this, obj) || (obj is RuntimeSessionIdentity other && Equals(other));
}
