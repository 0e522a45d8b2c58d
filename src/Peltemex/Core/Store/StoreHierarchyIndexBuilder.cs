/*
 * Builds parent-to-children lookup tables over a DsStore, one for each element kind, each grouped
 * by the element's ParentId through StoreIndex.groupBy. Each table is wrapped in a Lazy, so it is
 * built from the store's contents only when its Value is first read. Later reads reuse that same
 * dictionary, so store changes made after that first read do not appear in it. A dictionary holds
 * keys only for parents that have at least one child, and StoreIndex.find and findSeq return an
 * empty result for any other parent.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control; // LazyExtensions.Create
using Peltemex.Store;

namespace Peltemex.Core.Store;

/// <summary>
/// Children of each parent, built on first use: flows by system, works by flow, calls by work,
/// ApiDefs by system, work arrows by system and call arrows by work.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class StoreHierarchyIndex
{
    /// <summary>
    /// Stores the lazies as given; none of them is forced here, so building an index costs nothing
    /// until a table is read.
    /// </summary>
    public StoreHierarchyIndex(Lazy<Dictionary<Guid, List<Flow>>> flowsBySystem, Lazy<Dictionary<Guid, List<Work>>> worksByFlow,
        Lazy<Dictionary<Guid, List<Call>>> callsByWork, Lazy<Dictionary<Guid, List<ApiDef>>> apiDefsBySystem,
        Lazy<Dictionary<Guid, List<ArrowBetweenWorks>>> arrowWorksBySystem, Lazy<Dictionary<Guid, List<ArrowBetweenCalls>>> arrowCallsByWork)
    {
        FlowsBySystem = flowsBySystem;
        WorksByFlow = worksByFlow;
        CallsByWork = callsByWork;
        ApiDefsBySystem = apiDefsBySystem;
        ArrowWorksBySystem = arrowWorksBySystem;
        ArrowCallsByWork = arrowCallsByWork;
    }

    public Lazy<Dictionary<Guid, List<Flow>>> FlowsBySystem { get; }
    public Lazy<Dictionary<Guid, List<Work>>> WorksByFlow { get; }
    public Lazy<Dictionary<Guid, List<Call>>> CallsByWork { get; }
    public Lazy<Dictionary<Guid, List<ApiDef>>> ApiDefsBySystem { get; }
    public Lazy<Dictionary<Guid, List<ArrowBetweenWorks>>> ArrowWorksBySystem { get; }
    public Lazy<Dictionary<Guid, List<ArrowBetweenCalls>>> ArrowCallsByWork { get; }
}

/// <summary>
/// Lets F# code that opens the namespace call buildHierarchyIndex without naming this class.
/// </summary>
[AutoOpen]
public static class StoreHierarchyIndexBuilder
{
    /// <summary>
    /// Each table closes over store and reads its collection only when forced, so tables forced at
    /// different times can reflect different store states. Lists keep the order of the collection's
    /// Values; for example, works w1, w2 and w3 with parents F1, F2 and F1 give {F1: [w1, w3], F2:
    /// [w2]}.
    /// </summary>
    public static StoreHierarchyIndex buildHierarchyIndex(DsStore store) =>
        new StoreHierarchyIndex(
            LazyExtensions.Create(
                FuncConvert.FromFunc<Unit, Dictionary<Guid, List<Flow>>>(
                    _ => StoreIndex.groupBy<Flow>(FuncConvert.FromFunc<Flow, Guid>(f => f.ParentId), store.Flows.Values))),
            LazyExtensions.Create(
                FuncConvert.FromFunc<Unit, Dictionary<Guid, List<Work>>>(
                    _ => StoreIndex.groupBy<Work>(FuncConvert.FromFunc<Work, Guid>(w => w.ParentId), store.Works.Values))),
            LazyExtensions.Create(
                FuncConvert.FromFunc<Unit, Dictionary<Guid, List<Call>>>(
                    _ => StoreIndex.groupBy<Call>(FuncConvert.FromFunc<Call, Guid>(c => c.ParentId), store.Calls.Values))),
            LazyExtensions.Create(
                FuncConvert.FromFunc<Unit, Dictionary<Guid, List<ApiDef>>>(
                    _ => StoreIndex.groupBy<ApiDef>(FuncConvert.FromFunc<ApiDef, Guid>(d => d.ParentId), store.ApiDefs.Values))),
            LazyExtensions.Create(
                FuncConvert.FromFunc<Unit, Dictionary<Guid, List<ArrowBetweenWorks>>>(
                    _ => StoreIndex.groupBy<ArrowBetweenWorks>(FuncConvert.FromFunc<ArrowBetweenWorks, Guid>(a => a.ParentId), store.ArrowWorks.Values))),
            LazyExtensions.Create(
                FuncConvert.FromFunc<Unit, Dictionary<Guid, List<ArrowBetweenCalls>>>(
                    _ => StoreIndex.groupBy<ArrowBetweenCalls>(FuncConvert.FromFunc<ArrowBetweenCalls, Guid>(a => a.ParentId), store.ArrowCalls.Values))));
}
