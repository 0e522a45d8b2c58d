/*
 * Function objects that the editor panels hand to F# list and store code. Each subclasses
 * FSharpFunc, keeps its captured inputs in public fields set once by the constructor, and does its
 * work in Invoke. The mappers that capture nothing (ApiDef to panel item, Work to dropdown item,
 * system to Id, device label) share one static Instance; the others are built per use around a
 * DsStore and the values they need. Query closures read lists through DsQuery. Action closures
 * take Unit and, when invoked, add, mutate, replace or remove store data, returning null as F#
 * unit. SystemToDeviceOptions and CallToApiCallItems build their lists from the smaller closures.
 */
namespace Closures
{
    using Peltemex.Core;
    using Peltemex.Store;
    using Queries = Peltemex.Store.DsQuery;
    using Peltemex.Editor;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;

    internal static class PanelClosures
    {
        [Serializable]
        internal sealed class ApiDefToPanelItem : FSharpFunc<ApiDef, ApiDefPanelItem>
        {
            [DebuggerNonUserCode]
            internal ApiDefToPanelItem()
            {
            }

            public override ApiDefPanelItem Invoke(ApiDef apiDef)
            {
                // Delegates entirely to PanelApiDefOps.toApiDefPanelItem, so the shape of the
                // panel item is decided there and not here.
                return PanelApiDefOps.toApiDefPanelItem(apiDef);
            }

            /// <summary>
            /// The closure has no fields, so this single shared object can serve every use instead
            /// of a new one per call.
            /// </summary>
            internal static readonly PanelClosures.ApiDefToPanelItem Instance = new PanelClosures.ApiDefToPanelItem();
        }

        [Serializable]
        internal sealed class WorkToDropdownItem : FSharpFunc<Work, WorkDropdownItem>
        {
            [DebuggerNonUserCode]
            internal WorkToDropdownItem()
            {
            }

            public override WorkDropdownItem Invoke(Work work)
            {
                // Only the Work's Id and Name are copied into the item; the third constructor
                // argument is passed as null.
                return new WorkDropdownItem(work.Id, work.Name, null);
            }

            internal static readonly PanelClosures.WorkToDropdownItem Instance = new PanelClosures.WorkToDropdownItem();
        }

        [Serializable]
        internal sealed class FlowToWorks : FSharpFunc<Flow, FSharpList<Work>>
        {
            /// <summary>
            /// Held by reference and read only inside Invoke, so the query sees the store's
            /// contents at call time, not at construction.
            /// </summary>
            public DsStore store;

            [DebuggerNonUserCode]
            internal FlowToWorks(DsStore store)
            {
                this.store = store;
            }

            public override FSharpList<Work> Invoke(Flow flow)
            {
                // The lookup uses flow.Id alone, so the result comes from the store's data rather
                // than from fields on the Flow object.
                return Queries.worksOf(flow.Id, store);
            }
        }

        [Serializable]
        internal sealed class TrackAddApiDef : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public ApiDef apiDef;

            [DebuggerNonUserCode]
            internal TrackAddApiDef(DsStore store, ApiDef apiDef)
            {
                this.store = store;
                this.apiDef = apiDef;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Passes the store, its ApiDefs collection and the captured ApiDef to trackAdd;
                // the null return is how F# represents unit.
                StoreAuthoring.trackAdd<ApiDef>(store, store.ApiDefs, apiDef);
                return null;
            }
        }

        [Serializable]
        internal sealed class ApiDefUpdate : FSharpFunc<ApiDef, Unit>
        {
            public string newName;
            public ApiDefActionType actionType;
            public FSharpOption<Guid> txGuid;
            public FSharpOption<Guid> rxGuid;

            [DebuggerNonUserCode]
            internal ApiDefUpdate(string newName, ApiDefActionType actionType, FSharpOption<Guid> txGuid, FSharpOption<Guid> rxGuid)
            {
                this.newName = newName;
                this.actionType = actionType;
                this.txGuid = txGuid;
                this.rxGuid = rxGuid;
            }

            /// <summary>
            /// Overwrites all four fields with the captured values, with no skipping of unchanged
            /// ones; a None (null) txGuid or rxGuid clears that Guid rather than keeping the old
            /// one.
            /// </summary>
            public override Unit Invoke(ApiDef d)
            {
                d.Name = newName;
                d.ApiDefActionType = actionType;
                d.TxGuid = txGuid;
                d.RxGuid = rxGuid;
                return null;
            }
        }

