/*
 * Two closures turn a Guid-to-Status4 lookup into Guid predicates: one is true only when the
 * looked-up state is Started, the other unless it is Stopped. Each keeps the lookup in a public
 * field set by its constructor and calls it once per Invoke.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.FSharp.Core;
using Peltemex.Core;

namespace CallStatePredicates
{
    static class CallStateFilters
    {
        [System.Serializable]
        internal sealed class CallStateEqualsOne : FSharpFunc<Guid, bool>
        {
            public FSharpFunc<Guid, Status4> getCallState;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal CallStateEqualsOne(FSharpFunc<Guid, Status4> getCallState) { this.getCallState = getCallState; }
            public override bool Invoke(Guid cg) => getCallState.Invoke(cg) == Status4.Started;
        }
        [System.Serializable]
        internal sealed class CallStateNotEqualsTwo : FSharpFunc<Guid, bool>
        {
            public FSharpFunc<Guid, Status4> getCallState;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal CallStateNotEqualsTwo(FSharpFunc<Guid, Status4> getCallState) { this.getCallState = getCallState; }
            /// <summary>
            /// Any state other than Stopped passes, including Started.
            /// </summary>
            public override bool Invoke(Guid cg) => getCallState.Invoke(cg) != Status4.Stopped;
        }
    }
}
