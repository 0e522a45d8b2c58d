using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Store;
using Peltemex.Editor;

namespace Callbacks
{
    /// <summary>
    /// Function objects for bulk editing Work/Call/Api properties with store mutation tracking.
    /// </summary>
    internal static partial class QueryClosures
    {
        /// <summary>
        /// Predicate for ListModule.Exists over a work's calls. It holds no state, so the one
        /// static Instance is shared rather than allocating a new object per use.
        /// </summary>
        internal sealed class CallHasApiCalls : FSharpFunc<Call, bool>
        {
            internal static readonly CallHasApiCalls Instance = new CallHasApiCalls();

            internal CallHasApiCalls()
            {
            }

            public override bool Invoke(Call call)
            {
                // SeqModule.IsEmpty only checks for a first element, so this stays cheap even when
                // the ApiCalls sequence is long.
                return !SeqModule.IsEmpty(call.ApiCalls);
            }
        }

        // Build a Work duration row under a system and flow
        internal sealed class WorkToDurationRow : FSharpFunc<Work, WorkDurationBatchRow>
        {
            /// <summary>
            /// Context copied into every row. One WorkToDurationRow is built per flow, so all works
            /// of that flow get the same system and flow names.
            /// </summary>
            public DsStore store;
            public DsSystem sys;
            public Flow flow;

            internal WorkToDurationRow(DsStore store, DsSystem sys, Flow flow)
            {
                this.store = store;
                this.sys = sys;
                this.flow = flow;
            }

            public override WorkDurationBatchRow Invoke(Work work)
            {
                // Period is an F# option and None is null at runtime, so the type pattern fails
                // for None and gives 0. For Some(1.5 s) the result is 1500, and the int cast
                // truncates fractional milliseconds, so 1500.7 ms becomes 1500.
                int periodMs =
                    work.Properties.Period is FSharpOption<TimeSpan> p
                    ? (int)p.Value.TotalMilliseconds
                    : 0;
                // Exists stops at the first call whose ApiCalls is non-empty. A work with no
                // calls, or only with calls lacking ApiCalls, gets false.
                bool hasApi = ListModule.Exists<Call>(CallHasApiCalls.Instance,
                                                      DsQuery.callsOf(work.Id, store));
                // Rows carry the work's LocalName, whereas CallToApiIoRows writes work.Name.
                return new WorkDurationBatchRow(work.Id, sys.Name, flow.Name,
                                                work.LocalName, periodMs, hasApi);
            }
        }

        internal sealed class FlowToDurationRows : FSharpFunc<Flow, FSharpList<WorkDurationBatchRow>>
        {
            public DsStore store;
            public DsSystem sys;

            internal FlowToDurationRows(DsStore store, DsSystem sys)
            {
                this.store = store;
                this.sys = sys;
            }

            /// <summary>
            /// Maps each work of one flow to a row in worksOf order, using a fresh closure that
            /// fixes this flow. A flow without works contributes an empty list.
            /// </summary>
            public override FSharpList<WorkDurationBatchRow> Invoke(Flow flow)
            {
                return ListModule.Map<Work, WorkDurationBatchRow>(
                    new WorkToDurationRow(store, sys, flow),
                    DsQuery.worksOf(flow.Id, store));
            }
        }

        internal sealed class SystemToDurationRows : FSharpFunc<DsSystem, FSharpList<WorkDurationBatchRow>>
        {
            public DsStore store;

            internal SystemToDurationRows(DsStore store)
            {
                this.store = store;
            }

            /// <summary>
            /// Collect runs FlowToDurationRows per flow and concatenates the lists in flowsOf
            /// order, so the result lists the system's works flow by flow.
            /// </summary>
            public override FSharpList<WorkDurationBatchRow> Invoke(DsSystem sys)
            {
                return ListModule.Collect<Flow, WorkDurationBatchRow>(
                    new FlowToDurationRows(store, sys),
                    DsQuery.flowsOf(sys.Id, store));
            }
        }

        internal sealed class ProjectToSystems : FSharpFunc<Project, FSharpList<DsSystem>>
        {
            public DsStore store;

            internal ProjectToSystems(DsStore store)
            {
                this.store = store;
            }

            /// <summary>
            /// Looks up the project's systems by id in the captured store. Its output is the list
            /// that SystemToDurationRows or SystemToApiIoRows can be collected over.
            /// </summary>
            public override FSharpList<DsSystem> Invoke(Project p)
            {
                return DsQuery.projectSystemsOf(p.Id, store);
            }
        }