        [Serializable]
        internal sealed class TrackMutateApiDef : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public Guid apiDefId;
            public string newName;
            public ApiDefActionType actionType;
            public FSharpOption<Guid> txGuid;
            public FSharpOption<Guid> rxGuid;

            [DebuggerNonUserCode]
            internal TrackMutateApiDef(DsStore store, Guid apiDefId, string newName, ApiDefActionType actionType, FSharpOption<Guid> txGuid, FSharpOption<Guid> rxGuid)
            {
                this.store = store;
                this.apiDefId = apiDefId;
                this.newName = newName;
                this.actionType = actionType;
                this.txGuid = txGuid;
                this.rxGuid = rxGuid;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // A fresh ApiDefUpdate is built on each Invoke from the captured values, and the
                // target is named by apiDefId within store.ApiDefs rather than by an ApiDef
                // object.
                StoreAuthoring.trackMutate<ApiDef>(store, store.ApiDefs, apiDefId, new PanelClosures.ApiDefUpdate(newName, actionType, txGuid, rxGuid));
                return null;
            }
        }

        [Serializable]
        internal sealed class ProjectToPassiveSystems : FSharpFunc<Project, FSharpList<DsSystem>>
        {
            public DsStore store;

            [DebuggerNonUserCode]
            internal ProjectToPassiveSystems(DsStore store)
            {
                this.store = store;
            }

            public override FSharpList<DsSystem> Invoke(Project p)
            {
                // Passive systems are looked up by the project's Id through
                // DsQuery.passiveSystemsOf; nothing else on the Project is read.
                return Queries.passiveSystemsOf(p.Id, store);
            }
        }

        [Serializable]
        internal sealed class DeviceApiDefLabel : FSharpFunc<DeviceApiDefOption, string>
        {
            [DebuggerNonUserCode]
            internal DeviceApiDefLabel()
            {
            }

            public override string Invoke(DeviceApiDefOption item)
            {
                // Joins the two names with a dot: deviceName "Robot1" and apiDefName "Pick" give
                // "Robot1.Pick"; an empty device name still keeps the dot, giving ".Pick".
                return item.deviceName + "." + item.apiDefName;
            }

            internal static readonly PanelClosures.DeviceApiDefLabel Instance = new PanelClosures.DeviceApiDefLabel();
        }

        [Serializable]
        internal sealed class ApiDefToDeviceOption : FSharpFunc<ApiDef, DeviceApiDefOption>
        {
            /// <summary>
            /// The owning system, captured so that every option this closure builds carries that
            /// system's Name as its device name.
            /// </summary>
            public DsSystem system;

            [DebuggerNonUserCode]
            internal ApiDefToDeviceOption(DsSystem system)
            {
                this.system = system;
            }

            public override DeviceApiDefOption Invoke(ApiDef apiDef)
            {
                // Only the ApiDef's Id and Name plus the captured system's Name go into the
                // option.
                return new DeviceApiDefOption(apiDef.Id, system.Name, apiDef.Name);
            }
        }

        [Serializable]
        internal sealed class SystemToDeviceOptions : FSharpFunc<DsSystem, FSharpList<DeviceApiDefOption>>
        {
            public DsStore store;

            [DebuggerNonUserCode]
            internal SystemToDeviceOptions(DsStore store)
            {
                this.store = store;
            }

            public override FSharpList<DeviceApiDefOption> Invoke(DsSystem system)
            {
                // A new ApiDefToDeviceOption is made for each system so its options carry that
                // system's name; option order follows the list DsQuery.apiDefsOf returns.
                return ListModule.Map<ApiDef, DeviceApiDefOption>(new PanelClosures.ApiDefToDeviceOption(system), Queries.apiDefsOf(system.Id, store));
            }
        }

        [Serializable]
        internal sealed class SystemToId : FSharpFunc<DsSystem, Guid>
        {
            [DebuggerNonUserCode]
            internal SystemToId()
            {
            }

            public override Guid Invoke(DsSystem s)
            {
                return s.Id;
            }

            internal static readonly PanelClosures.SystemToId Instance = new PanelClosures.SystemToId();
        }

        [Serializable]
        internal sealed class CallToApiCallItems : FSharpFunc<Call, FSharpList<CallApiCallPanelItem>>
        {
            public DsStore store;

            [DebuggerNonUserCode]
            internal CallToApiCallItems(DsStore store)
            {
                this.store = store;
            }

            /// <summary>
            /// One item per ApiCall of the call, in list order; the label is "device.apiDef" from the
            /// store at Invoke time, "" when the ApiCall names no ApiDef found there.
            /// </summary>
            public override FSharpList<CallApiCallPanelItem> Invoke(Call call)
            {
                // ListModule.OfSeq forces the lazy Select at once, so the store lookups below run
                // exactly once per ApiCall during Invoke rather than on each later enumeration.
                return ListModule.OfSeq(System.Linq.Enumerable.Select(call.ApiCalls, ac =>
                {
                    // An FSharpOption None is null, so an ApiCall without an ApiDefId skips the
                    // lookup and goes on with no ApiDef.
                    FSharpOption<ApiDef> apiDef = ac.ApiDefId == null ? null : Queries.getApiDef(ac.ApiDefId.Value, store);
                    // The device name is the Name of the system keyed by the ApiDef's ParentId; if
                    // that key is absent, device is "", so an ApiDef named "Pick" gets the label
                    // ".Pick".
                    string device = apiDef == null || !store.Systems.TryGetValue(apiDef.Value.ParentId, out var sys) ? "" : sys.Name;
                    // Reuses DeviceApiDefLabel so these labels match the text of the device
                    // options that SystemToDeviceOptions builds.
                    string label = apiDef == null ? "" : DeviceApiDefLabel.Instance.Invoke(new DeviceApiDefOption(apiDef.Value.Id, device, apiDef.Value.Name));
                    return new CallApiCallPanelItem(ac.Id, ac.Name, ac.ApiDefId, label, ac.InTag, ac.OutTag);
                }));
            }
        }

        [Serializable]
        internal sealed class ApiCallIdMatcher : FSharpFunc<ApiCall, bool>
        {
            public Guid apiCallId;

            [DebuggerNonUserCode]
            internal ApiCallIdMatcher(Guid apiCallId)
            {
                this.apiCallId = apiCallId;
            }

            /// <summary>
            /// Predicate for list searches that is true only for the ApiCall whose Id equals the
            /// captured apiCallId.
            /// </summary>
            public override bool Invoke(ApiCall apiCall)
            {
                return apiCall.Id == apiCallId;
            }
        }

        [Serializable]
        internal sealed class AddApiCallAction : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public Call call;
            public ApiCall apiCall;

            [DebuggerNonUserCode]
            internal AddApiCallAction(DsStore store, Call call, ApiCall apiCall)
            {
                this.store = store;
                this.call = call;
                this.apiCall = apiCall;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Delegates to DirectPanelOps.addApiCallToStore with the store, the captured call
                // and the ApiCall.
                DirectPanelOps.addApiCallToStore(store, call, apiCall);
                return null;
            }
        }

        [Serializable]
        internal sealed class ReplaceApiCallAction : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public Guid apiCallId;
            public Call call;
            public ApiCall updated;

            [DebuggerNonUserCode]
            internal ReplaceApiCallAction(DsStore store, Guid apiCallId, Call call, ApiCall updated)
            {
                this.store = store;
                this.apiCallId = apiCallId;
                this.call = call;
                this.updated = updated;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Removal by apiCallId runs before the add, so when updated carries the same Id,
                // the old entry is taken out before the new one goes in.
                DirectPanelOps.removeApiCallFromStore(store, call, apiCallId);
                DirectPanelOps.addApiCallToStore(store, call, updated);
                return null;
            }
        }

        [Serializable]
        internal sealed class RemoveApiCallAction : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public Guid apiCallId;
            public Call call;

            [DebuggerNonUserCode]
            internal RemoveApiCallAction(DsStore store, Guid apiCallId, Call call)
            {
                this.store = store;
                this.apiCallId = apiCallId;
                this.call = call;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Removal needs only the call and the Id, so no ApiCall object is captured for
                // this action.
                DirectPanelOps.removeApiCallFromStore(store, call, apiCallId);
                return null;
            }
        }
    }
}
