/*
 * These classes wrap editor operations as F# function values (FSharpFunc subclasses), so that F#
 * store and query code can take them as arguments. Closures that need inputs get them through the
 * constructor, keep them in public fields and use them in Invoke. The stateless ones expose a
 * shared Instance. The selection, token-role and panel closures read works and calls through
 * DsQuery and fall back to default values when an entity is missing. The user-tag closures edit a
 * system's logging UserTags. TrackedMutation runs one of these edits through
 * StoreAuthoring.trackMutate and leaves the edit's return value in a shared FSharpRef.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Store;
using Queries = Peltemex.Store.DsQuery;

namespace Peltemex.Editor.Closures;

/// <summary>
/// Function values over selection keys: resolve the original work/call id
/// and check the entity kind of a key.
/// </summary>
internal static class SelectionKeyFunctions
{
    /// <summary>
    /// Maps a selection key to its original work id through the captured store. The query runs on
    /// each Invoke, so it sees the store as it is at call time rather than at construction.
    /// </summary>
    internal sealed class ResolveWorkIdFunc : FSharpFunc<SelectionKey, Guid>
    {
        public DsStore store;

        internal ResolveWorkIdFunc(DsStore store)
        {
            this.store = store;
        }

        public override Guid Invoke(SelectionKey k)
        {
            return Queries.resolveOriginalWorkId(k.id, store);
        }
    }

    /// <summary>
    /// The predicate holds no state, so the single Instance can be reused. It returns true only
    /// when the key's entity kind is Work.
    /// </summary>
    internal sealed class IsWorkKeyFunc : FSharpFunc<SelectionKey, bool>
    {
        internal static readonly IsWorkKeyFunc Instance = new IsWorkKeyFunc();

        internal IsWorkKeyFunc()
        {
        }

        public override bool Invoke(SelectionKey k)
        {
            return k.entityKind == EntityKind.Work;
        }
    }

    /// <summary>
    /// Works like the work-id resolver, but resolves the key to its original call id instead.
    /// </summary>
    internal sealed class ResolveCallIdFunc : FSharpFunc<SelectionKey, Guid>
    {
        public DsStore store;

        internal ResolveCallIdFunc(DsStore store)
        {
            this.store = store;
        }

        public override Guid Invoke(SelectionKey k)
        {
            return Queries.resolveOriginalCallId(k.id, store);
        }
    }

    /// <summary>
    /// The predicate holds no state and returns true only for keys whose entity kind is Call.
    /// </summary>
    internal sealed class IsCallKeyFunc : FSharpFunc<SelectionKey, bool>
    {
        internal static readonly IsCallKeyFunc Instance = new IsCallKeyFunc();

        internal IsCallKeyFunc()
        {
        }

        public override bool Invoke(SelectionKey k)
        {
            return k.entityKind == EntityKind.Call;
        }
    }
}

/// <summary>
/// Function values used for selection-based token flag toggling.
/// </summary>
internal static class TokenRoleFunctions
{
    /// <summary>
    /// Pairs each id with the captured flag. For example, with value true, an id g becomes (g,
    /// true).
    /// </summary>
    internal sealed class PairWithFlagFunc : FSharpFunc<Guid, ValueTuple<Guid, bool>>
    {
        public bool value;

        internal PairWithFlagFunc(bool value)
        {
            this.value = value;
        }

        public override ValueTuple<Guid, bool> Invoke(Guid id)
        {
            return new ValueTuple<Guid, bool>(id, value);
        }
    }

    /// <summary>
    /// Computes the new TokenRole for a work item; the caller applies it.
    /// </summary>
    internal sealed class ComputeNextRoleFunc : FSharpFunc<Guid, ValueTuple<Guid, TokenRole>>
    {
        public DsStore store;
        public TokenRole flag;
        public bool turnOn;

        internal ComputeNextRoleFunc(DsStore store, TokenRole flag, bool turnOn)
        {
            this.store = store;
            this.flag = flag;
            this.turnOn = turnOn;
        }

        /// <summary>
        /// Only computes the role; nothing is written to the store here.
        /// </summary>
        public override ValueTuple<Guid, TokenRole> Invoke(Guid workId)
        {
            FSharpOption<Work> work = Queries.getWork(workId, store);
            // A work that is not in the store falls back to the default TokenRole, so the next
            // role is computed from that default and the id is still returned.
            TokenRole current = work == null ? default(TokenRole) : work.Value.TokenRole;
            return new ValueTuple<Guid, TokenRole>(workId, TokenRoleOps.computeNextTokenRole(current, flag, turnOn));
        }
    }
}

/// <summary>
/// Function values used by the property panels to query works and calls.
/// </summary>
internal static class PanelQueryFunctions
{
    internal sealed class WorkPeriodMsFunc : FSharpFunc<Guid, int?>
    {
        public DsStore store;

        internal WorkPeriodMsFunc(DsStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// Returns whatever GetWorkPeriodMsOrNull gives for this store and work id, including null.
        /// </summary>
        public override int? Invoke(Guid wid)
        {
            return DsStorePanelTimeExtensions.GetWorkPeriodMsOrNull(store, wid);
        }
    }

    /// <summary>
    /// Matches a token spec whose work resolves to the given canonical work id.
    /// </summary>
    internal sealed class CanonicalMatchFunc : FSharpFunc<TokenSpec, bool>
    {
        public DsStore store;
        public Guid canonical;

        internal CanonicalMatchFunc(DsStore store, Guid canonical)
        {
            this.store = store;
            this.canonical = canonical;
        }

        public override bool Invoke(TokenSpec spec)
        {
            FSharpOption<Guid> workId = spec.WorkId;
            // A spec without a work id never matches.
            if (workId == null)
                return false;
            // Only the spec's side is resolved; canonical is compared as given, so the caller
            // passes an id that is already resolved.
            return Queries.resolveOriginalWorkId(workId.Value, store) == canonical;
        }
    }

    internal sealed class WorkIsFinishedFunc : FSharpFunc<Guid, bool>
    {
        public DsStore store;

        internal WorkIsFinishedFunc(DsStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// Delegates to GetWorkIsFinished with the captured store.
        /// </summary>
        public override bool Invoke(Guid wid)
        {
            return DsStorePanelTimeExtensions.GetWorkIsFinished(store, wid);
        }
    }

    internal sealed class WorkTokenRoleFunc : FSharpFunc<Guid, TokenRole>
    {
        public DsStore store;

        internal WorkTokenRoleFunc(DsStore store)
        {
            this.store = store;
        }

        public override TokenRole Invoke(Guid wid)
        {
            FSharpOption<Work> work = Queries.getWork(wid, store);
            // A missing work gives the default TokenRole.
            if (work == null)
                return default(TokenRole);
            return work.Value.TokenRole;
        }
    }

    internal sealed class CallTimeoutMsFunc : FSharpFunc<Guid, int?>
    {
        public DsStore store;

        internal CallTimeoutMsFunc(DsStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// Returns the result of GetCallTimeoutMsOrNull unchanged, including null.
        /// </summary>
        public override int? Invoke(Guid cid)
        {
            return DsStorePanelTimeExtensions.GetCallTimeoutMsOrNull(store, cid);
        }
    }

    internal sealed class CallTypeFunc : FSharpFunc<Guid, CallType>
    {
        public DsStore store;

        internal CallTypeFunc(DsStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// A missing call and a call without simulation properties both give default(CallType), so
        /// neither case can be told apart from a call whose type is the default value.
        /// </summary>
        public override CallType Invoke(Guid cid)
        {
            FSharpOption<Call> call = Queries.getCall(cid, store);
            if (call == null)
                return default(CallType);
            FSharpOption<SimulationCallProperties> props = Peltemex.Core.EntityCSharpExtensions.GetSimulationProperties(call.Value);
            if (props == null)
                return default(CallType);
            return props.Value.CallType;
        }
    }
}

/// <summary>
/// Function values used to mutate a system's UserTags through trackMutate.
/// </summary>
internal static class UserTagFunctions
{
    /// <summary>
    /// Adapts a mutation that returns a value to the Unit-returning form that trackMutate takes.
    /// The value is stored into the shared ref rather than returned.
    /// </summary>
    internal sealed class MutationSink<T> : FSharpFunc<DsSystem, Unit>
    {
        public FSharpFunc<DsSystem, T> mutate;
        public FSharpRef<T> result;

        internal MutationSink(FSharpFunc<DsSystem, T> mutate, FSharpRef<T> result)
        {
            this.mutate = mutate;
            this.result = result;
        }

        public override Unit Invoke(DsSystem sys)
        {
            result.contents = mutate.Invoke(sys);
            // Null is how F# unit is represented at run time.
            return null;
        }
    }

    /// <summary>
    /// A deferred action. Nothing runs until Invoke is called, and result.contents holds the
    /// mutation's return value only after that call.
    /// </summary>
    internal sealed class TrackedMutation<T> : FSharpFunc<Unit, Unit>
    {
        public DsStore store;
        public Guid systemId;
        public FSharpFunc<DsSystem, T> mutate;
        public FSharpRef<T> result;

        internal TrackedMutation(DsStore store, Guid systemId, FSharpFunc<DsSystem, T> mutate, FSharpRef<T> result)
        {
            this.store = store;
            this.systemId = systemId;
            this.mutate = mutate;
            this.result = result;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Targets the system with systemId in store.Systems. The sink shares the same result
            // ref, so the caller reads the outcome through the ref it passed in.
            StoreAuthoring.trackMutate<DsSystem>(store, store.Systems, systemId, new MutationSink<T>(mutate, result));
            return null;
        }
    }

    /// <summary>
    /// Appends a new tag and returns its index.
    /// </summary>
    internal sealed class AddUserTagFunc : FSharpFunc<DsSystem, int>
    {
        public string name;
        public string logLevel;
        public string tagAddress;
        public string valueType;
        public string matchOp;
        public string matchValue;

        internal AddUserTagFunc(string name, string logLevel, string tagAddress, string valueType, string matchOp, string matchValue)
        {
            this.name = name;
            this.logLevel = logLevel;
            this.tagAddress = tagAddress;
            this.valueType = valueType;
            this.matchOp = matchOp;
            this.matchValue = matchValue;
        }

        public override int Invoke(DsSystem sys)
        {
            // Unlike replace, remove and clear, which skip systems without logging properties,
            // this goes through ensureLoggingProps before appending.
            LoggingSystemProperties props = UserTagStore.ensureLoggingProps(sys);
            props.UserTags.Add(LoggingHelpers.UserTagHelpers.format(UserTagStore.buildTag(name, logLevel, tagAddress, valueType, matchOp, matchValue)));
            // This is the index of the tag just appended. For example, with 3 tags before the
            // call, Count becomes 4 and 3 is returned.
            return props.UserTags.Count - 1;
        }
    }

    internal sealed class AlwaysTrueIndexFunc : FSharpFunc<int, bool>
    {
        internal static readonly AlwaysTrueIndexFunc Instance = new AlwaysTrueIndexFunc();

        internal AlwaysTrueIndexFunc()
        {
        }

        /// <summary>
        /// Accepts every index, including the one returned by an add.
        /// </summary>
        public override bool Invoke(int index)
        {
            return true;
        }
    }

    /// <summary>
    /// Replaces the tag at the given index; false when there is none.
    /// </summary>
    internal sealed class ReplaceUserTagFunc : FSharpFunc<DsSystem, bool>
    {
        public int index;
        public string name;
        public string logLevel;
        public string tagAddress;
        public string valueType;
        public string matchOp;
        public string matchValue;

        internal ReplaceUserTagFunc(int index, string name, string logLevel, string tagAddress, string valueType, string matchOp, string matchValue)
        {
            this.index = index;
            this.name = name;
            this.logLevel = logLevel;
            this.tagAddress = tagAddress;
            this.valueType = valueType;
            this.matchOp = matchOp;
            this.matchValue = matchValue;
        }

        public override bool Invoke(DsSystem sys)
        {
            FSharpOption<LoggingSystemProperties> props = Peltemex.Core.EntityCSharpExtensions.GetLoggingProperties(sys);
            // The index must lie in [0, Count). For example, with 2 tags, index 2 returns false
            // and leaves the list unchanged. A system without logging properties also gives false.
            if (props != null && index >= 0 && index < props.Value.UserTags.Count)
            {
                props.Value.UserTags[index] = LoggingHelpers.UserTagHelpers.format(UserTagStore.buildTag(name, logLevel, tagAddress, valueType, matchOp, matchValue));
                return true;
            }
            return false;
        }
    }

    internal sealed class PassThroughFlag : FSharpFunc<bool, bool>
    {
        internal static readonly PassThroughFlag Instance = new PassThroughFlag();

        internal PassThroughFlag()
        {
        }

        /// <summary>
        /// Identity over the bool returned by a replace.
        /// </summary>
        public override bool Invoke(bool x)
        {
            return x;
        }
    }

    /// <summary>
    /// Removes the tag at the given index; false when there is none.
    /// </summary>
    internal sealed class RemoveUserTagFunc : FSharpFunc<DsSystem, bool>
    {
        public int index;

        internal RemoveUserTagFunc(int index)
        {
            this.index = index;
        }

        public override bool Invoke(DsSystem sys)
        {
            FSharpOption<LoggingSystemProperties> props = Peltemex.Core.EntityCSharpExtensions.GetLoggingProperties(sys);
            // Uses the same bounds check as replace.
            if (props != null && index >= 0 && index < props.Value.UserTags.Count)
            {
                // RemoveAt shifts every later tag down by one, so indexes held for those tags no
                // longer point at them.
                props.Value.UserTags.RemoveAt(index);
                return true;
            }
            return false;
        }
    }

    internal sealed class PassThroughFlagCheck : FSharpFunc<bool, bool>
    {
        internal static readonly PassThroughFlagCheck Instance = new PassThroughFlagCheck();

        internal PassThroughFlagCheck()
        {
        }

        /// <summary>
        /// Identity over the bool returned by a remove.
        /// </summary>
        public override bool Invoke(bool x)
        {
            return x;
        }
    }

    internal sealed class AppendAllTagsFunc : FSharpFunc<DsSystem, int>
    {
        public IReadOnlyList<ValueTuple<string, string, string, string, string, string>> entries;

        internal AppendAllTagsFunc(IReadOnlyList<ValueTuple<string, string, string, string, string, string>> entries)
        {
            this.entries = entries;
        }

        public override int Invoke(DsSystem sys)
        {
            // The int comes from UserTagStore.appendAll as is.
            return UserTagStore.appendAll(sys, entries);
        }
    }

    internal sealed class PositiveCountFunc : FSharpFunc<int, bool>
    {
        internal static readonly PositiveCountFunc Instance = new PositiveCountFunc();

        internal PositiveCountFunc()
        {
        }

        public override bool Invoke(int added)
        {
            // Zero added entries gives false; any positive count gives true.
            return added > 0;
        }
    }

    internal sealed class ReplaceAllTagsFunc : FSharpFunc<DsSystem, int>
    {
        public IReadOnlyList<ValueTuple<string, string, string, string, string, string>> entries;

        internal ReplaceAllTagsFunc(IReadOnlyList<ValueTuple<string, string, string, string, string, string>> entries)
        {
            this.entries = entries;
        }

        public override int Invoke(DsSystem sys)
        {
            // Returns the int from UserTagStore.replaceAll unchanged.
            return UserTagStore.replaceAll(sys, entries);
        }
    }

    internal sealed class AlwaysTrueCountFunc : FSharpFunc<int, bool>
    {
        internal static readonly AlwaysTrueCountFunc Instance = new AlwaysTrueCountFunc();

        internal AlwaysTrueCountFunc()
        {
        }

        /// <summary>
        /// Accepts every count, including zero.
        /// </summary>
        public override bool Invoke(int count)
        {
            return true;
        }
    }

    /// <summary>
    /// Clears all tags of the system and returns the given count.
    /// </summary>
    internal sealed class ClearTagsFunc : FSharpFunc<DsSystem, int>
    {
        public int count;

        internal ClearTagsFunc(int count)
        {
            // The count is not derived from the tags; it is returned exactly as given, whether or
            // not anything is cleared.
            this.count = count;
        }

        public override int Invoke(DsSystem s)
        {
            FSharpOption<LoggingSystemProperties> props = Peltemex.Core.EntityCSharpExtensions.GetLoggingProperties(s);
            // Without logging properties there is nothing to clear, but the given count is still
            // returned.
            if (props != null)
                props.Value.UserTags.Clear();
            return count;
        }
    }

    internal sealed class AlwaysTrueCountAltFunc : FSharpFunc<int, bool>
    {
        internal static readonly AlwaysTrueCountAltFunc Instance = new AlwaysTrueCountAltFunc();

        internal AlwaysTrueCountAltFunc()
        {
        }

        /// <summary>
        /// Accepts every count that the clear returns.
        /// </summary>
        public override bool Invoke(int count)
        {
            return true;
        }
    }
}
