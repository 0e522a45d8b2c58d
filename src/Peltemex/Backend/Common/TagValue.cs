/*
 * Defines two mutable data records: a tag write (address, value, source, two millisecond
 * timestamps and a system id) and a snapshot of one PLC connection's state. Each record can be
 * built with a full-argument constructor or with an empty constructor followed by property
 * setters. Each record gives ordering, hashing, equality and F# "%+A" text formatting. TagWrite
 * compares Address and Value itself and checks all six fields for equality directly.
 * PlcConnectionStatus passes nearly all of that work to RecordComparison helpers. A null operand
 * always sorts before a non-null one.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

/// <summary>
/// CLIMutable and the public setters let a serializer create an empty instance and then fill each
/// property.
/// </summary>
[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TagWrite : IEquatable<TagWrite>, IStructuralEquatable, IComparable<TagWrite>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The backing fields are internal, so code in the same assembly can read or change them
    /// without going through the properties.
    /// </summary>
    internal string _address;
    internal string _value;
    internal string _source;
    /// <summary>
    /// The two millisecond timestamps are stored exactly as given. Nothing here checks their range
    /// or how they relate to each other.
    /// </summary>
    internal long _originTsMs;
    internal long _wallClockMs;
    internal string _systemId;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Address { get => _address; set => _address = value; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Value { get => _value; set => _value = value; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Source { get => _source; set => _source = value; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public long OriginTsMs { get => _originTsMs; set => _originTsMs = value; }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public long WallClockMs { get => _wallClockMs; set => _wallClockMs = value; }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public string SystemId { get => _systemId; set => _systemId = value; }

    /// <summary>
    /// Every argument is stored as passed, with no null or range checks, so null strings are
    /// accepted.
    /// </summary>
    public TagWrite(string address, string value, string source, long originTsMs, long wallClockMs, string systemId)
    {
        _address = address;
        _value = value;
        _source = source;
        _originTsMs = originTsMs;
        _wallClockMs = wallClockMs;
        _systemId = systemId;
    }

    /// <summary>
    /// After this constructor the strings are null and both timestamps are 0 until the setters run.
    /// </summary>
    public TagWrite()
    {
    }

    /// <summary>
    /// "%+A" prints the record in F# structured form, including its field names.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TagWrite, string>, Unit, string, string, TagWrite>("%+A")).Invoke(this);

    /// <summary>
    /// Ordering is ordinal, not numeric. Addresses "A1" and "B1" return a negative result at once.
    /// With equal addresses, Values "10" and "9" compare '1' (49) against '9' (57), so "10" sorts
    /// first.
    /// </summary>
    public int CompareTo(TagWrite obj)
    {
        if(this is not null)
        {
            if(obj is not null)
            {
                int num;
                var genericComparer = LanguagePrimitives.GenericComparer;
                num = string.CompareOrdinal(Address, obj.Address);
                if(num < 0) return num;
                if(num > 0) return num;
                var genericComparer2 = LanguagePrimitives.GenericComparer;
                // Value is compared only when addresses are equal. A negative result returns here,
                // while zero or positive is passed on to CompareTagWriteRest as num2.
                int num2 = string.CompareOrdinal(Value, obj.Value);
                if(num2 < 0) return num2;
                return RecordComparison.CompareTagWriteRest(this, obj, num2, null);
            }
            // A non-null record sorts after a null one.
            return 1;
        }
        if(obj is not null) return -1;
        return 0;
    }

    /// <summary>
    /// A non-TagWrite argument throws InvalidCastException at the cast. A null argument casts to
    /// null, and the call then returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TagWrite)obj);

    /// <summary>
    /// The comp argument is not used. A non-zero Address result is returned as is; otherwise
    /// CompareTagWrite decides the order.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var tagWrite = (TagWrite)obj;
        if(this is not null)
        {
            if(obj is not null)
            {
                int num;
                return (num = string.CompareOrdinal(Address, tagWrite.Address)) != 0
                    ? num
                    : RecordComparison.CompareTagWrite(this, tagWrite, null);
            }
            return 1;
        }
        if(obj is not null) return -1;
        return 0;
    }

    /// <summary>
    /// The IEqualityComparer argument is not passed on; hashing always goes through HashTagWrite.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this is null ? 0 : RecordComparison.HashTagWrite(this, null);

    /// <summary>
    /// The parameterless hash goes through the comparer overload, so both produce the same value.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// string.Equals is ordinal and case-sensitive, so "abc" and "ABC" differ. Two null strings
    /// count as equal. Both timestamps must match exactly, and comp is not consulted.
    /// </summary>
    public bool Equals(TagWrite obj, IEqualityComparer comp)
    {
        if(this is not null)
        if(obj is not null)
        return string.Equals(Address, obj.Address) && (string.Equals(Value, obj.Value) && (string.Equals(Source, obj.Source) && OriginTsMs == obj.OriginTsMs && WallClockMs == obj.WallClockMs && string.Equals(SystemId, obj.SystemId)));
        else return false;
        else return obj is null;
    }

    /// <summary>
    /// A null argument or one of another type gives false without reaching the field checks.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => 
        obj is TagWrite tagWrite && this.Equals(tagWrite, comp);

    public bool Equals(TagWrite obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// This does the same field-by-field check as the typed Equals, after a type test that turns
    /// null or a foreign type into false.
    /// </summary>
    public override bool Equals(object obj) => obj is TagWrite tagWrite && Equals(tagWrite);
}

/// <summary>
/// PlcConnectionStatus holds one connection's name, vendor, address, port and endpoint, together
/// with its connected flag, last error, failure count and timestamp.
/// </summary>
[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class PlcConnectionStatus : IEquatable<PlcConnectionStatus>, IStructuralEquatable, IComparable<PlcConnectionStatus>, IComparable, IStructuralComparable
{
    internal string _name;
    internal string _vendor;
    internal string _ipAddress;
    /// <summary>
    /// Port is a plain int and is not range-checked here.
    /// </summary>
    internal int _port;
    internal string _endpoint;
    internal bool _isConnected;
    internal string _lastError;
    /// <summary>
    /// FailedAttempts is stored as given and never incremented by this type.
    /// </summary>
    internal int _failedAttempts;
    /// <summary>
    /// AtUtc is stored as passed, and its DateTimeKind is not checked here.
    /// </summary>
    internal DateTime _atUtc;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name { get => _name; set => _name = value; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Vendor { get => _vendor; set => _vendor = value; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string IpAddress { get => _ipAddress; set => _ipAddress = value; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int Port { get => _port; set => _port = value; }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string Endpoint { get => _endpoint; set => _endpoint = value; }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public bool IsConnected { get => _isConnected; set => _isConnected = value; }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public string LastError { get => _lastError; set => _lastError = value; }

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public int FailedAttempts { get => _failedAttempts; set => _failedAttempts = value; }

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public DateTime AtUtc { get => _atUtc; set => _atUtc = value; }

    /// <summary>
    /// The constructor assigns each argument directly, with no validation or normalisation.
    /// </summary>
    public PlcConnectionStatus(
        string name,
        string vendor,
        string ipAddress,
        int port,
        string endpoint,
        bool isConnected,
        string lastError,
        int failedAttempts,
        DateTime atUtc)
    {
        _name = name;
        _vendor = vendor;
        _ipAddress = ipAddress;
        _port = port;
        _endpoint = endpoint;
        _isConnected = isConnected;
        _lastError = lastError;
        _failedAttempts = failedAttempts;
        _atUtc = atUtc;
    }

    /// <summary>
    /// With this constructor IsConnected is false, Port and FailedAttempts are 0, AtUtc is
    /// DateTime.MinValue, and the strings are null.
    /// </summary>
    public PlcConnectionStatus()
    {
    }

    /// <summary>
    /// This uses the same "%+A" formatting as TagWrite.ToString.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlcConnectionStatus, string>, Unit, string, string, PlcConnectionStatus>("%+A")).Invoke(this);

    public int CompareTo(PlcConnectionStatus obj)
    {
        // Comparison for connection status is left entirely to ComparePlcConnectionStatus once both sides
        // are non-null.
        if(this is not null) return obj is not null ? RecordComparison.ComparePlcConnectionStatus(this, obj, null) : 1;
        if(obj is not null) return -1;
        return 0;
    }

    /// <summary>
    /// A wrong type throws at the cast, and null ends up returning 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PlcConnectionStatus)obj);

    /// <summary>
    /// comp is ignored here as well.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var conn = (PlcConnectionStatus)obj;
        // obj goes to ComparePlcConnectionStatusObject both raw and cast, so a wrong type fails at the cast
        // before the call.
        if(this is not null) return RecordComparison.ComparePlcConnectionStatusObject(this, obj, conn, null);
        if(obj is not null) return -1;
        return 0;
    }

    /// <summary>
    /// Unlike TagWrite, this passes the caller's comparer through to HashPlcConnectionStatus.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this is null ? 0 : RecordComparison.HashPlcConnectionStatus(comp, this, null);

    /// <summary>
    /// The default hash passes the generic equality comparer, which then reaches
    /// HashPlcConnectionStatus.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer-taking Equals and the plain Equals call different helpers, EqualsPlcConnectionStatusFields and
    /// EqualsPlcConnectionStatus. Callers should not assume the two agree.
    /// </summary>
    public bool Equals(PlcConnectionStatus obj, IEqualityComparer comp) => 
        this is not null ? obj is not null && RecordComparison.EqualsPlcConnectionStatusFields(this, obj, null) : obj is null;

    public bool Equals(PlcConnectionStatus obj) =>
        this is not null ? RecordComparison.EqualsPlcConnectionStatus(this, obj, null) : obj is null;

    /// <summary>
    /// Null or another type yields false before any field helper runs.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is PlcConnectionStatus conn && this.Equals(conn, comp);

    /// <summary>
    /// Only the plain Equals path, through EqualsPlcConnectionStatus, is used here.
    /// </summary>
    public override bool Equals(object obj) => obj is PlcConnectionStatus conn && Equals(conn);
}
