/*
 * Holds one immutable set of settings for a PLC connection and gives it value semantics: fifteen
 * fields are set once by the constructor and exposed through read-only properties. Equality,
 * ordering and hashing all walk the same fields, so two instances with matching values compare
 * equal, sort together and hash alike, and can serve as dictionary keys or set members. Ordering
 * is lexicographic in field declaration order, with the first differing field deciding, while
 * hashing folds the fields in reverse order. Optional values use FSharpOption, where null stands
 * for none, and sequences use FSharpList.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;



namespace Peltemex.Backend.Plc
{
    /// <summary>
    /// The CompilationMapping attributes mark the class as a record and give each property a field
    /// index, so F# reflection and the %+A printer list the properties in that index order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PlcConnectionConfig : IEquatable<PlcConnectionConfig>, IStructuralEquatable, IComparable<PlcConnectionConfig>, IComparable, IStructuralComparable
    {

        /// <summary>
        /// Backing field for Name; it is the first key in ordering and the last value folded into
        /// the hash. Comparisons are ordinal, so "plc1" and "PLC1" differ.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _name;

        /// <summary>
        /// Null (None) when unset; in ordering, None sorts before any Some, and two Some values
        /// compare by their Guid.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<Guid> _systemId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PlcVendor _vendor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _ipAddress;

        /// <summary>
        /// Compared numerically with the sign trick in CompareTo and added to the hash as its raw
        /// value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _port;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool _localEthernet;

        /// <summary>
        /// A byte, so 0 to 255; in the hash it is widened to int and added as its value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal byte _networkNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal byte _stationNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PlcTransport _transport;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _usbDeviceSelector;

        /// <summary>
        /// The constructor does not check this value, so zero or negative timeouts are stored
        /// exactly as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _timeoutMs;

        /// <summary>
        /// Null (None) when unset; compared and hashed through the F# generic helpers rather than
        /// directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<TimeSpan> _scanInterval;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _sxIoMapPath;

        /// <summary>
        /// Compared element by element in ordinal string order; an empty list sorts before any
        /// non-empty one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> _sxWritableAreas;

        /// <summary>
        /// Last tiebreaker in ordering and the first value folded into the hash; each PlcTagDef is
        /// compared and hashed through its own structural members.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<PlcTagDef> _tags;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name
        {
            [DebuggerNonUserCode]
            get
            {
                return _name;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<Guid> SystemId
        {
            [DebuggerNonUserCode]
            get
            {
                return _systemId;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public PlcVendor Vendor
        {
            [DebuggerNonUserCode]
            get
            {
                return _vendor;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string IpAddress
        {
            [DebuggerNonUserCode]
            get
            {
                return _ipAddress;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int Port
        {
            [DebuggerNonUserCode]
            get
            {
                return _port;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public bool LocalEthernet
        {
            [DebuggerNonUserCode]
            get
            {
                return _localEthernet;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public byte NetworkNumber
        {
            [DebuggerNonUserCode]
            get
            {
                return _networkNumber;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public byte StationNumber
        {
            [DebuggerNonUserCode]
            get
            {
                return _stationNumber;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public PlcTransport Transport
        {
            [DebuggerNonUserCode]
            get
            {
                return _transport;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public string UsbDeviceSelector
        {
            [DebuggerNonUserCode]
            get
            {
                return _usbDeviceSelector;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public int TimeoutMs
        {
            [DebuggerNonUserCode]
            get
            {
                return _timeoutMs;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public FSharpOption<TimeSpan> ScanInterval
        {
            [DebuggerNonUserCode]
            get
            {
                return _scanInterval;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public string SxIoMapPath
        {
            [DebuggerNonUserCode]
            get
            {
                return _sxIoMapPath;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public FSharpList<string> SxWritableAreas
        {
            [DebuggerNonUserCode]
            get
            {
                return _sxWritableAreas;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public FSharpList<PlcTagDef> Tags
        {
            [DebuggerNonUserCode]
            get
            {
                return _tags;
            }
        }

        /// <summary>
        /// Stores each argument as given, with no validation or null checks. Strings may be null
        /// and are handled by every comparison, but the list arguments have methods called on them
        /// by CompareTo, GetHashCode and the comparer-taking Equals, so FSharpList.Empty is the
        /// value for no elements.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PlcConnectionConfig))]
        public PlcConnectionConfig(string name, FSharpOption<Guid> systemId, PlcVendor vendor, string ipAddress, int port, bool localEthernet, byte networkNumber, byte stationNumber, PlcTransport transport, string usbDeviceSelector, int timeoutMs, FSharpOption<TimeSpan> scanInterval, string sxIoMapPath, FSharpList<string> sxWritableAreas, FSharpList<PlcTagDef> tags)
        {
            _name = name;
            _systemId = systemId;
            _vendor = vendor;
            _ipAddress = ipAddress;
            _port = port;
            _localEthernet = localEthernet;
            _networkNumber = networkNumber;
            _stationNumber = stationNumber;
            _transport = transport;
            _usbDeviceSelector = usbDeviceSelector;
            _timeoutMs = timeoutMs;
            _scanInterval = scanInterval;
            _sxIoMapPath = sxIoMapPath;
            _sxWritableAreas = sxWritableAreas;
            _tags = tags;
        }

        public override string ToString()
        {
            // The %+A format prints the record with field names and values, recursing into options
            // and lists, which makes the output readable in logs and debuggers.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlcConnectionConfig, string>, Unit, string, string, PlcConnectionConfig>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Walks the fields in declaration order and returns the first non-zero result, so Name
        /// dominates: configs named "A" and "B" order by name alone whatever their ports are. A
        /// null argument sorts before this instance, so 1 is returned. Option, vendor, transport
        /// and list fields use F#'s generic comparer, and strings and numbers are compared
        /// directly.
        /// </summary>
        public int CompareTo(PlcConnectionConfig obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var comparer = LanguagePrimitives.GenericComparer;
                    // Ordinal comparison by UTF-16 code units; a null string sorts before any
                    // non-null one.
                    int result = string.CompareOrdinal(_name, obj._name);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Guid>>(comparer, _systemId, obj._systemId);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Vendor and transport compare through their own structural CompareTo with the
                    // same comparer, so their order comes from that type.
                    result = _vendor.CompareTo(obj._vendor, comparer);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(_ipAddress, obj._ipAddress);
                    if (result != 0)
                    {
                        return result;
                    }
                    // (a > b) - (a < b) yields exactly -1, 0 or 1 and cannot overflow the way a -
                    // b could near int limits. For ports 502 and 5000 it gives 0 - 1 = -1.
                    result = (_port > obj._port ? 1 : 0) - (_port < obj._port ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    // false sorts before true: true against false gives 1 - 0 = 1.
                    result = (_localEthernet ? 1 : 0) - (obj._localEthernet ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (_networkNumber > obj._networkNumber ? 1 : 0) - (_networkNumber < obj._networkNumber ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (_stationNumber > obj._stationNumber ? 1 : 0) - (_stationNumber < obj._stationNumber ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = _transport.CompareTo(obj._transport, comparer);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(_usbDeviceSelector, obj._usbDeviceSelector);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (_timeoutMs > obj._timeoutMs ? 1 : 0) - (_timeoutMs < obj._timeoutMs ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TimeSpan>>(comparer, _scanInterval, obj._scanInterval);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(_sxIoMapPath, obj._sxIoMapPath);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Lists compare element by element, and a list that is a prefix of the other
                    // sorts first, so ["A"] comes before ["A", "B"].
                    result = _sxWritableAreas.CompareTo(obj._sxWritableAreas, comparer);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Reaching this line means every earlier field matched, so the result rests on
                    // Tags alone.
                    return _tags.CompareTo(obj._tags, comparer);
                }
                else
                {
                    return 1;
                }
            }
            else if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type, while null passes
        /// through and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((PlcConnectionConfig)obj);
        }

        /// <summary>
        /// Same field order and rules as CompareTo(PlcConnectionConfig), except that the supplied
        /// comp, rather than the generic comparer, is handed to the option, vendor, transport and
        /// list fields. Strings stay ordinal and numbers stay numeric whatever comp does.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (PlcConnectionConfig)obj;
            if (this != null)
            {
                if (other != null)
                {
                    int result = string.CompareOrdinal(_name, other._name);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Guid>>(comp, _systemId, other._systemId);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = _vendor.CompareTo(other._vendor, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(_ipAddress, other._ipAddress);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (_port > other._port ? 1 : 0) - (_port < other._port ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (_localEthernet ? 1 : 0) - (other._localEthernet ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (_networkNumber > other._networkNumber ? 1 : 0) - (_networkNumber < other._networkNumber ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (_stationNumber > other._stationNumber ? 1 : 0) - (_stationNumber < other._stationNumber ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = _transport.CompareTo(other._transport, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(_usbDeviceSelector, other._usbDeviceSelector);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (_timeoutMs > other._timeoutMs ? 1 : 0) - (_timeoutMs < other._timeoutMs ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TimeSpan>>(comp, _scanInterval, other._scanInterval);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(_sxIoMapPath, other._sxIoMapPath);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = _sxWritableAreas.CompareTo(other._sxWritableAreas, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    return _tags.CompareTo(other._tags, comp);
                }
                else
                {
                    return 1;
                }
            }
            else if (other != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds each field into an accumulator that starts at 0, from Tags back to Name, as hash =
        /// -1640531527 + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). The shifts carry
        /// earlier fields into later steps, so swapping two field values usually changes the
        /// result. First step: if Tags hashes to 5, hash = -1640531527 + 5 = -1640531522.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                hash = -1640531527 + (_tags.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (_sxWritableAreas.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                // String fields use string.GetHashCode and ignore comp; a null string contributes
                // 0.
                hash = -1640531527 + ((_sxIoMapPath == null ? 0 : _sxIoMapPath.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<TimeSpan>>(comp, _scanInterval) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (_timeoutMs + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + ((_usbDeviceSelector == null ? 0 : _usbDeviceSelector.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (_transport.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (_stationNumber + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (_networkNumber + ((hash << 6) + (hash >> 2)));
                // A bool contributes 1 for true and 0 for false.
                hash = -1640531527 + ((_localEthernet ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (_port + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + ((_ipAddress == null ? 0 : _ipAddress.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (_vendor.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Guid>>(comp, _systemId) + ((hash << 6) + (hash >> 2)));
                // Name is folded last, so its hash passes through the fewest shift steps.
                hash = -1640531527 + ((_name == null ? 0 : _name.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            return 0;
        }

        /// <summary>
        /// Hands off to the comparer-taking overload with F#'s generic equality comparer, so
        /// options and lists are hashed structurally.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first mismatch. Strings use ordinal string.Equals,
        /// value fields use ==, and option, vendor, transport and list fields defer to comp. A null
        /// argument gives false.
        /// </summary>
        public bool Equals(PlcConnectionConfig obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return string.Equals(_name, obj._name)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Guid>>(comp, _systemId, obj._systemId)
                        && _vendor.Equals(obj._vendor, comp)
                        && string.Equals(_ipAddress, obj._ipAddress)
                        && _port == obj._port
                        && _localEthernet == obj._localEthernet
                        && _networkNumber == obj._networkNumber
                        && _stationNumber == obj._stationNumber
                        && _transport.Equals(obj._transport, comp)
                        && string.Equals(_usbDeviceSelector, obj._usbDeviceSelector)
                        && _timeoutMs == obj._timeoutMs
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<TimeSpan>>(comp, _scanInterval, obj._scanInterval)
                        && string.Equals(_sxIoMapPath, obj._sxIoMapPath)
                        && _sxWritableAreas.Equals(obj._sxWritableAreas, comp)
                        && _tags.Equals(obj._tags, comp);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return !(obj != null);
            }
        }

        /// <summary>
        /// Unlike CompareTo(object), an argument of another type or null gives false instead of
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as PlcConnectionConfig;
            if (other != null)
            {
                return Equals(other, comp);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the same fields in the same order as the comparer-taking overload. Options and
        /// lists go through GenericEqualityERIntrinsic, which uses F#'s equivalence-relation
        /// semantics, under which NaN equals NaN in nested values.
        /// </summary>
        public bool Equals(PlcConnectionConfig obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return string.Equals(_name, obj._name)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Guid>>(_systemId, obj._systemId)
                        && _vendor.Equals(obj._vendor)
                        && string.Equals(_ipAddress, obj._ipAddress)
                        && _port == obj._port
                        && _localEthernet == obj._localEthernet
                        && _networkNumber == obj._networkNumber
                        && _stationNumber == obj._stationNumber
                        && _transport.Equals(obj._transport)
                        && string.Equals(_usbDeviceSelector, obj._usbDeviceSelector)
                        && _timeoutMs == obj._timeoutMs
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<TimeSpan>>(_scanInterval, obj._scanInterval)
                        && string.Equals(_sxIoMapPath, obj._sxIoMapPath)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(_sxWritableAreas, obj._sxWritableAreas)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<PlcTagDef>>(_tags, obj._tags);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return !(obj != null);
            }
        }

        /// <summary>
        /// Any non-matching type or null gives false; otherwise the typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var other = obj as PlcConnectionConfig;
            if (other != null)
            {
                return Equals(other);
            }
            else
            {
                return false;
            }
        }
    }
}
