using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Peltemex.OpcUa.Server.Server;

namespace Peltemex.Example
{
    /// <summary>
    /// Seeds the namespace of one example asset; with --once it then stops the host.
    /// </summary>
    internal sealed class ExampleAssetSeeder : IUaAssetSeeder
    {
        private readonly IHostApplicationLifetime lifetime;
        private readonly bool once;

        public ExampleAssetSeeder(IHostApplicationLifetime lifetime, bool once)
        {
            this.lifetime = lifetime;
            this.once = once;
        }

        public IReadOnlyList<int> Seed(DsUaServer server)
        {
            int index = server.RegisterNamespace("urn:example:asset:Line1");
            Console.WriteLine($"Seeded ns={index} {server.NamespaceUris[index]}");
            if (once)
            {
                lifetime.StopApplication();
            }
            return new[] { index };
        }
    }

    internal static class Program
    {
        /// <summary>
        /// Runs the OPC UA server service in the Generic Host until Ctrl+C, or until seeding is done with --once.
        /// </summary>
        private static int Main(string[] args)
        {
            bool once = Array.IndexOf(args, "--once") >= 0;
            HostApplicationBuilder builder = Host.CreateApplicationBuilder(args);
            builder.Services.AddSingleton<IUaAssetSeeder>(sp => new ExampleAssetSeeder(sp.GetRequiredService<IHostApplicationLifetime>(), once));
            builder.Services.AddHostedService<DsUaServerService>();
            using IHost host = builder.Build();
            host.Run();
            return 0;
        }
    }
}
