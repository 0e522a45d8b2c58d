using System;
using System.Collections.Generic;
using System.Linq;
using Callbacks;
using Closures;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Store;
using static Peltemex.Core.LoggingHelpers;

namespace Peltemex.Editor;

/// <summary>UserTag list edits of a system's LoggingProperties (called inside tracked mutations).</summary>
public static class UserTagStore
{
    /// <summary>Create the LoggingProperties on the system if absent and return them.</summary>
    public static LoggingSystemProperties ensureLoggingProps(DsSystem sys)
    {
        var props = sys.GetLoggingProperties();
        if (props != null) return props.Value;
        var created = new LoggingSystemProperties();
        sys.SetLoggingProperties(created);
        return created;
    }

    /// <summary>A UserTag from its panel strings; a blank or unknown match op is Changed.</summary>
    public static UserTag buildTag(string name, string logLevel, string tagAddress, string valueType, string matchOp, string matchValue)
    {
        var op = UserTagHelpers.matchOps.FirstOrDefault(o => string.Equals(o.ToString(), matchOp?.Trim(), StringComparison.OrdinalIgnoreCase)) ?? UserTagMatchOp.Changed;
        return new UserTag(name, UserTagHelpers.parseLogLevel(logLevel), tagAddress, UserTagHelpers.parseValueType(valueType), op, matchValue ?? "");
    }

    /// <summary>Append every entry (name, logLevel, address, valueType, matchOp, matchValue); returns the appended count.</summary>
    public static int appendAll(DsSystem sys, IReadOnlyList<ValueTuple<string, string, string, string, string, string>> entries)
    {
        var props = ensureLoggingProps(sys);
        foreach (var (name, logLevel, tagAddress, valueType, matchOp, matchValue) in entries)
            props.UserTags.Add(UserTagHelpers.format(buildTag(name, logLevel, tagAddress, valueType, matchOp, matchValue)));
        return entries.Count;
    }

    /// <summary>Replace all tags of the system by the entries; returns their count.</summary>
    public static int replaceAll(DsSystem sys, IReadOnlyList<ValueTuple<string, string, string, string, string, string>> entries)
    {
        ensureLoggingProps(sys).UserTags.Clear();
        return appendAll(sys, entries);
    }
}

public static class TokenRoleOps
{
    /// <summary>The role with the flag set (turnOn) or cleared.</summary>
    public static TokenRole computeNextTokenRole(TokenRole current, TokenRole flag, bool turnOn) =>
        turnOn ? current | flag : current & ~flag;
}

/// <summary>Panel readers of work/call times; an unknown id reads as null/false.</summary>
public static class DsStorePanelTimeExtensions
{
    public static int? GetWorkPeriodMsOrNull(this DsStore store, Guid workId)
    {
        var work = DsQuery.getWork(workId, store);
        if (work == null || work.Value.Properties.Period == null) return null;
        return (int)work.Value.Properties.Period.Value.TotalMilliseconds;
    }

    public static bool GetWorkIsFinished(this DsStore store, Guid workId)
    {
        var work = DsQuery.getWork(workId, store);
        return work != null && work.Value.Properties.IsFinished;
    }

    public static int? GetCallTimeoutMsOrNull(this DsStore store, Guid callId)
    {
        var call = DsQuery.getCall(callId, store);
        if (call == null || call.Value.Properties.Timeout == null) return null;
        return (int)call.Value.Properties.Timeout.Value.TotalMilliseconds;
    }
}

public static class PasteResolvers
{
    /// <summary>Flows, works and calls can be copied and pasted.</summary>
    public static bool isCopyableEntityKind(EntityKind kind) =>
        kind == EntityKind.Flow || kind == EntityKind.Work || kind == EntityKind.Call;
}

public static class PanelApiDefOps
{
    public static ApiDefPanelItem toApiDefPanelItem(ApiDef apiDef) =>
        new ApiDefPanelItem(apiDef.Id, apiDef.Name, apiDef.ApiDefActionType, apiDef.TxGuid, apiDef.RxGuid);
}

public static class DirectPanelOps
{
    /// <summary>Blank text is None; other text is Some of it trimmed.</summary>
    public static FSharpOption<string> toOpt(string s) =>
        string.IsNullOrWhiteSpace(s) ? null : FSharpOption<string>.Some(s.Trim());

    /// <summary>Add the ApiCall to the store and to the Call's list (the same object in both).</summary>
    public static void addApiCallToStore(DsStore store, Call call, ApiCall apiCall)
    {
        StoreAuthoring.trackAdd(store, store.ApiCalls, apiCall);
        apiCall.ParentId = call.Id;
        StoreAuthoring.trackMutate(store, store.Calls, call.Id, FuncConvert.FromAction<Call>(c => c.ApiCalls.Add(apiCall)));
    }

    /// <summary>Remove the ApiCall from the store and from the Call's list; an id the Call does not hold changes nothing.</summary>
    public static void removeApiCallFromStore(DsStore store, Call call, Guid apiCallId)
    {
        var held = new PanelClosures.ApiCallIdMatcher(apiCallId);
        if (!call.ApiCalls.Exists(held.Invoke)) return;
        StoreAuthoring.trackMutate(store, store.Calls, call.Id, FuncConvert.FromAction<Call>(c => c.ApiCalls.RemoveAll(held.Invoke)));
        StoreAuthoring.trackRemove(store, store.ApiCalls, apiCallId);
    }
}

public static class DirectArrowOps
{
    /// <summary>Move the source (or target) end of a work or call arrow; false for an unknown arrow.</summary>
    public static bool tryReconnectArrow(DsStore store, Guid arrowId, bool replaceSource, Guid newEndpointId) =>
        reconnect(store, store.ArrowWorks, arrowId, replaceSource, newEndpointId) || reconnect(store, store.ArrowCalls, arrowId, replaceSource, newEndpointId);

