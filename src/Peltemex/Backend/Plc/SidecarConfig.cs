/*
 * Defines the data shapes that PLC configuration results take. AidSouthboundProtocol is a closed
 * choice of four protocol cases, identified only by an integer tag. The three result classes carry
 * a gateway config, signal or endpoint descriptors, a binding flag and diagnostic message arrays.
 * Each result class adds derived read-only values: a success check, a system id as a nullable
 * Guid, or signal and event totals.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Plc
{
    [Serializable]
    public sealed class AidSouthboundProtocol : IEquatable<AidSouthboundProtocol>, IStructuralEquatable, IComparable<AidSouthboundProtocol>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Equality, hashing and ordering all read only this tag and never compare references.
        /// </summary>
        private readonly int _tag;

        public static AidSouthboundProtocol OpcUa { get; } = new AidSouthboundProtocol(0);
        public static AidSouthboundProtocol Modbus { get; } = new AidSouthboundProtocol(1);
        public static AidSouthboundProtocol Mqtt { get; } = new AidSouthboundProtocol(2);
        public static AidSouthboundProtocol Http { get; } = new AidSouthboundProtocol(3);

        /// <summary>
        /// Because the constructor is internal, code in the same assembly can create new instances.
        /// An instance built with tag 1 equals Modbus, and one with a tag outside 0 to 3 still
        /// reports false from all four Is checks.
        /// </summary>
        internal AidSouthboundProtocol(int tag)
        {
            _tag = tag;
        }

        public int Tag => _tag;

        public bool IsOpcUa => Tag == 0;

        public bool IsModbus => Tag == 1;

        public bool IsMqtt => Tag == 2;

        public bool IsHttp => Tag == 3;

        public override string ToString()
        {
            switch (Tag)
            {
                case 0: return "OpcUa";
                case 1: return "Modbus";
                case 2: return "Mqtt";
                // Any tag that is not 0, 1 or 2 prints as "Http".
                default: return "Http";
            }
        }

        public int CompareTo(AidSouthboundProtocol obj)
        {
            if (obj is null)
            {
                return 1;
            }

            // Returns the difference between the tags. For example, Modbus (1) compared with Http
            // (3) gives -2, and a null argument gives 1.
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // A null argument reaches the typed overload and yields 1, while any other type throws
            // InvalidCastException.
            return CompareTo((AidSouthboundProtocol)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((AidSouthboundProtocol)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the tag itself, so OpcUa hashes to 0 and Http to 3.
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(AidSouthboundProtocol obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is AidSouthboundProtocol other && Equals(other, comp);
        }

        public bool Equals(AidSouthboundProtocol obj)
        {
            return obj is not null && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return obj is AidSouthboundProtocol other && Equals(other);
        }
    }

    [Serializable]
    public sealed class AidXgtSignalDescriptor
    {
        public string connectionName { get; set; }
        public string address { get; set; }
        public string valueType { get; set; }
        public FSharpOption<Guid> systemId { get; set; }
        public string signalId { get; set; }

        /// <summary>
        /// Turns the F# option into a nullable Guid: None (a null option) becomes null, and Some g
        /// becomes g.
        /// </summary>
        public Guid? SystemId
        {
            get
            {
                var value = systemId;
                if (value is null)
                {
                    return null;
                }

                return value.Value;
            }
        }
    }

    [Serializable]
    public sealed class AidXgtConfigResult
    {
        public PlcGatewayConfig config { get; set; }
        public AidXgtSignalDescriptor[] signals { get; set; }
        public bool hasBinding { get; set; }
        public string[] notices { get; set; }
        public string[] warnings { get; set; }
        public string[] errors { get; set; }

        /// <summary>
        /// Only config and errors decide success. Notices and warnings may be present and still
        /// succeed, but any single error fails the result.
        /// </summary>
        public bool Success => config is not null && errors.Length == 0;
    }

    [Serializable]
    public sealed class AidSouthboundConfigResult
    {
        public AidSouthboundEndpointDescriptor[] endpoints { get; set; }
        public bool hasBinding { get; set; }
        public string[] errors { get; set; }

        /// <summary>
        /// Adds up the signal array lengths across all endpoints. For example, endpoints holding 3
        /// and 2 signals give 5, and an empty endpoint array gives 0.
        /// </summary>
        public int SignalCount =>
            endpoints.Sum(endpoint => endpoint.signals.Length);

        public int EventCount =>
            endpoints.Sum(endpoint => endpoint.events.Length);
    }
}
