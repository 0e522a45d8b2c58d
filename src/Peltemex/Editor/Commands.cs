using System;
using System.Collections.Generic;
using System.Linq;
using Callbacks;
using Closures;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Editor.Closures;
using Peltemex.Store;

namespace Peltemex.Editor;

/// <summary>
/// The public entries of the editor's closure families: each builds its closures and runs the change
/// through the store as one recorded (undoable) change, or returns the query's rows.
/// </summary>
public static class EditorCommands
{
    // --- project and system properties, ApiCall IO tags (Peltemex.Editor.Closures.Properties) ---

    public static void updateProjectProperties(DsStore store, Project project, string iriPrefix, string globalAssetId, string author,
                                               string version, string description, bool splitDeviceAasx, string[] presetSystemTypes) =>
        store.WithTransaction("Edit project properties", new Properties.MutateProjectPropertiesAction(
            store, iriPrefix, globalAssetId, author, version, description, splitDeviceAasx, presetSystemTypes, project));

    public static void updateSystemType(DsStore store, Guid systemId, string systemType) =>
        store.WithTransaction("Edit system type", new Properties.MutateSystemTypeAction(store, systemId, systemType));

    /// <summary>Set both IO tags of an ApiCall inside its Call; a blank name or address gives no tag.</summary>
    public static void updateApiCallIOTags(DsStore store, Guid callId, Guid apiCallId, string outName, string outAddress, string inName, string inAddress) =>
        store.WithTransaction("Edit ApiCall IO tags", FuncConvert.FromAction(() => StoreAuthoring.trackMutate(store, store.Calls, callId,
            new Properties.ApplyCallApiCallTag(callId, apiCallId, Properties.TryCreateIOTag(outName, outAddress), Properties.TryCreateIOTag(inName, inAddress)))));

    // --- ApiDef / ApiCall panel (Closures.PanelClosures) ---

    public static void addApiDef(DsStore store, ApiDef apiDef) =>
        store.WithTransaction("Add ApiDef", new PanelClosures.TrackAddApiDef(store, apiDef));

    public static void updateApiDef(DsStore store, Guid apiDefId, string newName, ApiDefActionType actionType, FSharpOption<Guid> txGuid, FSharpOption<Guid> rxGuid) =>
        store.WithTransaction("Edit ApiDef", new PanelClosures.TrackMutateApiDef(store, apiDefId, newName, actionType, txGuid, rxGuid));

    public static FSharpList<ApiDefPanelItem> apiDefPanelItems(DsStore store, Guid systemId) =>
        ListModule.Map(PanelClosures.ApiDefToPanelItem.Instance, DsQuery.apiDefsOf(systemId, store));

    /// <summary>The ApiDefs of the project's device systems, each with its "device.apiDef" label.</summary>
    public static FSharpList<Tuple<DeviceApiDefOption, string>> deviceApiDefOptions(DsStore store, Project project) =>
        ListModule.Map(FuncConvert.FromFunc<DeviceApiDefOption, Tuple<DeviceApiDefOption, string>>(o => Tuple.Create(o, PanelClosures.DeviceApiDefLabel.Instance.Invoke(o))),
            ListModule.Collect(new PanelClosures.SystemToDeviceOptions(store), new PanelClosures.ProjectToPassiveSystems(store).Invoke(project)));

    public static FSharpList<WorkDropdownItem> flowWorkItems(DsStore store, Flow flow) =>
        ListModule.Map(PanelClosures.WorkToDropdownItem.Instance, new PanelClosures.FlowToWorks(store).Invoke(flow));

    public static FSharpList<CallApiCallPanelItem> callApiCallItems(DsStore store, Call call) =>
        new PanelClosures.CallToApiCallItems(store).Invoke(call);

    public static void addApiCall(DsStore store, Call call, ApiCall apiCall) =>
        store.WithTransaction("Add ApiCall", new PanelClosures.AddApiCallAction(store, call, apiCall));

    public static void replaceApiCall(DsStore store, Call call, Guid apiCallId, ApiCall updated) =>
        store.WithTransaction("Replace ApiCall", new PanelClosures.ReplaceApiCallAction(store, apiCallId, call, updated));