    static bool reconnect<T>(DsStore store, Dictionary<Guid, T> arrows, Guid arrowId, bool replaceSource, Guid newEndpointId) where T : ArrowBase
    {
        if (!arrows.ContainsKey(arrowId)) return false;
        StoreAuthoring.trackMutate(store, arrows, arrowId, FuncConvert.FromAction<T>(a =>
            { if (replaceSource) a.SourceId = newEndpointId; else a.TargetId = newEndpointId; }));
        return true;
    }
}

/// <summary>Paste copies: new ids under the target parent, children (works, calls, ApiCalls, the arrows between copied ends) copied too.</summary>
public static class DirectPasteOps
{
    /// <summary>Copy the flow into the target system (named newName, else as the source); returns the new flow id.</summary>
    public static Guid pasteFlowToSystem(DsStore store, Flow sourceFlow, Guid targetSystemId, FSharpOption<string> newName)
    {
        var flow = new Flow { Name = newName == null ? sourceFlow.Name : newName.Value, ParentId = targetSystemId };
        flow.FlowsDescriptors.AddRange(sourceFlow.FlowsDescriptors);
        StoreAuthoring.trackAdd(store, store.Flows, flow);
        var copied = DsQuery.worksOf(sourceFlow.Id, store).ToDictionary(w => w.Id, w => pasteWork(store, w, flow.Id));
        // Work arrows hang on the system: the ones between two copied works are copied too.
        foreach (var a in store.ArrowWorks.Values.Where(a => copied.ContainsKey(a.SourceId) && copied.ContainsKey(a.TargetId)).ToList())
            StoreAuthoring.trackAdd(store, store.ArrowWorks, new ArrowBetweenWorks(targetSystemId, copied[a.SourceId], copied[a.TargetId], a.ArrowType));
        return flow.Id;
    }

    /// <summary>Paste the copied entities under the target (a parent of their kind, or a sibling whose parent is used).
    /// Returns the new ids; kinds that do not fit the target paste nothing.</summary>
    public static FSharpList<Guid> dispatchPaste(DsStore store, EntityKind copiedEntityKind, FSharpList<Guid> ids,
                                                 EntityKind targetEntityKind, Guid targetEntityId, int pasteIndex)
    {
        if (!PasteResolvers.isCopyableEntityKind(copiedEntityKind)) return FSharpList<Guid>.Empty;
        var parentKind = copiedEntityKind == EntityKind.Flow ? EntityKind.System
                       : copiedEntityKind == EntityKind.Work ? EntityKind.Flow : EntityKind.Work;
        FSharpOption<Guid> parent =
            targetEntityKind == parentKind ? FSharpOption<Guid>.Some(targetEntityId)
            : targetEntityKind == copiedEntityKind ? new PasteClosures.SelectionParentLookup(store).Invoke(new SelectionKey(targetEntityId, targetEntityKind))
            : null;
        if (parent == null) return FSharpList<Guid>.Empty;
        var pasted = new List<Guid>();
        foreach (var id in ids)
        {
            if (copiedEntityKind == EntityKind.Flow && store.Flows.TryGetValue(id, out var f)) pasted.Add(pasteFlowToSystem(store, f, parent.Value, null));
            if (copiedEntityKind == EntityKind.Work && store.Works.TryGetValue(id, out var w)) pasted.Add(pasteWork(store, w, parent.Value));
            if (copiedEntityKind == EntityKind.Call && store.Calls.TryGetValue(id, out var c)) pasted.Add(pasteCall(store, c, parent.Value));
        }
        return ListModule.OfSeq(pasted);
    }

    static Guid pasteWork(DsStore store, Work source, Guid flowId)
    {
        var work = new Work
        {
            Name = source.Name, LocalName = source.LocalName, ParentId = flowId, TokenRole = source.TokenRole,
            Properties = new WorkProperties { Period = source.Properties.Period, IsFinished = source.Properties.IsFinished },
            MinDuration = source.MinDuration, MaxDuration = source.MaxDuration, Duration = source.Duration,
        };
        work.WorksDescriptors.AddRange(source.WorksDescriptors);
        StoreAuthoring.trackAdd(store, store.Works, work);
        var copied = DsQuery.callsOf(source.Id, store).ToDictionary(c => c.Id, c => pasteCall(store, c, work.Id));
        foreach (var a in store.ArrowCalls.Values.Where(a => copied.ContainsKey(a.SourceId) && copied.ContainsKey(a.TargetId)).ToList())
            StoreAuthoring.trackAdd(store, store.ArrowCalls, new ArrowBetweenCalls(work.Id, copied[a.SourceId], copied[a.TargetId], a.ArrowType));
        return work.Id;
    }

    static Guid pasteCall(DsStore store, Call source, Guid workId)
    {
        var call = new Call
        {
            Name = source.Name, ParentId = workId, DevicesAlias = source.DevicesAlias,
            Properties = new CallProperties { Timeout = source.Properties.Timeout },
        };
        call.CallsDescriptors.AddRange(source.CallsDescriptors);
        StoreAuthoring.trackAdd(store, store.Calls, call);
        foreach (var a in source.ApiCalls.ToList())
            DirectPanelOps.addApiCallToStore(store, call, new ApiCall
            {
                Name = a.Name, ApiDefId = a.ApiDefId, InTag = a.InTag, OutTag = a.OutTag, InputSpec = a.InputSpec, OutputSpec = a.OutputSpec,
            });
        return call.Id;
    }
}
