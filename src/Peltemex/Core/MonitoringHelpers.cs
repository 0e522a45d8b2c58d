/*
 * Compares a previous and a current boolean sample and names the edge between them.
 */
using System.Collections.Concurrent;

namespace Peltemex.Core
{
    public static class MonitoringHelpers
    {
        /// <summary>
        /// Equal inputs, both true or both false, reach the final NoChange.
        /// </summary>
        public static EdgeType detectEdge(bool prev, bool cur)
        {
            if (prev && !cur) return EdgeType.FallingEdge;
            if (!prev && cur) return EdgeType.RisingEdge;
            return EdgeType.NoChange;
        }
    }
}