    public static void removeApiCall(DsStore store, Call call, Guid apiCallId) =>
        store.WithTransaction("Remove ApiCall", new PanelClosures.RemoveApiCallAction(store, apiCallId, call));

    // --- arrows (Callbacks.ArrowOperationClosures) ---

    /// <summary>Delete the listed work and call arrows; unknown and repeated ids are ignored. Returns how many were deleted.</summary>
    public static int deleteArrows(DsStore store, IEnumerable<Guid> arrowIds)
    {
        var toRemove = ListModule.Choose(new ArrowOperationClosures.ResolveArrowKind(store), ListModule.Distinct(ListModule.OfSeq(arrowIds)));
        store.WithTransaction("Delete arrows", new ArrowOperationClosures.RemoveArrowsAction(store, toRemove));
        return toRemove.Length;
    }

    /// <summary>Move one end of an arrow to another work/call; false for an unknown arrow.</summary>
    public static bool reconnectArrow(DsStore store, Guid arrowId, bool replaceSource, Guid newEndpointId)
    {
        var success = new FSharpRef<bool>(false);
        store.WithTransaction("Reconnect arrow", new ArrowOperationClosures.ReconnectArrowAction(store, arrowId, replaceSource, newEndpointId, success));
        return success.contents;
    }

    /// <summary>Change the type of a work or call arrow; false for an unknown arrow.</summary>
    public static bool changeArrowType(DsStore store, Guid arrowId, ArrowType newArrowType)
    {
        var kind = new ArrowOperationClosures.ResolveArrowKind(store).Invoke(arrowId);
        if (kind == null) return false;
        store.WithTransaction("Change arrow type", kind.Value.Item2
            ? new ArrowOperationClosures.MutateWorkArrowTypeAction(store, arrowId, newArrowType)
            : new ArrowOperationClosures.MutateCallArrowTypeAction(store, arrowId, newArrowType));
        return true;
    }

    /// <summary>Swap source and target of a work or call arrow; false for an unknown arrow.</summary>
    public static bool reverseArrow(DsStore store, Guid arrowId)
    {
        var kind = new ArrowOperationClosures.ResolveArrowKind(store).Invoke(arrowId);
        if (kind == null) return false;
        store.WithTransaction("Reverse arrow", kind.Value.Item2
            ? new ArrowOperationClosures.SwapWorkArrowEndsAction(store, arrowId)
            : new ArrowOperationClosures.SwapCallArrowEndsAction(store, arrowId));
        return true;
    }

    /// <summary>Add one arrow of the given type per (kind, parentId, sourceId, targetId) link.</summary>
    public static void addArrowsFromLinks(DsStore store, ArrowType arrowType, FSharpList<Tuple<EntityKind, Guid, Guid, Guid>> links) =>
        store.WithTransaction("Add arrows", new ArrowOperationClosures.AddArrowsFromLinksAction(store, arrowType, links));

    /// <summary>Chain the selected works of each system, in selection order, with ResetReset arrows, skipping pairs
    /// already linked so. Returns the (systemId, source, target) links added.</summary>
    public static FSharpList<Tuple<Guid, Guid, Guid>> chainSelectedWorks(DsStore store, IEnumerable<Guid> workIds)
    {
        var groups = ListModule.Filter(ArrowOperationClosures.HasMultipleTargets.Instance, ListModule.OfSeq(SeqModule.Map(ArrowOperationClosures.GroupLinkTargets.Instance,
            SeqModule.GroupBy(ArrowOperationClosures.ExtractFirstId.Instance, SeqModule.Choose(new ArrowOperationClosures.PairWithSystemId(store), workIds)))));
        var existing = new HashSet<ValueTuple<Guid, Guid, ArrowType>>(store.ArrowWorks.Values
            .Where(ArrowOperationClosures.IsStandardArrow.Instance.Invoke).SelectMany(ArrowOperationClosures.ArrowEndpointPairs.Instance.Invoke));
        var links = ListModule.Collect(new ArrowOperationClosures.DeduplicateLinks(existing), groups);
        store.WithTransaction("Chain works", new ArrowOperationClosures.AddStandardArrowsAction(store, links));
        return links;
    }

    // --- paste (Callbacks.PasteClosures) ---

