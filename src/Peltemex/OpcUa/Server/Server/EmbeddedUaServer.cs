using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Opc.Ua;
using Peltemex.Core;
using log4net;

namespace Peltemex.OpcUa.Server.Server
{
  /// <summary>
  /// The server side that SignalCatalog builds the signal list for.
  /// </summary>
  internal sealed class EmbeddedUaServer
  {
    internal static ILog log;

    internal static int initMarker;

    /// <summary>
    /// Adds a signal under the folder once per signal id; such signals carry no policy.
    /// </summary>
    internal void addUnique(HashSet<string> seen, List<Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>>> signals, FSharpList<string> folder, SignalId signalId, string unitName, BuiltInType dataType, string displayName)
    {
      if (seen.Add(signalId.Value))
      {
        signals.Add(new Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>>(folder, signalId, unitName, dataType, displayName, null));
      }
    }

    /// <summary>
    /// Maps the XSD value type of a KPI metric ("xs:double", "xs:int") to the OPC UA built-in type; other names map to String.
    /// </summary>
    internal BuiltInType xsdToBuiltIn(string xsdType)
    {
      switch (xsdType)
      {
        case "xs:double":
          return BuiltInType.Double;
        case "xs:int":
          return BuiltInType.Int32;
        default:
          return BuiltInType.String;
      }
    }

    /// <summary>
    /// A system's global asset id: the project name, "/" and the system name.
    /// </summary>
    internal GlobalAssetId gaidOf(Project project, DsSystem system)
    {
      return new GlobalAssetId(project.Name + "/" + system.Name);
    }
  }
}
