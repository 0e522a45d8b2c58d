/*
 * Closures for property edits on projects, systems and ApiCalls, each an FSharpFunc that keeps its
 * inputs in public fields set by the constructor. When invoked, the two Mutation classes pass
 * StoreAuthoring.trackMutate the store collection, the target's Id and a matching Update closure.
 * That Update closure writes the captured values onto the entity it receives. SetApiCallTags works
 * on a Call directly: it finds the ApiCall with ApiCallIdFilter and overwrites both of its tags.
 */
namespace Peltemex.Editor.Closures
{
    using Peltemex.Core;
    using Peltemex.Core.Store;
    using Peltemex.Editor;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;

    internal static class Properties
    {
        [Serializable]
        internal sealed class ProjectMetadataUpdate : FSharpFunc<Project, Unit>
        {
            public string author;
            public DateTimeOffset dateTime;
            public string version;

            [DebuggerNonUserCode]
            internal ProjectMetadataUpdate(string author, DateTimeOffset dateTime, string version)
            {
                this.author = author;
                this.dateTime = dateTime;
                this.version = version;
            }

            public override Unit Invoke(Project p)
            {
                // All three metadata fields are overwritten together, so a field the caller means
                // to keep must be passed in with its current value or it is replaced.
                p.Author = author;
                p.DateTime = dateTime;
                p.Version = version;
                return null;
            }
        }

        [Serializable]
        internal sealed class ProjectMetadataMutation : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public string author;
            public DateTimeOffset dateTime;
            public string version;
            public Project project;

            [DebuggerNonUserCode]
            internal ProjectMetadataMutation(DsStore store, string author, DateTimeOffset dateTime, string version, Project project)
            {
                this.store = store;
                this.author = author;
                this.dateTime = dateTime;
                this.version = version;
                this.project = project;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Only project.Id is read from the captured Project; the entity is located by that
                // Id within store.Projects.
                StoreAuthoring.trackMutate<Project>(store, store.Projects, project.Id, new Properties.ProjectMetadataUpdate(author, dateTime, version));
                return null;
            }
        }

        [Serializable]
        internal sealed class SystemTypeUpdate : FSharpFunc<DsSystem, Unit>
        {
            public string systemType;

            [DebuggerNonUserCode]
            internal SystemTypeUpdate(string systemType)
            {
                this.systemType = systemType;
            }

            public override Unit Invoke(DsSystem sys)
            {
                // The raw string goes through DirectPanelOps.toOpt, so SystemType is stored as an
                // option rather than as the text itself.
                sys.SystemType = DirectPanelOps.toOpt(systemType);
                return null;
            }
        }

        [Serializable]
        internal sealed class SystemTypeMutation : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public Guid systemId;
            public string systemType;

            [DebuggerNonUserCode]
            internal SystemTypeMutation(DsStore store, Guid systemId, string systemType)
            {
                this.store = store;
                this.systemId = systemId;
                this.systemType = systemType;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // The system is named by systemId in store.Systems, and the SystemTypeUpdate is
                // built fresh on each Invoke.
                StoreAuthoring.trackMutate<DsSystem>(store, store.Systems, systemId, new Properties.SystemTypeUpdate(systemType));
                return null;
            }
        }

        [Serializable]
        internal sealed class ApiCallIdFilter : FSharpFunc<ApiCall, bool>
        {
            public Guid apiCallId;

            [DebuggerNonUserCode]
            internal ApiCallIdFilter(Guid apiCallId)
            {
                this.apiCallId = apiCallId;
            }

            public override bool Invoke(ApiCall ac)
            {
                // True only for the ApiCall whose Id matches; SetApiCallTags uses it to pick the
                // single entry to edit.
                return ac.Id == apiCallId;
            }
        }

        [Serializable]
        internal sealed class SetApiCallTags : FSharpFunc<Call, Unit>
        {
            public Guid callId;
            public Guid apiCallId;
            public IOTag outTag;
            public IOTag inTag;

            [DebuggerNonUserCode]
            internal SetApiCallTags(Guid callId, Guid apiCallId, IOTag outTag, IOTag inTag)
            {
                this.callId = callId;
                this.apiCallId = apiCallId;
                this.outTag = outTag;
                this.inTag = inTag;
            }

            public override Unit Invoke(Call call)
            {
                // TryFind returns the first ApiCall in call.ApiCalls with that Id, or None, which
                // is null, when none has it.
                FSharpOption<ApiCall> found = SeqModule.TryFind<ApiCall>(new Properties.ApiCallIdFilter(apiCallId), call.ApiCalls);
                if (found == null)
                {
                    // A missing ApiCall throws instead of doing nothing; callId is used only to
                    // make this message name the Call searched.
                    throw new Exception($"ApiCall {apiCallId} not found in Call {callId}");
                }

                ApiCall apiCall = found.Value;
                // A null tag becomes None so the tag is cleared; wrapping it in Some would store a
                // present option that holds null. Both tags are written on every Invoke.
                apiCall.OutTag = outTag == null ? null : FSharpOption<IOTag>.Some(outTag);
                apiCall.InTag = inTag == null ? null : FSharpOption<IOTag>.Some(inTag);
                return null;
            }
        }
    }
}