    /// <summary>Paste a copy of the flow into the target system under the new name; returns the new flow id.</summary>
    public static Guid pasteFlow(DsStore store, Flow sourceFlow, Guid targetSystemId, string newFlowName)
    {
        var pastedId = new FSharpRef<Guid>(Guid.Empty);
        store.WithTransaction("Paste flow", new PasteClosures.PasteFlowAction(store, targetSystemId, newFlowName, sourceFlow, pastedId));
        return pastedId.contents;
    }

    /// <summary>Paste the copyable entities of the copied selection (those of the first copyable key's kind) under the
    /// target; returns the pasted ids, empty when nothing copyable was selected.</summary>
    public static FSharpList<Guid> pasteSelection(DsStore store, IEnumerable<SelectionKey> copied, EntityKind targetEntityKind, Guid targetEntityId, int pasteIndex)
    {
        var keys = ListModule.Filter(PasteClosures.IsCopyableSelection.Instance, ListModule.OfSeq(copied));
        if (keys.IsEmpty) return FSharpList<Guid>.Empty;
        var kind = PasteClosures.SelectionKeyEntityKind.Instance.Invoke(keys.Head);
        var ids = ListModule.OfSeq(keys.Select(PasteClosures.SelectionKeyToIdAndKind.Instance.Invoke).Where(k => k.Item2 == kind).Select(k => k.Item1));
        var pastedIds = new FSharpRef<FSharpList<Guid>>(FSharpList<Guid>.Empty);
        store.WithTransaction("Paste", new PasteClosures.DispatchPasteAction(store, kind, targetEntityKind, targetEntityId, pasteIndex, ids, pastedIds));
        return pastedIds.contents;
    }

    // --- bulk duration / IO tables (Callbacks.QueryClosures) ---

    public static FSharpList<WorkDurationBatchRow> workDurationRows(DsStore store, Project project) =>
        ListModule.Collect(new QueryClosures.SystemToDurationRows(store), new QueryClosures.ProjectToSystems(store).Invoke(project));

    public static FSharpList<ApiCallIOBatchRow> apiCallIORows(DsStore store, Project project) =>
        ListModule.Collect(new QueryClosures.SystemToApiIoRows(store), new QueryClosures.ProjectSystemList(store).Invoke(project));

    // Runs the changed entries as one recorded change (an empty one records nothing) and returns their ids.
    static FSharpList<Guid> applyChanged<T>(DsStore store, string label, FSharpList<T> changed, Func<FSharpList<T>, FSharpFunc<Unit, Unit>> apply, FSharpFunc<T, Guid> idOf)
    {
        store.WithTransaction(label, apply(changed));
        return ListModule.Map(idOf, changed);
    }

    /// <summary>Set finished flags; copies map to their original work, unchanged values and unknown works are skipped.
    /// Returns the changed work ids.</summary>
    public static FSharpList<Guid> applyWorkFinished(DsStore store, IEnumerable<ValueTuple<Guid, bool>> changes) =>
        applyChanged(store, "Edit finished flags", ListModule.Filter(new QueryClosures.WorkFinishedDiffers(store),
            ListModule.Map(new QueryClosures.ResolveTupleWorkId(store), ListModule.OfSeq(changes))),
            l => new QueryClosures.ApplyFinishedChanges(store, l), QueryClosures.TupleFirstGuid.Instance);

    /// <summary>Set work periods from milliseconds (null, 0 or less clears); copies map to their original work,
    /// unchanged values are skipped. Returns the changed work ids.</summary>
    public static FSharpList<Guid> applyWorkPeriods(DsStore store, IEnumerable<ValueTuple<Guid, int?>> changes) =>
        applyChanged(store, "Edit work periods", ListModule.Filter(new QueryClosures.WorkPeriodDiffers(store),
            ListModule.Map(new QueryClosures.ResolveTupleWorkPeriod(store), ListModule.OfSeq(changes))),
            l => new QueryClosures.ApplyWorkPeriodChanges(store, l), QueryClosures.TupleFirstGuidPeriod.Instance);

    /// <summary>Set work periods from the duration table's milliseconds as given (0 or less clears).</summary>
    public static void applyWorkPeriodsMs(DsStore store, IEnumerable<ValueTuple<Guid, int>> changes) =>
        store.WithTransaction("Edit work durations", new QueryClosures.ApplyWorkMillisecondChanges(store, ListModule.OfSeq(changes)));

