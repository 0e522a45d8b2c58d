using System;
using System.Collections.Generic;

namespace KeySelectors
{
  /// <summary>
  /// Server-wide settings read by ExternalWrite and AssetEvents.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  internal static class ServerSettings
  {
    /// <summary>Whether OPC UA clients may write values; off unless turned on.</summary>
    internal static bool ExternalWriteAllowed = false;

    /// <summary>Where allowed external writes go; empty while writes are off.</summary>
    internal static string ExternalWriteTarget = "";

    /// <summary>Timestamp fields an asset event payload must not carry (the server stamps events).</summary>
    internal static HashSet<string> ForbiddenTimestampFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "timestamp", "sourceTimestamp", "serverTimestamp" };

    /// <summary>Initialisation marker set by AssetEvents' static setup.</summary>
    internal static int AssetEventsInitMarker;
  }
}
