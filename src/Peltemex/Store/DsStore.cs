using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Core;

namespace Peltemex.Store;

/// <summary>The kinds of entity the store holds (selection keys and parent lookups switch on it).</summary>
public enum EntityKind
{
    Project = 0,
    System = 1,
    Flow = 2,
    Work = 3,
    Call = 4,
    ApiDef = 5,
    ApiCall = 6,
    ArrowWork = 7,
    ArrowCall = 8
}

/// <summary>
/// The entity store: one dictionary per entity kind, keyed by entity id. An ApiCall stands both in
/// ApiCalls and in its Call's ApiCalls list (the same object). Changes made through
/// StoreAuthoring.trackAdd/trackMutate/trackRemove are recorded; WithTransaction runs a function as
/// one recorded change and Undo reverses the last recorded change.
/// </summary>
[Serializable]
public class DsStore
{
    public Dictionary<Guid, Project> Projects { get; } = new Dictionary<Guid, Project>();
    public Dictionary<Guid, DsSystem> Systems { get; } = new Dictionary<Guid, DsSystem>();
    public Dictionary<Guid, Flow> Flows { get; } = new Dictionary<Guid, Flow>();
    public Dictionary<Guid, Work> Works { get; } = new Dictionary<Guid, Work>();
    public Dictionary<Guid, Call> Calls { get; } = new Dictionary<Guid, Call>();
    public Dictionary<Guid, ApiDef> ApiDefs { get; } = new Dictionary<Guid, ApiDef>();
    public Dictionary<Guid, ApiCall> ApiCalls { get; } = new Dictionary<Guid, ApiCall>();
    public Dictionary<Guid, ArrowBetweenWorks> ArrowWorks { get; } = new Dictionary<Guid, ArrowBetweenWorks>();
    public Dictionary<Guid, ArrowBetweenCalls> ArrowCalls { get; } = new Dictionary<Guid, ArrowBetweenCalls>();

    // Each recorded change is the list of its undo steps, in the order the steps were taken.
    internal readonly List<List<Action>> undoStack = new List<List<Action>>();
    // The change being recorded by WithTransaction; null outside a transaction.
    internal List<Action> current;

    /// <summary>Records one undo step: inside a transaction it joins the transaction's change,
    /// otherwise it is a change of its own.</summary>
    internal void Record(Action undo)
    {
        if (current != null)
            current.Add(undo);
        else
            undoStack.Add(new List<Action> { undo });
    }

    /// <summary>
    /// Runs the function; every tracked change it makes is recorded as ONE change, so one Undo
    /// reverses all of it. A nested call joins the outer change. If the function throws, the steps
    /// it took are reverted and the exception passes on.
    /// </summary>
    public void WithTransaction(string label, FSharpFunc<Unit, Unit> action)
    {
        if (current != null)
        {
            action.Invoke(null);
            return;
        }
        current = new List<Action>();
        var steps = current;
        try
        {
            action.Invoke(null);
        }
        catch
        {
            current = null;
            RunBackwards(steps);
            throw;
        }
        current = null;
        if (steps.Count > 0)
            undoStack.Add(steps);
    }

    /// <summary>Reverses the last recorded change. Returns false when there is none.</summary>
    public bool Undo()
    {
        if (undoStack.Count == 0)
            return false;
        var steps = undoStack[undoStack.Count - 1];
        undoStack.RemoveAt(undoStack.Count - 1);
        RunBackwards(steps);
        return true;
    }

    static void RunBackwards(List<Action> steps)
    {
        for (int i = steps.Count - 1; i >= 0; i--)
            steps[i]();
    }
}

/// <summary>Queries over a DsStore. Lists follow the store's insertion order.</summary>
public static class DsQuery
{
    static FSharpOption<T> tryGet<T>(Dictionary<Guid, T> d, Guid id) =>
        d.TryGetValue(id, out var v) ? FSharpOption<T>.Some(v) : null;

    public static FSharpOption<Work> getWork(Guid id, DsStore store) => tryGet(store.Works, id);
    public static FSharpOption<Call> getCall(Guid id, DsStore store) => tryGet(store.Calls, id);
    public static FSharpOption<ApiDef> getApiDef(Guid id, DsStore store) => tryGet(store.ApiDefs, id);
    public static FSharpOption<ArrowBetweenWorks> getArrowWork(Guid id, DsStore store) => tryGet(store.ArrowWorks, id);
    public static FSharpOption<ArrowBetweenCalls> getArrowCall(Guid id, DsStore store) => tryGet(store.ArrowCalls, id);