    /// <summary>Set token roles; copies map to their original work, unchanged roles are skipped. Returns the changed work ids.</summary>
    public static FSharpList<Guid> applyWorkTokenRoles(DsStore store, IEnumerable<ValueTuple<Guid, TokenRole>> changes) =>
        applyChanged(store, "Edit token roles", ListModule.Filter(new QueryClosures.WorkTokenRoleDiffers(store),
            ListModule.Map(new QueryClosures.ResolveTupleWorkRole(store), ListModule.OfSeq(changes))),
            l => new QueryClosures.ApplyTokenRoleChanges(store, l), QueryClosures.TupleFirstGuidRole.Instance);

    /// <summary>Toggle a token-role flag on the original of each work. Returns the changed work ids.</summary>
    public static FSharpList<Guid> toggleWorkTokenRoleFlag(DsStore store, IEnumerable<Guid> workIds, TokenRole flag) =>
        applyChanged(store, "Toggle token role", ListModule.Choose(new QueryClosures.ToggleTokenRoleFlag(store, flag),
            ListModule.Map(new QueryClosures.ResolveWorkId(store), ListModule.OfSeq(workIds))),
            l => new QueryClosures.ApplyTokenRoleAssignments(store, l), QueryClosures.TupleFirstGuidRole.Instance);

    /// <summary>Set the IO tags of ApiCalls from (apiCallId, inAddress, inSymbol, outAddress, outSymbol) rows.</summary>
    public static void applyApiCallIOChanges(DsStore store, IEnumerable<ValueTuple<Guid, string, string, string, string>> changes) =>
        store.WithTransaction("Edit ApiCall IO", new QueryClosures.ApplyApiCallIoChanges(store, ListModule.OfSeq(changes)));

    /// <summary>Set call timeouts from milliseconds (null, 0 or less clears), skipping unchanged ones. Returns the changed call ids.</summary>
    public static FSharpList<Guid> applyCallTimeouts(DsStore store, IEnumerable<ValueTuple<Guid, int?>> changes) =>
        applyChanged(store, "Edit call timeouts", ListModule.Filter(new QueryClosures.CallTimeoutDiffers(store),
            ListModule.Map(QueryClosures.ResolveTimeoutTuple.Instance, ListModule.OfSeq(changes))),
            l => new QueryClosures.ApplyCallTimeoutChanges(store, l), QueryClosures.TupleFirstGuidTimeout.Instance);

    /// <summary>(callId, apiCallId) of the first ApiCall found under flow/work/call names whose ApiDef is named deviceName.</summary>
    public static FSharpOption<ValueTuple<Guid, Guid>> findApiCallByNames(DsStore store, Project project, string flowName, string workName, string callName, string deviceName) =>
        new QueryClosures.FindProjectSystemFlow(store, flowName, workName, callName, deviceName).Invoke(project);
}

/// <summary>Selection, token-role, panel-reader and user-tag entries over the closures of EditorCSharpHelpers.cs.</summary>
public static class EditorCSharpHelpers
{
    /// <summary>The original work ids of the selected works (other kinds are skipped).</summary>
    public static FSharpList<Guid> originalWorkIds(DsStore store, IEnumerable<SelectionKey> keys) =>
        ListModule.Map(new SelectionKeyFunctions.ResolveWorkIdFunc(store), ListModule.Filter(SelectionKeyFunctions.IsWorkKeyFunc.Instance, ListModule.OfSeq(keys)));

    /// <summary>The original call ids of the selected calls (other kinds are skipped).</summary>
    public static FSharpList<Guid> originalCallIds(DsStore store, IEnumerable<SelectionKey> keys) =>
        ListModule.Map(new SelectionKeyFunctions.ResolveCallIdFunc(store), ListModule.Filter(SelectionKeyFunctions.IsCallKeyFunc.Instance, ListModule.OfSeq(keys)));

    /// <summary>Set (turnOn) or clear a token-role flag on the works; returns the changed work ids.</summary>
    public static FSharpList<Guid> setTokenRoleFlag(DsStore store, IEnumerable<Guid> workIds, TokenRole flag, bool turnOn) =>
        EditorCommands.applyWorkTokenRoles(store, workIds.Select(new TokenRoleFunctions.ComputeNextRoleFunc(store, flag, turnOn).Invoke));

