/*
 * Provides two serializable predicates over call Guids; each wraps a supplied Guid-to-Status4
 * lookup, calls it once per Invoke and tests the returned status.
 */
using System;
using Microsoft.FSharp.Core;
using Peltemex.Core;

namespace CallFilters
{
    internal static class CallFilterSet
    {
        [Serializable]
        internal sealed class ActiveCallFilter : FSharpFunc<Guid, bool>
        {
            public FSharpFunc<Guid, Status4> getCallState;

            internal ActiveCallFilter(FSharpFunc<Guid, Status4> getCallState)
            {
                this.getCallState = getCallState;
            }

            public override bool Invoke(Guid cg)
            {
                // Only Going yields true; every other status, Finish included, yields false.
                return getCallState.Invoke(cg) == Status4.Going;
            }
        }

        [Serializable]
        internal sealed class NotCompletedCallFilter : FSharpFunc<Guid, bool>
        {
            public FSharpFunc<Guid, Status4> getCallState;

            internal NotCompletedCallFilter(FSharpFunc<Guid, Status4> getCallState)
            {
                this.getCallState = getCallState;
            }

            public override bool Invoke(Guid cg)
            {
                // Any status except Finish passes, so this accepts a superset of what
                // ActiveCallFilter accepts.
                return getCallState.Invoke(cg) != Status4.Finish;
            }
        }
    }
}
