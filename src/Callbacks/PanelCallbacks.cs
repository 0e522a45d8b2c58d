/*
 * Wraps editor-panel logic as F# function objects (FSharpFunc subclasses) so F# code can call it:
 * mappers from core objects to panel and dropdown items, store queries, and unit-to-unit actions
 * that edit the store. Mappers that need no input keep one shared Instance. The others copy their
 * inputs into public fields when built and use them only when Invoke runs, so queries read the
 * store as it is at that moment. UpdateApiDefAction passes an ApplyApiDefEdits closure, together
 * with the target id, to StoreAuthoring.trackMutate. Every action returns null, which is how F#
 * represents unit.
 */
using System;
using Microsoft.FSharp.Core;
using Peltemex.Editor;

namespace Callbacks
{
    internal static class PanelCallbacks
    {
        [Serializable]
        internal sealed class ApiDefToPanelItem : FSharpFunc<Peltemex.Core.ApiDef, Peltemex.Editor.ApiDefPanelItem>
        {
            internal ApiDefToPanelItem()
            {
            }

            /// <summary>
            /// Conversion is left entirely to PanelApiDefOps.toApiDefPanelItem, so this class only
            /// adapts that function to the FSharpFunc shape.
            /// </summary>
            public override Peltemex.Editor.ApiDefPanelItem Invoke(Peltemex.Core.ApiDef apiDef)
            {
                return Peltemex.Editor.PanelApiDefOps.toApiDefPanelItem(apiDef);
            }

            internal static readonly PanelCallbacks.ApiDefToPanelItem Instance = new PanelCallbacks.ApiDefToPanelItem();
        }

        [Serializable]
        internal sealed class WorkToDropdownItem : FSharpFunc<Peltemex.Core.Work, Peltemex.Editor.WorkDropdownItem>
        {
            internal WorkToDropdownItem()
            {
            }

            public override Peltemex.Editor.WorkDropdownItem Invoke(Peltemex.Core.Work work)
            {
                // Only Id and Name are read from the Work. The third constructor argument is
                // always null here.
                return new Peltemex.Editor.WorkDropdownItem(work.Id, work.Name, null);
            }

            internal static readonly PanelCallbacks.WorkToDropdownItem Instance = new PanelCallbacks.WorkToDropdownItem();
        }

        [Serializable]
        internal sealed class FlowWorksQuery : FSharpFunc<Peltemex.Core.Flow, Microsoft.FSharp.Collections.FSharpList<Peltemex.Core.Work>>
        {
            /// <summary>
            /// The store is captured at construction, but worksOf runs against it only when Invoke
            /// is called.
            /// </summary>
            public Peltemex.Store.DsStore store;

            internal FlowWorksQuery(Peltemex.Store.DsStore store)
            {
                this.store = store;
            }

            public override Microsoft.FSharp.Collections.FSharpList<Peltemex.Core.Work> Invoke(Peltemex.Core.Flow flow)
            {
                // The lookup uses only the flow's Id.
                return Peltemex.Store.DsQuery.worksOf(flow.Id, store);
            }
        }

        [Serializable]
        internal sealed class TrackAddApiDef : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Captured so the add can be deferred until the action is invoked. Constructing the
            /// object changes nothing in the store.
            /// </summary>
            public Peltemex.Store.DsStore store;
            public Peltemex.Core.ApiDef apiDef;

            internal TrackAddApiDef(Peltemex.Store.DsStore store, Peltemex.Core.ApiDef apiDef)
            {
                this.store = store;
                this.apiDef = apiDef;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // Passes store.ApiDefs as the target collection, so the new ApiDef is added
                // through the tracked authoring path.
                Peltemex.Editor.StoreAuthoring.trackAdd(store, store.ApiDefs, apiDef);
                return null;
            }
        }

        [Serializable]
        internal sealed class ApplyApiDefEdits : FSharpFunc<Peltemex.Core.ApiDef, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Edited values held for ApplyApiDefEdits.Invoke, which copies them onto whichever
            /// ApiDef it is handed.
            /// </summary>
            public string newName;
            public bool isPush;
            public FSharpOption<Guid> txGuid;
            public FSharpOption<Guid> rxGuid;
            public int period;
            public FSharpOption<string> description;