    /// <summary>Set the finished flag of the works; returns the changed work ids.</summary>
    public static FSharpList<Guid> setWorksFinished(DsStore store, IEnumerable<Guid> workIds, bool value) =>
        EditorCommands.applyWorkFinished(store, workIds.Select(new TokenRoleFunctions.PairWithFlagFunc(value).Invoke));

    public static int? workPeriodMs(DsStore store, Guid workId) => new PanelQueryFunctions.WorkPeriodMsFunc(store).Invoke(workId);
    public static bool workIsFinished(DsStore store, Guid workId) => new PanelQueryFunctions.WorkIsFinishedFunc(store).Invoke(workId);
    public static TokenRole workTokenRole(DsStore store, Guid workId) => new PanelQueryFunctions.WorkTokenRoleFunc(store).Invoke(workId);
    public static int? callTimeoutMs(DsStore store, Guid callId) => new PanelQueryFunctions.CallTimeoutMsFunc(store).Invoke(callId);
    public static CallType callType(DsStore store, Guid callId) => new PanelQueryFunctions.CallTypeFunc(store).Invoke(callId);

    /// <summary>The project's token specs whose work resolves to the same original as workId.</summary>
    public static FSharpList<TokenSpec> tokenSpecsOfWork(DsStore store, Project project, Guid workId) =>
        ListModule.OfSeq(project.TokenSpecs.Where(new PanelQueryFunctions.CanonicalMatchFunc(store, DsQuery.resolveOriginalWorkId(workId, store)).Invoke));

    // Runs the tag mutation on the system as one recorded change and maps its result to success;
    // an unknown system is a failure.
    static bool mutateTags<T>(DsStore store, Guid systemId, string label, FSharpFunc<DsSystem, T> mutate, FSharpFunc<T, bool> ok)
    {
        if (!store.Systems.ContainsKey(systemId)) return false;
        var result = new FSharpRef<T>(default(T));
        store.WithTransaction(label, new UserTagFunctions.TrackedMutation<T>(store, systemId, mutate, result));
        return ok.Invoke(result.contents);
    }

    public static bool addUserTag(DsStore store, Guid systemId, string name, string logLevel, string tagAddress, string valueType, string matchOp, string matchValue) =>
        mutateTags(store, systemId, "Add user tag", new UserTagFunctions.AddUserTagFunc(name, logLevel, tagAddress, valueType, matchOp, matchValue), UserTagFunctions.AlwaysTrueIndexFunc.Instance);

    public static bool replaceUserTag(DsStore store, Guid systemId, int index, string name, string logLevel, string tagAddress, string valueType, string matchOp, string matchValue) =>
        mutateTags(store, systemId, "Edit user tag", new UserTagFunctions.ReplaceUserTagFunc(index, name, logLevel, tagAddress, valueType, matchOp, matchValue), UserTagFunctions.PassThroughFlag.Instance);

    public static bool removeUserTag(DsStore store, Guid systemId, int index) =>
        mutateTags(store, systemId, "Remove user tag", new UserTagFunctions.RemoveUserTagFunc(index), UserTagFunctions.PassThroughFlagCheck.Instance);

    public static bool appendUserTags(DsStore store, Guid systemId, IReadOnlyList<ValueTuple<string, string, string, string, string, string>> entries) =>
        mutateTags(store, systemId, "Add user tags", new UserTagFunctions.AppendAllTagsFunc(entries), UserTagFunctions.PositiveCountFunc.Instance);

    public static bool replaceAllUserTags(DsStore store, Guid systemId, IReadOnlyList<ValueTuple<string, string, string, string, string, string>> entries) =>
        mutateTags(store, systemId, "Replace user tags", new UserTagFunctions.ReplaceAllTagsFunc(entries), UserTagFunctions.AlwaysTrueCountFunc.Instance);

    public static bool clearUserTags(DsStore store, Guid systemId) =>
        mutateTags(store, systemId, "Clear user tags", new UserTagFunctions.ClearTagsFunc(0), UserTagFunctions.AlwaysTrueCountAltFunc.Instance);
}
