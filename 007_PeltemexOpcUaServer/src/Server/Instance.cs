using System.Collections.Generic;

using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Peltemex.OpcUa.Server.Server
{
    // ── DsUaServerService ──────────────────────────────────────────────────────

    /// <summary>
    /// Long-running background service that hosts the OPC UA server
    /// and seeds assets.
    /// </summary>
    public class DsUaServerService : BackgroundService
    {
        /// <summary>
        /// Plug-in seeders; each one's Seed is handed the running DsUaServer and returns a
        /// read-only list of ints.
        /// </summary>
        internal IEnumerable<IUaAssetSeeder> seeders;
        /// <summary>
        /// Typed to this service so that log entries carry its category name.
        /// </summary>
        internal ILogger<DsUaServerService> logger;
    }

    /// <summary>
    /// Consumer-supplied seeder that pushes asset nodes into the OPC UA server.
    /// </summary>
    public interface IUaAssetSeeder
    {
        /// <summary>Seeds assets into the server.</summary>
        /// <param name="server">The running DsUaServer instance.</param>
        IReadOnlyList<int> Seed(DsUaServer server);
    }
}
