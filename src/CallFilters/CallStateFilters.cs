/*
 * Wraps a call-state lookup as F# Guid predicates: one keeps calls whose state is
 * CallInEmissionOfProposal, the other keeps every call except those in CallInImplementation.
 */
using System;
using Peltemex.Core;
using Microsoft.FSharp.Core;

namespace CallFilters;

static class CallStateFilters
{
    internal sealed class MatchesCallState : FSharpFunc<Guid, bool>
    {
        public FSharpFunc<Guid, Status4> getCallState;

        internal MatchesCallState(FSharpFunc<Guid, Status4> getCallState) => this.getCallState = getCallState;

        /// <summary>
        /// Each invocation calls the lookup once, and only one exact state returns true.
        /// </summary>
        public override bool Invoke(Guid cg) => getCallState.Invoke(cg) == Status4.CallInEmissionOfProposal;
    }

    internal sealed class ExcludesCallState : FSharpFunc<Guid, bool>
    {
        public FSharpFunc<Guid, Status4> getCallState;

        internal ExcludesCallState(FSharpFunc<Guid, Status4> getCallState) => this.getCallState = getCallState;

        /// <summary>
        /// Every state but CallInImplementation passes, including states added to Status4 later.
        /// </summary>
        public override bool Invoke(Guid cg) => getCallState.Invoke(cg) != Status4.CallInImplementation;
    }
}