    public static FSharpList<Flow> flowsOf(Guid systemId, DsStore store) =>
        SeqModule.ToList(store.Flows.Values.Where(f => f.ParentId == systemId));

    public static FSharpList<Work> worksOf(Guid flowId, DsStore store) =>
        SeqModule.ToList(store.Works.Values.Where(w => w.ParentId == flowId));

    public static FSharpList<Call> callsOf(Guid workId, DsStore store) =>
        SeqModule.ToList(store.Calls.Values.Where(c => c.ParentId == workId));

    public static FSharpList<ApiDef> apiDefsOf(Guid systemId, DsStore store) =>
        SeqModule.ToList(store.ApiDefs.Values.Where(d => d.ParentId == systemId));

    static FSharpList<DsSystem> systemsByIds(IEnumerable<Guid> ids, DsStore store) =>
        SeqModule.ToList(ids.Where(store.Systems.ContainsKey).Select(id => store.Systems[id]));

    /// <summary>The active systems of the project (empty when the project is unknown).</summary>
    public static FSharpList<DsSystem> projectSystemsOf(Guid projectId, DsStore store) =>
        store.Projects.TryGetValue(projectId, out var p) ? systemsByIds(p.ActiveSystemIds, store) : FSharpList<DsSystem>.Empty;

    /// <summary>The passive (device) systems of the project (empty when the project is unknown).</summary>
    public static FSharpList<DsSystem> passiveSystemsOf(Guid projectId, DsStore store) =>
        store.Projects.TryGetValue(projectId, out var p) ? systemsByIds(p.PassiveSystemIds, store) : FSharpList<DsSystem>.Empty;

    /// <summary>The system that owns the work, through its flow.</summary>
    public static FSharpOption<Guid> trySystemIdOfWork(Guid workId, DsStore store)
    {
        if (!store.Works.TryGetValue(workId, out var w) || !store.Flows.TryGetValue(w.ParentId, out var f))
            return null;
        return FSharpOption<Guid>.Some(f.ParentId);
    }

    /// <summary>A work that is a copy resolves to its original; any other id resolves to itself.</summary>
    public static Guid resolveOriginalWorkId(Guid workId, DsStore store) =>
        store.Works.TryGetValue(workId, out var w) && w.OriginalId != null ? w.OriginalId.Value : workId;

    /// <summary>A call that is a copy resolves to its original; any other id resolves to itself.</summary>
    public static Guid resolveOriginalCallId(Guid callId, DsStore store) =>
        store.Calls.TryGetValue(callId, out var c) && c.OriginalId != null ? c.OriginalId.Value : callId;
}

public static class StoreHierarchyQueries
{
    /// <summary>
    /// The parent of an entity: the project holding a system, the call listing an ApiCall, the ParentId
    /// of the others. None for a project, an unknown id or a system no project holds.
    /// </summary>
    public static FSharpOption<Guid> parentIdOf(DsStore store, EntityKind kind, Guid id)
    {
        DsChild e = null;
        switch (kind)
        {
            case EntityKind.System:
                foreach (var p in store.Projects.Values)
                    if (p.ActiveSystemIds.Contains(id) || p.PassiveSystemIds.Contains(id))
                        return FSharpOption<Guid>.Some(p.Id);
                return null;
            case EntityKind.ApiCall:
                foreach (var c in store.Calls.Values)
                    if (c.ApiCalls.Exists(a => a.Id == id))
                        return FSharpOption<Guid>.Some(c.Id);
                return null;
            case EntityKind.Flow: e = find(store.Flows, id); break;
            case EntityKind.Work: e = find(store.Works, id); break;
            case EntityKind.Call: e = find(store.Calls, id); break;
            case EntityKind.ApiDef: e = find(store.ApiDefs, id); break;
            case EntityKind.ArrowWork: e = find(store.ArrowWorks, id); break;
            case EntityKind.ArrowCall: e = find(store.ArrowCalls, id); break;
        }
        return e == null ? null : FSharpOption<Guid>.Some(e.ParentId);
    }

    static DsChild find<T>(Dictionary<Guid, T> d, Guid id) where T : DsChild =>
        d.TryGetValue(id, out var v) ? v : null;
}
