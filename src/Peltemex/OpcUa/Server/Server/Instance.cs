using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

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

        public DsUaServerService(IEnumerable<IUaAssetSeeder> seeders, ILogger<DsUaServerService> logger)
        {
            this.seeders = seeders;
            this.logger = logger;
        }

        /// <summary>
        /// Starts the server, hands it to each seeder in registration order, logs what each seeded,
        /// then runs until the host stops.
        /// </summary>
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            DsUaServer server = new DsUaServer();
            logger.LogInformation("OPC UA server started");
            foreach (IUaAssetSeeder seeder in seeders)
            {
                IReadOnlyList<int> seeded = seeder.Seed(server);
                logger.LogInformation("{Seeder} seeded namespaces [{Indexes}]", seeder.GetType().Name, string.Join(", ", seeded));
            }
            await Task.Delay(Timeout.Infinite, stoppingToken);
        }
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