        internal sealed partial class CallToApiIoRows : FSharpFunc<Call, FSharpList<ApiCallIOBatchRow>>
        {
            /// <summary>
            /// The flow and work are carried only for their names, which are copied into every row
            /// produced for a call of that work.
            /// </summary>
            public DsStore store;
            public Flow flow;
            public Work work;

            internal CallToApiIoRows(DsStore store, Flow flow, Work work)
            {
                this.store = store;
                this.flow = flow;
                this.work = work;
            }

            /// <summary>
            /// One row per ApiCall of the call. The device name is its ApiDef's name ("" when none),
            /// the name FindCallApiCallByDevice matches; a missing tag reads as "".
            /// </summary>
            public override FSharpList<ApiCallIOBatchRow> Invoke(Call call)
            {
                // ListModule.OfSeq walks the Select during Invoke, so every ApiDef lookup runs now
                // and the list holds finished rows. A call without ApiCalls gives the empty list.
                return ListModule.OfSeq(System.Linq.Enumerable.Select(call.ApiCalls, ac =>
                {
                    // ApiDefId and the tags are F# options whose None is null, hence the null
                    // checks. An id for which getApiDef returns None also ends as an empty device
                    // name.
                    FSharpOption<ApiDef> apiDef = ac.ApiDefId == null ? null : DsQuery.getApiDef(ac.ApiDefId.Value, store);
                    // Each tag contributes its Address and then its Name. A missing InTag or
                    // OutTag gives "" for both of its columns, so rows for untagged ApiCalls still
                    // have all ten fields filled.
                    return new ApiCallIOBatchRow(call.Id, ac.Id, flow.Name, work.Name, call.Name, apiDef == null ? "" : apiDef.Value.Name,
                        ac.InTag == null ? "" : ac.InTag.Value.Address, ac.InTag == null ? "" : ac.InTag.Value.Name,
                        ac.OutTag == null ? "" : ac.OutTag.Value.Address, ac.OutTag == null ? "" : ac.OutTag.Value.Name);
                }));
            }
        }

        internal sealed class WorkToApiIoRows : FSharpFunc<Work, FSharpList<ApiCallIOBatchRow>>
        {
            public DsStore store;
            public Flow flow;

            internal WorkToApiIoRows(DsStore store, Flow flow)
            {
                this.store = store;
                this.flow = flow;
            }

            public override FSharpList<ApiCallIOBatchRow> Invoke(Work work)
            {
                // Collects the rows of every call of the work in callsOf order, building a closure
                // per work so each row gets this work's name.
                return ListModule.Collect<Call, ApiCallIOBatchRow>(
                    new CallToApiIoRows(store, flow, work),
                    DsQuery.callsOf(work.Id, store));
            }
        }

        internal sealed class FlowToApiIoRows : FSharpFunc<Flow, FSharpList<ApiCallIOBatchRow>>
        {
            public DsStore store;

            internal FlowToApiIoRows(DsStore store)
            {
                this.store = store;
            }

            public override FSharpList<ApiCallIOBatchRow> Invoke(Flow flow)
            {
                // Collects over the flow's works, fixing the flow so every nested row carries its
                // name.
                return ListModule.Collect<Work, ApiCallIOBatchRow>(
                    new WorkToApiIoRows(store, flow),
                    DsQuery.worksOf(flow.Id, store));
            }
        }

        internal sealed class SystemToApiIoRows : FSharpFunc<DsSystem, FSharpList<ApiCallIOBatchRow>>
        {
            public DsStore store;

            internal SystemToApiIoRows(DsStore store)
            {
                this.store = store;
            }

            public override FSharpList<ApiCallIOBatchRow> Invoke(DsSystem sys)
            {
                // Concatenates the rows of all flows of the system. The system itself adds no
                // column to ApiCallIOBatchRow.
                return ListModule.Collect<Flow, ApiCallIOBatchRow>(
                    new FlowToApiIoRows(store),
                    DsQuery.flowsOf(sys.Id, store));
            }
        }

        internal sealed class ProjectSystemList : FSharpFunc<Project, FSharpList<DsSystem>>
        {
            public DsStore store;

            internal ProjectSystemList(DsStore store)
            {
                this.store = store;
            }

            /// <summary>
            /// Gives the same result as ProjectToSystems: the project's systems looked up by id in
            /// the captured store.
            /// </summary>
            public override FSharpList<DsSystem> Invoke(Project p)
            {
                return DsQuery.projectSystemsOf(p.Id, store);
            }
        }

