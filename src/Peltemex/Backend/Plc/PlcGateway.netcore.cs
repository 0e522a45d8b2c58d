/*
 * Turns scanned PLC values into hub change records. AddChangeIfNeeded converts each value to hub
 * text and compares it with the last text cached for that system and tag. It appends a
 * PlcTagChange and bumps a shared counter when the value changed or a resync asks for it. The
 * cache, lastValues, is the only state kept between scans. The other members are small helpers:
 * pairing a config with its adapter, formatting an address owner for logs, reading a scan
 * interval, and creating and incrementing case-insensitive counters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Ev2.PLC.Common;
using log4net;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Plc
{
    public partial class PlcGateway
    {
        internal static readonly ILog log = LogManager.GetLogger("PlcGateway");

        internal static readonly ILog rawLog = LogManager.GetLogger("PlcGateway.Raw");

        /// <summary>Last hub text seen per tag, read by the change detection.</summary>
        internal readonly ConcurrentDictionary<TagKey, string> lastValues = new ConcurrentDictionary<TagKey, string>();

        /// <summary>
        /// changesDetected is an FSharpRef, so the caller sees one running count over all tags of a
        /// scan. For example, with a cached "0" and a new "1", the cache becomes "1", the count
        /// rises and a "plc" change is added. If the new value is also "0", a "resync" change is
        /// added only when isResync is set, and nothing is added otherwise.
        /// </summary>
        internal static void AddChangeIfNeeded(PlcGateway gateway, List<PlcTagChange> changes, PlcConnectionConfig cfg, bool resyncRequested, bool isResync, FSharpRef<int> changesDetected, PlcTagDef tag, CoreDataTypesModule.PlcValue value)
        {
            string text = PlcValueIo.toHubString(value);
            // The key is scoped by SystemId, so the same hub address under two systems keeps
            // separate cached values.
            TagKey k = new TagKey(cfg.SystemId, TagKeyModule.normalize(tag.HubAddress));
            // A requested resync overwrites the cache and emits a "resync" record whether or not
            // the value changed. It writes no raw log line.
            if (resyncRequested)
            {
                // PLC 재연결 복구 스캔은 허브 캐시 갱신·최근 값 확인용이다.
                // 예전 '변경 이력'에는 실제 변화처럼 남기지 않는다.
                gateway.lastValues[k] = text;
                changesDetected.Value = changesDetected.Value + 1;
                changes.Add(new PlcTagChange(tag.HubAddress, text, "resync", Environment.TickCount64, cfg.SystemId, cfg.Name));
                return;
            }
            string text2 = default(string);
            // The comparison is ordinal. A tag not yet cached counts as changed, so the first scan
            // reports every tag as "plc".
            if (!gateway.lastValues.TryGetValue(k, out text2) || !string.Equals(text2, text))
            {
                gateway.lastValues[k] = text;
                changesDetected.Value = changesDetected.Value + 1;
                if (PlcGateway.rawLog != null && PlcGateway.rawLog.IsInfoEnabled)
                {
                    PlcGateway.rawLog.Info($"scan-change plc={cfg.Name} hub={tag.HubAddress} plc={tag.PlcAddress} value={text}");
                }
                changes.Add(new PlcTagChange(tag.HubAddress, text, "plc", Environment.TickCount64, cfg.SystemId, cfg.Name));
            }
            else if (isResync)
            {
                // 변화량이 없는 주기 재검사는 로그에 남기지 않는다.
                // 연결 복구 직후에만 조용히 최근값 확인용 계수에 포함한다.
                changesDetected.Value = changesDetected.Value + 1;
                changes.Add(new PlcTagChange(tag.HubAddress, text, "resync", Environment.TickCount64, cfg.SystemId, cfg.Name));
            }
        }

        internal static Tuple<PlcConnectionConfig, IPlcConnectorAdapter> CreateAdapterEntry(PlcConnectionConfig c)
        {
            return new Tuple<PlcConnectionConfig, IPlcConnectorAdapter>(c, Peltemex.Backend.Plc.Adapter.create(c));
        }

        /// <summary>
        /// A missing SystemId is shown as "미상" instead of failing on the null check.
        /// </summary>
        internal static string LogAddressOwnerContext(TagAddressOwner o)
        {
            if (o.SystemId == null)
            {
                return $"{o.ConnectionName}(system 미상)";
            }
            return $"{o.ConnectionName}(system {o.SystemId.Value})";
        }

        /// <summary>
        /// The key is ignored. The signature fits the update delegate of
        /// ConcurrentDictionary.AddOrUpdate.
        /// </summary>
        internal static int IncrementWriteCount(string key, int old)
        {
            return old + 1;
        }

        internal static FSharpOption<TimeSpan> MinScanIntervalOf(Tuple<PlcConnectionConfig, IPlcConnectorAdapter> entry)
        {
            return entry.Item1.ScanInterval;
        }

        /// <summary>
        /// The key is ignored. The map compares keys ordinal and case-insensitive, so "Read" and
        /// "read" share one counter.
        /// </summary>
        internal static ConcurrentDictionary<string, int> NewCounterMap(string key)
        {
            return new ConcurrentDictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        }
    }
}
