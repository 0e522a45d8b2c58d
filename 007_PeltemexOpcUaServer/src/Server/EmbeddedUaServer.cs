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
    internal static ILog log = LogManager.GetLogger("EmbeddedUaServer");

    internal static int dj = 12;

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
    /// Maps an XSD value type name ("xs:double", ...) to the OPC UA built-in type; unknown names map to String.
    /// </summary>
    internal BuiltInType xsdToBuiltIn(string xsdType)
    {
      switch (xsdType)
      {
        case "xs:boolean":
          return BuiltInType.Boolean;
        case "xs:byte":
          return BuiltInType.SByte;
        case "xs:unsignedByte":
          return BuiltInType.Byte;
        case "xs:short":
          return BuiltInType.Int16;
        case "xs:unsignedShort":
          return BuiltInType.UInt16;
        case "xs:int":
          return BuiltInType.Int32;
        case "xs:unsignedInt":
          return BuiltInType.UInt32;
        case "xs:long":
        case "xs:integer":
          return BuiltInType.Int64;
        case "xs:unsignedLong":
          return BuiltInType.UInt64;
        case "xs:float":
          return BuiltInType.Float;
        case "xs:double":
        case "xs:decimal":
          return BuiltInType.Double;
        case "xs:dateTime":
          return BuiltInType.DateTime;
        default:
          return BuiltInType.String;
      }
    }

    /// <summary>
    /// A system's global asset id: the project's GlobalAssetId (the project name when unset) followed by "/" and the system name.
    /// </summary>
    internal GlobalAssetId gaidOf(Project project, DsSystem system)
    {
      FSharpOption<string> projectGaid = project.Properties.GlobalAssetId;
      string root = projectGaid != null ? projectGaid.Value : project.Name;
      return new GlobalAssetId(root + "/" + system.Name);
    }
  }
}