        internal sealed class WorkFinishedDiffers : FSharpFunc<ValueTuple<Guid, bool>, bool>
        {
            public DsStore store;

            internal WorkFinishedDiffers(DsStore store)
            {
                this.store = store;
            }

            /// <summary>
            /// True only when the work exists and its stored IsFinished differs from the requested
            /// flag. A missing work gives false, so a filter using this drops unknown ids as well
            /// as no-op entries. The lookup uses the id as given, without resolveOriginalWorkId.
            /// </summary>
            public override bool Invoke(ValueTuple<Guid, bool> change)
            {
                if (DsQuery.getWork(change.Item1, store) is FSharpOption<Work> some)
                    return some.Value.Properties.IsFinished != change.Item2;
                return false;
            }
        }

        internal sealed class TupleFirstGuid : FSharpFunc<ValueTuple<Guid, bool>, Guid>
        {
            /// <summary>
            /// Stateless projection of a (work id, finished flag) pair to its id, shared through
            /// one Instance.
            /// </summary>
            internal static readonly TupleFirstGuid Instance = new TupleFirstGuid();

            internal TupleFirstGuid()
            {
            }

            public override Guid Invoke(ValueTuple<Guid, bool> change)
            {
                return change.Item1;
            }
        }

        // Resolve a local work id to its original id
        internal sealed class ResolveTupleWorkId : FSharpFunc<ValueTuple<Guid, bool>, ValueTuple<Guid, bool>>
        {
            public DsStore store;

            internal ResolveTupleWorkId(DsStore store)
            {
                this.store = store;
            }

            /// <summary>
            /// Swaps the id for DsQuery.resolveOriginalWorkId's result and passes the flag through
            /// unchanged, so entries built from local ids can be mutated by that resolved id.
            /// </summary>
            public override ValueTuple<Guid, bool> Invoke(ValueTuple<Guid, bool> change)
            {
                return new ValueTuple<Guid, bool>(
                    DsQuery.resolveOriginalWorkId(change.Item1, store),
                    change.Item2);
            }
        }

        internal sealed class SetWorkFinished : FSharpFunc<Work, Unit>
        {
            public bool isFinished;

            internal SetWorkFinished(bool isFinished)
            {
                this.isFinished = isFinished;
            }

            /// <summary>
            /// Setter closure handed to trackMutate. It writes IsFinished in place on the work's
            /// Properties and returns null, which is F#'s unit value.
            /// </summary>
            public override Unit Invoke(Work work)
            {
                work.Properties.IsFinished = isFinished;
                return null;
            }
        }

        // Track mutate for each change
        internal sealed class ApplyFinishedChanges : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public FSharpList<ValueTuple<Guid, bool>> changeList;

            internal ApplyFinishedChanges(DsStore store, FSharpList<ValueTuple<Guid, bool>> changeList)
            {
                this.store = store;
                this.changeList = changeList;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Nothing happens until this thunk is invoked with unit. Then each entry, in list
                // order, gets its own trackMutate call on store.Works with a fresh
                // SetWorkFinished. Ids are passed as they are, and if an id appears twice the
                // later flag is written last and wins.
                foreach (var (resolvedId, isFin) in changeList)
                {
                    StoreAuthoring.trackMutate<Work>(store, store.Works, resolvedId, new SetWorkFinished(isFin));
                }
                return null;
            }
        }

        internal sealed class SetWorkPeriod : FSharpFunc<Work, Unit>
        {
            public FSharpOption<TimeSpan> period;

            internal SetWorkPeriod(FSharpOption<TimeSpan> period)
            {
                this.period = period;
            }

            public override Unit Invoke(Work w)
            {
                // A null period is F#'s None, so it clears the work's Period rather than setting a
                // zero duration.
                w.Properties.Period = period;
                return null;
            }
        }

        internal sealed class ApplyWorkMillisecondChanges : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public FSharpList<ValueTuple<Guid, int>> changeList;

