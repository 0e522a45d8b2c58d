/*
 * Exposes two external-write settings as read-through properties over ServerSettings, so each read
 * returns the value currently stored there rather than a copy taken at startup.
 */
namespace Peltemex.OpcUa.Server.Server
{
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  internal static class ExternalWrite
  {
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static bool allowed
    {
      get
      {
        return global::KeySelectors.ServerSettings.ExternalWriteAllowed;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static string Target
    {
      get
      {
        return global::KeySelectors.ServerSettings.ExternalWriteTarget;
      }
    }
  }
}