            internal ApplyApiDefEdits(string newName, bool isPush, FSharpOption<Guid> txGuid, FSharpOption<Guid> rxGuid, int period, FSharpOption<string> description)
            {
                this.newName = newName;
                this.isPush = isPush;
                this.txGuid = txGuid;
                this.rxGuid = rxGuid;
                this.period = period;
                this.description = description;
            }

            /// <summary>
            /// Overwrites the name and all five property fields unconditionally. A None option
            /// replaces any existing value, and period is copied as given with no range check.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Peltemex.Core.ApiDef d)
            {
                d.Name = this.newName;
                d.Properties.IsPush = this.isPush;
                d.Properties.TxGuid = this.txGuid;
                d.Properties.RxGuid = this.rxGuid;
                d.Properties.Period = this.period;
                d.Properties.Description = this.description;
                return null;
            }
        }

        [Serializable]
        internal sealed class UpdateApiDefAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            public Peltemex.Store.DsStore store;
            public Guid apiDefId;
            public string newName;
            public bool isPush;
            public FSharpOption<Guid> txGuid;
            public FSharpOption<Guid> rxGuid;
            public int period;
            public FSharpOption<string> description;

            internal UpdateApiDefAction(Peltemex.Store.DsStore store, Guid apiDefId, string newName, bool isPush, FSharpOption<Guid> txGuid, FSharpOption<Guid> rxGuid, int period, FSharpOption<string> description)
            {
                this.store = store;
                this.apiDefId = apiDefId;
                this.newName = newName;
                this.isPush = isPush;
                this.txGuid = txGuid;
                this.rxGuid = rxGuid;
                this.period = period;
                this.description = description;
            }

            /// <summary>
            /// The ApplyApiDefEdits closure is built from the captured values at call time and
            /// handed to trackMutate together with apiDefId. The id picks the ApiDef, and the
            /// closure edits it.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                Peltemex.Editor.StoreAuthoring.trackMutate(store, store.ApiDefs, this.apiDefId, new PanelCallbacks.ApplyApiDefEdits(this.newName, this.isPush, this.txGuid, this.rxGuid, this.period, this.description));
                return null;
            }
        }

        [Serializable]
        internal sealed class ProjectPassiveSystemsQuery : FSharpFunc<Peltemex.Core.Project, Microsoft.FSharp.Collections.FSharpList<Peltemex.Core.DsSystem>>
        {
            public Peltemex.Store.DsStore store;

            internal ProjectPassiveSystemsQuery(Peltemex.Store.DsStore store)
            {
                this.store = store;
            }

            public override Microsoft.FSharp.Collections.FSharpList<Peltemex.Core.DsSystem> Invoke(Peltemex.Core.Project p)
            {
                // Delegates to DsQuery.passiveSystemsOf using only the project's Id. The list
                // comes back exactly as that query returns it.
                return Peltemex.Store.DsQuery.passiveSystemsOf(p.Id, store);
            }
        }

        [Serializable]
        internal sealed class DeviceApiDefOptionLabel : FSharpFunc<Peltemex.Editor.DeviceApiDefOption, string>
        {
            internal DeviceApiDefOptionLabel()
            {
            }

            public override string Invoke(Peltemex.Editor.DeviceApiDefOption item)
            {
                // Joins the two names with a dot. For example, deviceName "Pump" and apiDefName
                // "Start" give the label "Pump.Start".
                return item.deviceName + "." + item.apiDefName;
            }

            internal static readonly PanelCallbacks.DeviceApiDefOptionLabel Instance = new PanelCallbacks.DeviceApiDefOptionLabel();
        }

        [Serializable]
        internal sealed class ApiDefToDeviceOption : FSharpFunc<Peltemex.Core.ApiDef, Peltemex.Editor.DeviceApiDefOption>
        {
            /// <summary>
            /// The owning system, used only for its Name, so every option made by this instance
            /// carries the same device name.
            /// </summary>
            public Peltemex.Core.DsSystem system;

            internal ApiDefToDeviceOption(Peltemex.Core.DsSystem system)
            {
                this.system = system;
            }

            public override Peltemex.Editor.DeviceApiDefOption Invoke(Peltemex.Core.ApiDef apiDef)
            {
                // The option keeps the ApiDef's Id for selection, while the labels come from the
                // system name and the ApiDef name.
                return new Peltemex.Editor.DeviceApiDefOption(apiDef.Id, system.Name, apiDef.Name);
            }
        }

        [Serializable]
        internal sealed class SystemToDeviceOptions : FSharpFunc<Peltemex.Core.DsSystem, Microsoft.FSharp.Collections.FSharpList<Peltemex.Editor.DeviceApiDefOption>>
        {
            public Peltemex.Store.DsStore store;

            internal SystemToDeviceOptions(Peltemex.Store.DsStore store)
            {
                this.store = store;
            }

            public override Microsoft.FSharp.Collections.FSharpList<Peltemex.Editor.DeviceApiDefOption> Invoke(Peltemex.Core.DsSystem system)
            {
                // List.map keeps the order of apiDefsOf. For a system "Pump" with ApiDefs Start
                // and Stop, it yields two options whose labels read "Pump.Start" and "Pump.Stop".
                // A system with no ApiDefs yields an empty list.
                return Microsoft.FSharp.Collections.ListModule.Map(
                    new PanelCallbacks.ApiDefToDeviceOption(system),
                    Peltemex.Store.DsQuery.apiDefsOf(system.Id, store));
            }
        }

        [Serializable]
        internal sealed class SystemToId : FSharpFunc<Peltemex.Core.DsSystem, Guid>
        {
            internal SystemToId()
            {
            }

            public override Guid Invoke(Peltemex.Core.DsSystem s)
            {
                return s.Id;
            }

            internal static readonly PanelCallbacks.SystemToId Instance = new PanelCallbacks.SystemToId();
        }

        [Serializable]
        internal sealed class CallToApiCallPanelItems : FSharpFunc<Peltemex.Core.Call, Microsoft.FSharp.Collections.FSharpList<Peltemex.Editor.CallApiCallPanelItem>>
        {
            public Peltemex.Store.DsStore store;

            internal CallToApiCallPanelItems(Peltemex.Store.DsStore store)
            {
                this.store = store;
            }
        }

        [Serializable]
        internal sealed class ApiCallHasId : FSharpFunc<Peltemex.Core.ApiCall, bool>
        {
            public Guid apiCallId;

            internal ApiCallHasId(Guid apiCallId)
            {
                this.apiCallId = apiCallId;
            }

            public override bool Invoke(Peltemex.Core.ApiCall apiCall)
            {
                // F# generic equality on two Guids compares them by value, so this is true exactly
                // when the ApiCall's Id equals the captured id.
                return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(apiCall.Id, apiCallId);
            }
        }

        [Serializable]
        internal sealed class AddApiCallAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            public Peltemex.Store.DsStore store;
            public Peltemex.Core.Call call;
            public Peltemex.Core.ApiCall apiCall;

            internal AddApiCallAction(Peltemex.Store.DsStore store, Peltemex.Core.Call call, Peltemex.Core.ApiCall apiCall)
            {
                this.store = store;
                this.call = call;
                this.apiCall = apiCall;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // The add is delegated to DirectPanelOps.addApiCallToStore. The Call and ApiCall
                // objects are the ones captured at construction.
                DirectPanelOps.addApiCallToStore(store, call, apiCall);
                return null;
            }
        }

        [Serializable]
        internal sealed class ReplaceApiCallAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            public Peltemex.Store.DsStore store;
            public Guid apiCallId;
            public Peltemex.Core.Call call;
            public Peltemex.Core.ApiCall updated;

            internal ReplaceApiCallAction(Peltemex.Store.DsStore store, Guid apiCallId, Peltemex.Core.Call call, Peltemex.Core.ApiCall updated)
            {
                this.store = store;
                this.apiCallId = apiCallId;
                this.call = call;
                this.updated = updated;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // The old entry is removed by the captured id before the updated object is added.
                // These are two separate calls, so if the add throws, the old ApiCall is already
                // gone.
                DirectPanelOps.removeApiCallFromStore(this.store, this.call, this.apiCallId);
                DirectPanelOps.addApiCallToStore(this.store, this.call, this.updated);
                return null;
            }
        }

        [Serializable]
        internal sealed class RemoveApiCallAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            public Peltemex.Store.DsStore store;
            public Guid apiCallId;
            public Peltemex.Core.Call call;

            internal RemoveApiCallAction(Peltemex.Store.DsStore store, Guid apiCallId, Peltemex.Core.Call call)
            {
                this.store = store;
                this.apiCallId = apiCallId;
                this.call = call;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // The ApiCall is identified only by apiCallId within the captured Call.
                DirectPanelOps.removeApiCallFromStore(this.store, this.call, this.apiCallId);
                return null;
            }
        }
    }
}