            internal ApplyWorkMillisecondChanges(DsStore store, FSharpList<ValueTuple<Guid, int>> changeList)
            {
                this.store = store;
                this.changeList = changeList;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Entries carry plain milliseconds and are converted per entry. No id resolution
                // happens in this class, so workId reaches trackMutate exactly as listed.
                foreach (var (workId, durationMs) in changeList)
                {
                    // Values of zero or below mean no period: 250 becomes Some(0.25 s), while 0 or
                    // -5 becomes None, clearing the period.
                    FSharpOption<TimeSpan> newPeriod = durationMs <= 0
                        ? null
                        : FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(durationMs));
                    StoreAuthoring.trackMutate<Work>(store, store.Works, workId, new SetWorkPeriod(newPeriod));
                }
                return null;
            }
        }

        internal sealed class WorkPeriodDiffers : FSharpFunc<ValueTuple<Guid, FSharpOption<TimeSpan>>, bool>
        {
            public DsStore store;

            internal WorkPeriodDiffers(DsStore store)
            {
                this.store = store;
            }

            public override bool Invoke(ValueTuple<Guid, FSharpOption<TimeSpan>> change)
            {
                if (DsQuery.getWork(change.Item1, store) is FSharpOption<Work> some)
                {
                    var oldPeriod = some.Value.Properties.Period;
                    // Static object.Equals treats two nulls as equal and otherwise calls
                    // FSharpOption's structural Equals. So None against None and Some(2 s) against
                    // Some(2 s) both count as unchanged, while None against Some(2 s) counts as a
                    // change. A missing work gives false.
                    return !Equals(oldPeriod, change.Item2);
                }
                return false;
            }
        }

        internal sealed class TupleFirstGuidPeriod : FSharpFunc<ValueTuple<Guid, FSharpOption<TimeSpan>>, Guid>
        {
            /// <summary>
            /// Stateless projection to the work id of a (work id, period) pair.
            /// </summary>
            internal static readonly TupleFirstGuidPeriod Instance = new TupleFirstGuidPeriod();

            internal TupleFirstGuidPeriod()
            {
            }

            public override Guid Invoke(ValueTuple<Guid, FSharpOption<TimeSpan>> change)
            {
                return change.Item1;
            }
        }

        internal sealed class ResolveTupleWorkPeriod : FSharpFunc<ValueTuple<Guid, int?>, ValueTuple<Guid, FSharpOption<TimeSpan>>>
        {
            public DsStore store;

            internal ResolveTupleWorkPeriod(DsStore store)
            {
                this.store = store;
            }

            public override ValueTuple<Guid, FSharpOption<TimeSpan>> Invoke(ValueTuple<Guid, int?> change)
            {
                // Resolves the id and converts the optional millisecond count in one step,
                // producing the tuple shape that WorkPeriodDiffers and ApplyWorkPeriodChanges
                // take.
                Guid resolvedId = DsQuery.resolveOriginalWorkId(change.Item1, store);
                int? durationMs = change.Item2;
                // A null count, zero or a negative value maps to None; 1200 maps to Some(1.2 s).
                FSharpOption<TimeSpan> newPeriod = durationMs.HasValue && durationMs.Value > 0
                    ? FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(durationMs.Value))
                    : null;
                return new ValueTuple<Guid, FSharpOption<TimeSpan>>(resolvedId, newPeriod);
            }
        }

        internal sealed class ApplyWorkPeriod : FSharpFunc<Work, Unit>
        {
            public FSharpOption<TimeSpan> period;

            internal ApplyWorkPeriod(FSharpOption<TimeSpan> period)
            {
                this.period = period;
            }

            public override Unit Invoke(Work work)
            {
                // Same effect as SetWorkPeriod: it assigns the captured option to Period, with
                // null standing for None.
                work.Properties.Period = period;
                return null;
            }
        }

        internal sealed class ApplyWorkPeriodChanges : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public FSharpList<ValueTuple<Guid, FSharpOption<TimeSpan>>> changeList;

            internal ApplyWorkPeriodChanges(DsStore store, FSharpList<ValueTuple<Guid, FSharpOption<TimeSpan>>> changeList)
            {
                this.store = store;
                this.changeList = changeList;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // When invoked with unit, runs one trackMutate per entry in list order. The
                // periods are already options, so no millisecond conversion happens here.
                foreach (var (resolvedId, newPeriod) in changeList)
                {
                    StoreAuthoring.trackMutate<Work>(store, store.Works, resolvedId, new ApplyWorkPeriod(newPeriod));
                }
                return null;
            }
        }

        // Only keep entries whose new role differs from the old role
        internal sealed class WorkTokenRoleDiffers : FSharpFunc<ValueTuple<Guid, TokenRole>, bool>
        {
            public DsStore store;

            internal WorkTokenRoleDiffers(DsStore store)
            {
                this.store = store;
            }

            public override bool Invoke(ValueTuple<Guid, TokenRole> change)
            {
                // Returns false for ids the store cannot find, so those entries are dropped along
                // with unchanged ones. The lookup uses the id as given.
                if (DsQuery.getWork(change.Item1, store) is FSharpOption<Work> some)
                    return some.Value.TokenRole != change.Item2;
                return false;
            }
        }

        internal sealed class TupleFirstGuidRole : FSharpFunc<ValueTuple<Guid, TokenRole>, Guid>
        {
            /// <summary>
            /// Stateless projection to the work id of a (work id, role) pair.
            /// </summary>
            internal static readonly TupleFirstGuidRole Instance = new TupleFirstGuidRole();

            internal TupleFirstGuidRole()
            {
            }

            public override Guid Invoke(ValueTuple<Guid, TokenRole> change)
            {
                return change.Item1;
            }
        }

        internal sealed class ResolveTupleWorkRole : FSharpFunc<ValueTuple<Guid, TokenRole>, ValueTuple<Guid, TokenRole>>
        {
            public DsStore store;

            internal ResolveTupleWorkRole(DsStore store)
            {
                this.store = store;
            }

            public override ValueTuple<Guid, TokenRole> Invoke(ValueTuple<Guid, TokenRole> change)
            {
                // Replaces the id with the resolved work id and keeps the requested role.
                return new ValueTuple<Guid, TokenRole>(
                    DsQuery.resolveOriginalWorkId(change.Item1, store),
                    change.Item2);
            }
        }

        internal sealed class SetWorkTokenRole : FSharpFunc<Work, Unit>
        {
            public TokenRole role;

            internal SetWorkTokenRole(TokenRole role)
            {
                this.role = role;
            }

            public override Unit Invoke(Work work)
            {
                // TokenRole sits on the work itself, not on Properties like IsFinished and Period.
                work.TokenRole = role;
                return null;
            }
        }

        internal sealed class ApplyTokenRoleChanges : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public FSharpList<ValueTuple<Guid, TokenRole>> changeList;

            internal ApplyTokenRoleChanges(DsStore store, FSharpList<ValueTuple<Guid, TokenRole>> changeList)
            {
                this.store = store;
                this.changeList = changeList;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Deferred until invoked with unit. Each entry gets its own trackMutate call in
                // list order, so for a repeated id the last role in the list is the one that
                // remains.
                foreach (var (resolvedId, newRole) in changeList)
                {
                    StoreAuthoring.trackMutate<Work>(store, store.Works, resolvedId, new SetWorkTokenRole(newRole));
                }
                return null;
            }
        }

        // Toggle the flag on the work's role; yields the new role only if it changed
        internal sealed class ToggleTokenRoleFlag : FSharpFunc<Guid, FSharpOption<ValueTuple<Guid, TokenRole>>>
        {
            public DsStore store;
            /// <summary>
            /// flag may hold one bit or several, and the toggle treats all of its bits as a group.
            /// </summary>
            public TokenRole flag;

            internal ToggleTokenRoleFlag(DsStore store, TokenRole flag)
            {
                this.store = store;
                this.flag = flag;
            }

            public override FSharpOption<ValueTuple<Guid, TokenRole>> Invoke(Guid workId)
            {
                // A work the store cannot find yields None, which is null.
                if (DsQuery.getWork(workId, store) is FSharpOption<Work> some)
                {
                    var role = some.Value.TokenRole;
                    // HasFlag is true only when every bit of flag is set in role. So with several
                    // bits the toggle removes all of them only if all are present, and otherwise
                    // adds all. For example, role = A|B with flag = B gives A, and role = A with
                    // flag = B|C gives A|B|C.
                    var newRole = role.HasFlag(flag)
                                  ? role & ~flag   // remove flag
                                  : role | flag;   // add flag

                    // newRole equals role only when flag has no bits set, because HasFlag of zero
                    // is true and clearing nothing changes nothing. That case yields None, so no
                    // change is produced.
                    if (newRole != role)
                        return FSharpOption<ValueTuple<Guid, TokenRole>>.Some(new ValueTuple<Guid, TokenRole>(workId, newRole));
                }
                return null;
            }
        }

        internal sealed class ResolveWorkId : FSharpFunc<Guid, Guid>
        {
            public DsStore store;

            internal ResolveWorkId(DsStore store)
            {
                this.store = store;
            }

            public override Guid Invoke(Guid workId)
            {
                // Maps a bare work id through resolveOriginalWorkId, for id lists that carry no
                // value beside the id.
                return DsQuery.resolveOriginalWorkId(workId, store);
            }
        }

        internal sealed class AssignWorkTokenRole : FSharpFunc<Work, Unit>
        {
            public TokenRole role;

            internal AssignWorkTokenRole(TokenRole role)
            {
                this.role = role;
            }

            public override Unit Invoke(Work work)
            {
                // Writes the captured role onto the work; the effect is the same as
                // SetWorkTokenRole.
                work.TokenRole = role;
                return null;
            }
        }

        internal sealed class ApplyTokenRoleAssignments : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public FSharpList<ValueTuple<Guid, TokenRole>> changes;

            internal ApplyTokenRoleAssignments(DsStore store, FSharpList<ValueTuple<Guid, TokenRole>> changes)
            {
                this.store = store;
                this.changes = changes;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // When invoked with unit, assigns each entry's role through trackMutate on
                // store.Works, in list order and using the ids as given.
                foreach (var (resolvedId, newRole) in changes)
                {
                    StoreAuthoring.trackMutate<Work>(store, store.Works, resolvedId, new AssignWorkTokenRole(newRole));
                }
                return null;
            }
        }

        internal sealed class SetApiCallIoTags : FSharpFunc<ApiCall, Unit>
        {
            public string outSym;
            public string outAddr;
            public string inSym;
            public string inAddr;

            internal SetApiCallIoTags(string outSym, string outAddr, string inSym, string inAddr)
            {
                this.outSym = outSym;
                this.outAddr = outAddr;
                this.inSym = inSym;
                this.inAddr = inAddr;
            }

            public override Unit Invoke(ApiCall apiCall)
            {
                // A side is cleared to None only when both its address and its symbol are null,
                // empty or whitespace. Otherwise a tag is built with nulls replaced by "": inAddr
                // "X0" with inSym null still gives a tag, with "" passed as its symbol. The third
                // IOTag argument is always "".
                if (string.IsNullOrWhiteSpace(inAddr) && string.IsNullOrWhiteSpace(inSym))
                    apiCall.InTag = null;
                else
                    apiCall.InTag = FSharpOption<IOTag>.Some(new IOTag(inSym ?? "", inAddr ?? "", ""));
                // The out side follows the same rule independently, so one call can clear InTag
                // while setting OutTag.
                if (string.IsNullOrWhiteSpace(outAddr) && string.IsNullOrWhiteSpace(outSym))
                    apiCall.OutTag = null;
                else
                    apiCall.OutTag = FSharpOption<IOTag>.Some(new IOTag(outSym ?? "", outAddr ?? "", ""));
                return null;
            }
        }

        internal sealed class ApplyApiCallIoChanges : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public FSharpList<ValueTuple<Guid, string, string, string, string>> changeList;

            internal ApplyApiCallIoChanges(DsStore store, FSharpList<ValueTuple<Guid, string, string, string, string>> changeList)
            {
                this.store = store;
                this.changeList = changeList;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                foreach (var change in changeList)
                {
                    // Item1 is an ApiCall id and is mutated in store.ApiCalls without resolution.
                    // The remaining fields are passed in reverse: Item2 becomes inAddr, Item3
                    // inSym, Item4 outAddr and Item5 outSym. So entries are read as (id, inAddr,
                    // inSym, outAddr, outSym).
                    StoreAuthoring.trackMutate<ApiCall>(
                        store,
                        store.ApiCalls,
                        change.Item1,
                        new SetApiCallIoTags(change.Item5, change.Item4, change.Item3, change.Item2));
                }
                return null;
            }
        }

        internal sealed class MatchApiCallDevice : FSharpFunc<ApiCall, FSharpOption<ValueTuple<Guid, Guid>>>
        {
            public DsStore store;
            public string deviceName;
            public Call call;

            internal MatchApiCallDevice(DsStore store, string deviceName, Call call)
            {
                this.store = store;
                this.deviceName = deviceName;
                this.call = call;
            }

            public override FSharpOption<ValueTuple<Guid, Guid>> Invoke(ApiCall apiCall)
            {
                // An ApiCall with no ApiDefId, or one whose ApiDef getApiDef does not return,
                // keeps the name "". This matches the empty device name CallToApiIoRows writes for
                // such ApiCalls.
                string apiName = "";
                if (apiCall.ApiDefId is FSharpOption<Guid> apiDefId
                    && DsQuery.getApiDef(apiDefId.Value, store) is FSharpOption<ApiDef> apiDef)
                {
                    apiName = apiDef.Value.Name;
                }

                // string.Equals here is ordinal and case-sensitive, so names differing only in
                // case do not match.
                if (string.Equals(apiName, deviceName))
                    return FSharpOption<ValueTuple<Guid, Guid>>.Some(new ValueTuple<Guid, Guid>(call.Id, apiCall.Id));
                return null;
            }
        }

        internal sealed class FindCallApiCallByDevice : FSharpFunc<Call, FSharpOption<ValueTuple<Guid, Guid>>>
        {
            public DsStore store;
            public string callName;
            public string deviceName;

            internal FindCallApiCallByDevice(DsStore store, string callName, string deviceName)
            {
                this.store = store;
                this.callName = callName;
                this.deviceName = deviceName;
            }

            public override FSharpOption<ValueTuple<Guid, Guid>> Invoke(Call call)
            {
                // Only a call whose Name equals callName exactly is searched. TryPick returns the
                // first matching ApiCall in ApiCalls order, so when two ApiCalls share a device
                // name the earlier one wins.
                if (string.Equals(call.Name, callName))
                {
                    return SeqModule.TryPick<ApiCall, ValueTuple<Guid, Guid>>(
                        new MatchApiCallDevice(store, deviceName, call),
                        call.ApiCalls);
                }
                return null;
            }
        }

        internal sealed class FindWorkCallByDevice : FSharpFunc<Work, FSharpOption<ValueTuple<Guid, Guid>>>
        {
            public DsStore store;
            public string workName;
            public string callName;
            public string deviceName;

            internal FindWorkCallByDevice(DsStore store, string workName, string callName, string deviceName)
            {
                this.store = store;
                this.workName = workName;
                this.callName = callName;
                this.deviceName = deviceName;
            }

            public override FSharpOption<ValueTuple<Guid, Guid>> Invoke(Work work)
            {
                // Matches on work.Name, the same name CallToApiIoRows writes into its rows.
                // ListModule.TryPick stops at the first call of the work that yields a pair.
                if (string.Equals(work.Name, workName))
                {
                    return ListModule.TryPick<Call, ValueTuple<Guid, Guid>>(
                        new FindCallApiCallByDevice(store, callName, deviceName),
                        DsQuery.callsOf(work.Id, store));
                }
                return null;
            }
        }

        internal sealed class FindFlowWorkCall : FSharpFunc<Flow, FSharpOption<ValueTuple<Guid, Guid>>>
        {
            public DsStore store;
            public string flowName;
            public string workName;
            public string callName;
            public string deviceName;

            internal FindFlowWorkCall(DsStore store, string flowName, string workName, string callName, string deviceName)
            {
                this.store = store;
                this.flowName = flowName;
                this.workName = workName;
                this.callName = callName;
                this.deviceName = deviceName;
            }

            public override FSharpOption<ValueTuple<Guid, Guid>> Invoke(Flow flow)
            {
                // Flows with another name are skipped without reading their works. Within a
                // matching flow, works are tried in worksOf order.
                if (string.Equals(flow.Name, flowName))
                {
                    return ListModule.TryPick<Work, ValueTuple<Guid, Guid>>(
                        new FindWorkCallByDevice(store, workName, callName, deviceName),
                        DsQuery.worksOf(flow.Id, store));
                }
                return null;
            }
        }

        internal sealed class FindSystemFlowWork : FSharpFunc<DsSystem, FSharpOption<ValueTuple<Guid, Guid>>>
        {
            public DsStore store;
            public string flowName;
            public string workName;
            public string callName;
            public string deviceName;

            internal FindSystemFlowWork(DsStore store, string flowName, string workName, string callName, string deviceName)
            {
                this.store = store;
                this.flowName = flowName;
                this.workName = workName;
                this.callName = callName;
                this.deviceName = deviceName;
            }

            public override FSharpOption<ValueTuple<Guid, Guid>> Invoke(DsSystem sys)
            {
                // No system name is checked, so every flow of the system is tried in flowsOf order
                // until one yields a match.
                return ListModule.TryPick<Flow, ValueTuple<Guid, Guid>>(
                    new FindFlowWorkCall(store, flowName, workName, callName, deviceName),
                    DsQuery.flowsOf(sys.Id, store));
            }
        }

        internal sealed class FindProjectSystemFlow : FSharpFunc<Project, FSharpOption<ValueTuple<Guid, Guid>>>
        {
            public DsStore store;
            public string flowName;
            public string workName;
            public string callName;
            public string deviceName;

            internal FindProjectSystemFlow(DsStore store, string flowName, string workName, string callName, string deviceName)
            {
                this.store = store;
                this.flowName = flowName;
                this.workName = workName;
                this.callName = callName;
                this.deviceName = deviceName;
            }

            public override FSharpOption<ValueTuple<Guid, Guid>> Invoke(Project p)
            {
                // Entry point of the name search: systems are tried in projectSystemsOf order, and
                // the first (call id, ApiCall id) found ends the whole search. If nothing matches
                // at any level, the result is None, which is null.
                return ListModule.TryPick<DsSystem, ValueTuple<Guid, Guid>>(
                    new FindSystemFlowWork(store, flowName, workName, callName, deviceName),
                    DsQuery.projectSystemsOf(p.Id, store));
            }
        }

        internal sealed class CallTimeoutDiffers : FSharpFunc<ValueTuple<Guid, FSharpOption<TimeSpan>>, bool>
        {
            public DsStore store;

            internal CallTimeoutDiffers(DsStore store)
            {
                this.store = store;
            }

            public override bool Invoke(ValueTuple<Guid, FSharpOption<TimeSpan>> change)
            {
                // Ids here are call ids, looked up with getCall. A missing call gives false, and
                // the option comparison uses static Equals as in WorkPeriodDiffers.
                if (DsQuery.getCall(change.Item1, store) is FSharpOption<Call> some)
                {
                    var oldTimeout = some.Value.Properties.Timeout;
                    return !Equals(oldTimeout, change.Item2);
                }
                return false;
            }
        }

        internal sealed class TupleFirstGuidTimeout : FSharpFunc<ValueTuple<Guid, FSharpOption<TimeSpan>>, Guid>
        {
            /// <summary>
            /// Stateless projection to the call id of a (call id, timeout) pair.
            /// </summary>
            internal static readonly TupleFirstGuidTimeout Instance = new TupleFirstGuidTimeout();

            internal TupleFirstGuidTimeout()
            {
            }

            public override Guid Invoke(ValueTuple<Guid, FSharpOption<TimeSpan>> change)
            {
                return change.Item1;
            }
        }

        internal sealed class ResolveTimeoutTuple : FSharpFunc<ValueTuple<Guid, int?>, ValueTuple<Guid, FSharpOption<TimeSpan>>>
        {
            internal static readonly ResolveTimeoutTuple Instance = new ResolveTimeoutTuple();

            internal ResolveTimeoutTuple()
            {
            }

            public override ValueTuple<Guid, FSharpOption<TimeSpan>> Invoke(ValueTuple<Guid, int?> change)
            {
                // The id passes through unchanged because these are call ids. 3000 becomes Some(3
                // s), while a null, zero or negative count becomes None. The closure holds no
                // store, so one Instance serves all uses.
                int? timeoutMs = change.Item2;
                FSharpOption<TimeSpan> timeout = timeoutMs.HasValue && timeoutMs.Value > 0
                    ? FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(timeoutMs.Value))
                    : null;
                return new ValueTuple<Guid, FSharpOption<TimeSpan>>(change.Item1, timeout);
            }
        }

        internal sealed class SetCallTimeout : FSharpFunc<Call, Unit>
        {
            public FSharpOption<TimeSpan> timeout;

            internal SetCallTimeout(FSharpOption<TimeSpan> timeout)
            {
                this.timeout = timeout;
            }

            public override Unit Invoke(Call call)
            {
                // Writes the option onto the call's Properties, where null clears the timeout.
                call.Properties.Timeout = timeout;
                return null;
            }
        }

        internal sealed class ApplyCallTimeoutChanges : FSharpFunc<Unit, Unit>
        {
            public DsStore store;
            public FSharpList<ValueTuple<Guid, FSharpOption<TimeSpan>>> changeList;

            internal ApplyCallTimeoutChanges(DsStore store, FSharpList<ValueTuple<Guid, FSharpOption<TimeSpan>>> changeList)
            {
                this.store = store;
                this.changeList = changeList;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // When invoked with unit, mutates each listed call in store.Calls through
                // trackMutate, in list order and using the ids as given.
                foreach (var (resolvedId, newTimeout) in changeList)
                {
                    StoreAuthoring.trackMutate<Call>(store, store.Calls, resolvedId, new SetCallTimeout(newTimeout));
                }
                return null;
            }
        }
    }
}
