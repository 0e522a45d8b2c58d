using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control; // LazyExtensions.Create

namespace Peltemex.Core.Store;

[AutoOpen]
public static class StoreHierarchyIndexBuilder
{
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
