using System;
using System.Collections;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Backend.Common;
using Peltemex.Backend.Plc;
using PlcValue = Ev2.PLC.Common.CoreDataTypesModule.PlcValue;

namespace Peltemex.Backend.Plc
{
    /// <summary>Southbound signal descriptor with its sampling and deadband settings.</summary>
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class AidSouthboundSignalDescriptor
    {
        internal string signalId;

        internal string contentType;

        internal string unitName;

        internal string valueType;

        internal string semanticId;

        internal string idShort;

        internal string payloadPath;

        internal string operation;

        internal string href;

        internal int qos;

        internal double scale;

        internal double offset;

        internal bool mostSignificantWord;

        internal int? publishingIntervalMs;

        internal int? samplingIntervalMs;

        internal int? pollIntervalMs;

        internal int? queueSize;

        internal double? deadbandPercent;

        internal double? deadbandAbsolute;
    }

    /// <summary>Southbound event descriptor.</summary>
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class AidSouthboundEventDescriptor
    {
        internal string idShort;

        internal string sourceNodeHref;

        internal string signalId;

        internal string semanticId;

        internal string eventTypeSemanticId;

        internal string payloadPath;
    }

    /// <summary>Southbound endpoint descriptor.</summary>
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class AidSouthboundEndpointDescriptor
    {
        internal string name;

        internal AidSouthboundProtocol protocol;

        internal string baseAddress;

        /// <summary>
        /// Nullable, so an endpoint may carry no unit id; a set value lies in 0–255.
        /// </summary>
        internal byte? unitId;

        internal string security;

        internal string authReferenceVault;

        internal AidSouthboundSignalDescriptor[] signals;

        internal AidSouthboundEventDescriptor[] events;
    }

    /// <summary>Abstraction for PLC/Industrial communication.</summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IPlcConnectorAdapter
    {
        /// <summary>
        /// Gets the name of the connector adapter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Asynchronously connects to the PLC.
        /// </summary>
        /// <returns>A task whose result tells whether the connection succeeded.</returns>
        Task<bool> ConnectAsync();

        /// <summary>
        /// Asynchronously disconnects from the PLC.
        /// </summary>
        Task DisconnectAsync();

        /// <summary>
        /// Gets a value indicating whether the adapter is currently connected to the PLC.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// A failed read is returned as an Error holding a message.
        /// </summary>
        FSharpResult<PlcValue, string> ReadTag(PlcTagDef tag);

        /// <summary>
        /// The outer option wraps the result; a caller must handle None as well as Error.
        /// </summary>
        FSharpOption<FSharpResult<FSharpList<ValueTuple<PlcTagDef, PlcValue>>, string>> ReadTags(FSharpList<PlcTagDef> tags);

        FSharpResult<Unit, string> WriteTag(PlcTagDef tag, PlcValue value);
    }

    /// <summary>
    /// Abstraction for managing inter-service communication and event broadcasting.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IPlcHubBroadcaster
    {
        /// <summary>
        /// Broadcasts a change in a tag's value to connected clients.
        /// </summary>
        Task BroadcastTagChanged(string address, string value, string source);

        /// <summary>
        /// Broadcasts multiple tag changes in a single batch to connected clients.
        /// </summary>
        Task BroadcastTagsChanged(FSharpList<PlcTagChange> changes);

        /// <summary>
        /// Broadcasts the current PLC connection status.
        /// </summary>
        Task BroadcastPlcConnectionStatus(PlcConnectionStatus status);

        /// <summary>
        /// Broadcasts an abnormality notification as a direct payload.
        /// </summary>
        Task BroadcastAbnormal(AbnormalPayload payload);

        /// <summary>
        /// Broadcasts a periodic heartbeat signal to indicate the service is alive.
        /// </summary>
        Task BroadcastScanHeartbeat();
    }
}

// A third version of the connection record (Timeout, Host, HimAddresses, ExtraTags) that the built
// PlcConnectionConfig does not have: kept here, out of the build.
#if PLC_CONNECTION_CONFIG_V3
namespace PlcComparison
{
    /// <summary>
    /// Orders connection configs field by field: Port, then Timeout, then Host, then HimAddresses,
    /// then ExtraTags. The first field that differs decides, so moving a block changes the sort
    /// order of every config.
    /// </summary>
    internal static class PlcConnectionConfigComparer
    {
        internal static int CompareConfigs(PlcConnectionConfig @this, PlcConnectionConfig obj, Unit unitVar)
        {
            // F#'s default generic comparer, so this overload behaves as if no custom comparer
            // were given.
            IComparer comp = LanguagePrimitives.GenericComparer;

            // Port decides first: two configs on different ports never reach the Host check.
            int c = @this.Port.CompareTo(obj.Port);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }

            // An F# option is compared as null when None, so a config without a timeout sorts
            // before any config with one.
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TimeSpan>>(comp, @this.Timeout, obj.Timeout);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }

            // Ordinal comparison is case-sensitive and culture-independent, so "PLC1" and "plc1"
            // differ. The result is the code-unit difference, not just -1 or 1.
            c = string.CompareOrdinal(@this.Host, obj.Host);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }

            // Only reached when Port, Timeout and Host are all equal.
            c = @this.HimAddresses.CompareTo((object)obj.HimAddresses, comp);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }

            // Last tie-breaker; its result is returned as it is, so zero here means every compared
            // field matched.
            return @this.ExtraTags.CompareTo((object)obj.ExtraTags, comp);
        }

        /// <summary>
        /// Same ordering as CompareConfigs, but the caller's comparer is passed on to the Timeout,
        /// HimAddresses and ExtraTags comparisons. Any change to field order must be made in both
        /// methods or the two will disagree.
        /// </summary>
        internal static int CompareConfigsWith(IComparer comp, PlcConnectionConfig @this, PlcConnectionConfig objTemp, Unit unitVar)
        {
            int c = @this.Port.CompareTo(objTemp.Port);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }

            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TimeSpan>>(comp, @this.Timeout, objTemp.Timeout);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }

            c = string.CompareOrdinal(@this.Host, objTemp.Host);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }

            c = @this.HimAddresses.CompareTo((object)objTemp.HimAddresses, comp);
            if (c < 0)
            {
                return c;
            }
            if (c > 0)
            {
                return c;
            }

            return @this.ExtraTags.CompareTo((object)objTemp.ExtraTags, comp);
        }
    }
}
#endif
