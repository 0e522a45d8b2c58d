using System;
using System.Collections.Generic;

namespace KeySelectors
{
  /// <summary>
  /// Server-wide settings read by ExternalWrite (ef, eg) and AssetEvents (eh, ei).
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  internal static class ServerSettings
  {
    /// <summary>Whether OPC UA clients may write values; off unless turned on.</summary>
    internal static bool ef = false;

    /// <summary>Where allowed external writes go; empty while writes are off.</summary>
    internal static string eg = "";

    /// <summary>Timestamp fields an asset event payload must not carry (the server stamps events).</summary>
    internal static HashSet<string> eh = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "timestamp", "sourceTimestamp", "serverTimestamp" };

    /// <summary>Initialisation marker set by AssetEvents' static setup.</summary>
    internal static int ei;
  }
}
