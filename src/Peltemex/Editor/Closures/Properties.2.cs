/*
 * Property-panel support: TryCreateIOTag builds an optional IOTag, and the closure classes write
 * project properties, a system's type and an ApiCall's IO tags. Each Mutate action keeps the
 * store, the target and the new values, and when invoked calls StoreAuthoring.trackMutate with the
 * store collection, the target id and an updater closure. trackMutate passes the entity to that
 * closure, which then writes the values onto it. Text fields go through DirectPanelOps.toOpt
 * before being stored. ApplyCallApiCallTag finds one ApiCall inside a Call by id and throws if it
 * is not there.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Peltemex.Core;
using Peltemex.Store;
using Peltemex.Editor;

namespace Peltemex.Editor.Closures
{
    internal static class Properties
    {
        /// Build IOTag from name + address; returns None if either is empty.
        internal static Microsoft.FSharp.Core.FSharpOption<IOTag> TryCreateIOTag(string name, string addr)
        {
            Microsoft.FSharp.Core.FSharpOption<string> nOpt = Peltemex.Editor.DirectPanelOps.toOpt(name);
            Microsoft.FSharp.Core.FSharpOption<string> aOpt = Peltemex.Editor.DirectPanelOps.toOpt(addr);
            // F# None is represented as null, so this null test is the None check for each option.
            if (nOpt == null || aOpt == null)
            {
                return null;
            }
            // A tag is built only when both options hold values, so the result never has a missing
            // name or address.
            IOTag tag = new IOTag();
            tag.Name = nOpt.Value;
            tag.Address = aOpt.Value;
            return FSharpOption<IOTag>.Some(tag);
        }

        [Serializable]
        internal sealed class ProjectPropertiesUpdater : FSharpFunc<Peltemex.Core.Project, Microsoft.FSharp.Core.Unit>
        {
            public string iriPrefix;
            public string globalAssetId;
            public string author;
            public string version;
            public string description;
            public bool splitDeviceAasx;
            /// <summary>
            /// Passed unchanged to ProjectPropertiesHelper.setPresetSystemTypes, which decides how
            /// the array is stored.
            /// </summary>
            public string[] presetSystemTypes;

            internal ProjectPropertiesUpdater(string iriPrefix, string globalAssetId, string author, string version, string description, bool splitDeviceAasx, string[] presetSystemTypes)
            {
                this.iriPrefix = iriPrefix;
                this.globalAssetId = globalAssetId;
                this.author = author;
                this.version = version;
                this.description = description;
                this.splitDeviceAasx = splitDeviceAasx;
                this.presetSystemTypes = presetSystemTypes;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Peltemex.Core.Project p)
            {
                // All five text fields are replaced on every invoke, each converted by toOpt, so
                // the panel must supply the full current values and not only the changed ones.
                p.Properties.IriPrefix = DirectPanelOps.toOpt(iriPrefix);
                p.Properties.GlobalAssetId = DirectPanelOps.toOpt(globalAssetId);
                p.Properties.Author = DirectPanelOps.toOpt(author);
                p.Properties.Version = DirectPanelOps.toOpt(version);
                p.Properties.Description = DirectPanelOps.toOpt(description);
                p.Properties.SplitDeviceAasx = splitDeviceAasx;
                ProjectPropertiesHelper.setPresetSystemTypes(p.Properties, presetSystemTypes);
                return null;
            }
        }

        [Serializable]
        internal sealed class MutateProjectPropertiesAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            public Peltemex.Store.DsStore store;
            public string iriPrefix;
            public string globalAssetId;
            public string author;
            public string version;
            public string description;
            public bool splitDeviceAasx;
            public string[] presetSystemTypes;
            /// <summary>
            /// Only project.Id is used. The entity that actually gets edited is the one trackMutate
            /// hands to ProjectPropertiesUpdater.
            /// </summary>
            public Peltemex.Core.Project project;

            internal MutateProjectPropertiesAction(Peltemex.Store.DsStore store, string iriPrefix, string globalAssetId, string author, string version, string description, bool splitDeviceAasx, string[] presetSystemTypes, Peltemex.Core.Project project)
            {
                this.store = store;
                this.iriPrefix = iriPrefix;
                this.globalAssetId = globalAssetId;
                this.author = author;
                this.version = version;
                this.description = description;
                this.splitDeviceAasx = splitDeviceAasx;
                this.presetSystemTypes = presetSystemTypes;
                this.project = project;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // A new updater is created on each invoke from the captured values, so invoking
                // twice applies the same values twice.
                StoreAuthoring.trackMutate(this.store, this.store.Projects, this.project.Id, new Properties.ProjectPropertiesUpdater(this.iriPrefix, this.globalAssetId, this.author, this.version, this.description, this.splitDeviceAasx, this.presetSystemTypes));
                return null;
            }
        }

        [Serializable]
        internal sealed class SystemTypeUpdater : FSharpFunc<Peltemex.Core.DsSystem, Microsoft.FSharp.Core.Unit>
        {
            public string systemType;

            internal SystemTypeUpdater(string systemType)
            {
                this.systemType = systemType;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Peltemex.Core.DsSystem sys)
            {
                // The raw panel text goes through toOpt, so the stored SystemType is whatever
                // option that helper produces.
                sys.Properties.SystemType = Peltemex.Editor.DirectPanelOps.toOpt(systemType);
                return null;
            }
        }

        [Serializable]
        internal sealed class MutateSystemTypeAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            public Peltemex.Store.DsStore store;
            public Guid systemId;
            public string systemType;

            internal MutateSystemTypeAction(Peltemex.Store.DsStore store, Guid systemId, string systemType)
            {
                this.store = store;
                this.systemId = systemId;
                this.systemType = systemType;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // Targets the store.Systems collection by systemId. The DsSystem object itself is
                // never captured.
                StoreAuthoring.trackMutate(this.store, this.store.Systems, this.systemId, new Properties.SystemTypeUpdater(this.systemType));
                return null;
            }
        }

        [Serializable]
        internal sealed class ApiCallHasIdFilter : FSharpFunc<Peltemex.Core.ApiCall, bool>
        {
            public Guid apiCallId;

            internal ApiCallHasIdFilter(Guid apiCallId)
            {
                this.apiCallId = apiCallId;
            }

            public override bool Invoke(Peltemex.Core.ApiCall ac)
            {
                // Same Guid value comparison as PanelCallbacks.ApiCallHasId, used here by
                // ApplyCallApiCallTag's search.
                return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(ac.Id, apiCallId);
            }
        }

        [Serializable]
        internal sealed class ApplyCallApiCallTag : FSharpFunc<Peltemex.Core.Call, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Used only in the error message. The Call being searched is the argument to Invoke,
            /// not a lookup by this id.
            /// </summary>
            public Guid callId;
            public Guid apiCallId;
            public Microsoft.FSharp.Core.FSharpOption<IOTag> newOutTag;
            public Microsoft.FSharp.Core.FSharpOption<IOTag> newInTag;

            internal ApplyCallApiCallTag(Guid callId, Guid apiCallId, Microsoft.FSharp.Core.FSharpOption<IOTag> newOutTag, Microsoft.FSharp.Core.FSharpOption<IOTag> newInTag)
            {
                this.callId = callId;
                this.apiCallId = apiCallId;
                this.newOutTag = newOutTag;
                this.newInTag = newInTag;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Peltemex.Core.Call call)
            {
                // TryFind returns the first ApiCall whose Id matches and None (null) if there is
                // none.
                FSharpOption<Peltemex.Core.ApiCall> matchValue = SeqModule.TryFind(new Properties.ApiCallHasIdFilter(apiCallId), call.ApiCalls);
                if (matchValue == null)
                {
                    // Throws instead of ignoring the edit, and the message names both ids to help
                    // locate the mismatch.
                    throw new Exception($"ApiCall {apiCallId} not found in Call {callId}");
                }
                Peltemex.Core.ApiCall ac = matchValue.Value;
                // Both tags are overwritten together, and a None value clears that side's tag.
                ac.OutTag = this.newOutTag;
                ac.InTag = this.newInTag;
                return null;
            }
        }
    }
}
