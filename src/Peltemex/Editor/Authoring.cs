/*
 * Edits Work, Call and Project entities held in a DsStore. Each Work and Call setter gives
 * setProperty a lookup, a getter, a setter and an event factory. setProperty finds the entity and
 * compares its current value with the new one. Only when they differ does it route the assignment
 * through StoreAuthoring.trackMutate and then raise EventRaised. setTokenSpecs goes straight to
 * trackMutate, with no comparison and no event.
 */
using System;
using System.Collections.Generic;
using Peltemex.Core;
using Peltemex.Store;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Editor;

/// <summary>
/// Domain-specific authoring operations built on StoreAuthoring.
/// </summary>
public static class Authoring
{
    /// <summary>Raised after a setter changed an entity.</summary>
    public static event Action<EditorEvent> EventRaised;

    // An unknown id or an unchanged value records nothing and raises no event.
    static void setProperty<E, T>(Guid id, DsStore store, Dictionary<Guid, E> entities, T value, Func<Guid, DsStore, FSharpOption<E>> tryGet,
                                  Func<E, T> getProp, Action<E, T> setProp, Func<Guid, EditorEvent> toEvent)
    {
        var entity = tryGet(id, store);
        // A missing entity arrives as a null FSharpOption, because F# represents None as null.
        // Equals is the static object overload, so values are boxed and FSharpOption values
        // compare by content. Setting Period to Some 5s when it already holds Some 5s returns
        // here.
        if (entity == null || Equals(getProp(entity.Value), value)) return;
        // The assignment runs inside trackMutate rather than directly on the entity. FromAction
        // turns the lambda into the F# function that trackMutate takes.
        StoreAuthoring.trackMutate(store, entities, id, FuncConvert.FromAction<E>(e => setProp(e, value)));
        // Raised only after the mutation. Handlers receive just the id, not the old or new value.
        EventRaised?.Invoke(toEvent(id));
    }

    /// <summary>
    /// Binds the Works dictionary so each Work setter supplies only its lambdas; setCallProperty
    /// does the same with Calls.
    /// </summary>
    static void setWorkProperty<T>(Guid id, DsStore store, T value, Func<Guid, DsStore, FSharpOption<Work>> tryGet,
                                   Func<Work, T> getProp, Action<Work, T> setProp, Func<Guid, EditorEvent> toEvent) =>
        setProperty(id, store, store.Works, value, tryGet, getProp, setProp, toEvent);

    static void setCallProperty<T>(Guid id, DsStore store, T value, Func<Guid, DsStore, FSharpOption<Call>> tryGet,
                                   Func<Call, T> getProp, Action<Call, T> setProp, Func<Guid, EditorEvent> toEvent) =>
        setProperty(id, store, store.Calls, value, tryGet, getProp, setProp, toEvent);

    // ================================================================
    // Work property setters
    // ================================================================

    public static void setWorkPeriod(Guid id, DsStore store, FSharpOption<TimeSpan> value) =>
        setWorkProperty(
            id, store,
            value,
            (workId, st) => DsQuery.getWork(workId, st),
            w => w.Properties.Period,
            (w, v) => w.Properties.Period = v,
            workId => EditorEvent.NewWorkPropsChanged(workId));

    public static void setWorkIsFinished(Guid id, DsStore store, bool value)
    {
        // This getter feeds setProperty's equality check, so setting IsFinished to its current
        // value raises no WorkPropsChanged.
        Func<Work, bool> getProp = w => w.Properties.IsFinished;

        setWorkProperty(
            id, store,
            value,
            (workId, st) => DsQuery.getWork(workId, st),
            getProp,
            (w, v) => w.Properties.IsFinished = v,
            workId => EditorEvent.NewWorkPropsChanged(workId));
    }

    public static void setWorkTokenRole(Guid id, DsStore store, TokenRole value)
    {
        Func<Work, TokenRole> getProp = w => w.TokenRole;

        setWorkProperty(
            id, store,
            value,
            (workId, st) => DsQuery.getWork(workId, st),
            getProp,
            (w, v) => w.TokenRole = v,
            workId => EditorEvent.NewWorkPropsChanged(workId));
    }

    // ================================================================
    // Call property setters
    // ================================================================

    public static void setCallTimeout(Guid id, DsStore store, FSharpOption<TimeSpan> value) =>
        setCallProperty(
            id, store,
            value,
            (callId, st) => DsQuery.getCall(callId, st),
            c => c.Properties.Timeout,
            (c, v) => c.Properties.Timeout = v,
            callId => EditorEvent.NewCallPropsChanged(callId));

    // ================================================================
    // Project property setters
    // ================================================================

    /// <summary>
    /// Replace the entire token spec list for the given project.
    /// </summary>
    public static void setTokenSpecs(Peltemex.Store.DsStore store,
                                     FSharpList<Peltemex.Core.TokenSpec> specList,
                                     Peltemex.Core.Project project)
    {
        // Unlike the Work and Call setters, this replaces the list even when it is unchanged and
        // raises no EventRaised. project.Id, not the passed project object, selects which stored
        // entity is mutated.
        StoreAuthoring.trackMutate<Peltemex.Core.Project>(
            store, store.Projects, project.Id,
            FuncConvert.FromFunc<Peltemex.Core.Project, Unit>(p =>
            {
                // Clearing first leaves TokenSpecs holding exactly the elements of specList.
                p.TokenSpecs.Clear();
                var ptr = specList;
                // An F# list ends in an empty node whose TailOrNull is null. The loop therefore
                // copies every element in order and stops before that node. An empty specList just
                // leaves TokenSpecs cleared.
                while (ptr.TailOrNull != null)
                {
                    p.TokenSpecs.Add(ptr.HeadOrDefault);
                    ptr = ptr.TailOrNull;
                }
                // null is how C# returns F# Unit, which the FromFunc signature requires.
                return null;
            }));
    }
}
