/*
 * Detects whether a JSON payload holds, at any depth, a property whose name is in the configured
 * set of forbidden timestamp fields. hasForbiddenTimestampField walks objects and arrays and hands
 * each property or element to a shared predicate object. The predicate checks the name and calls
 * back into hasForbiddenTimestampField for nested values, so the two recurse into each other. The
 * forbidden-name set is read from ServerSettings on every access.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Opc.Ua;

namespace Peltemex.OpcUa.Server.Server
{
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  internal static class AssetEvents
  {
    [global::Microsoft.FSharp.Core.LiteralAttribute()]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal const int MaxPayloadBytes = 262144;

    [Serializable]
    internal sealed class ForbiddenPropertyPredicate : FSharpFunc<JsonProperty, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ForbiddenPropertyPredicate()
      {
      }

      /// <summary>
      /// A matching name ends the check at once. Only when the name does not match is the
      /// property's value searched, so the name test comes before the deeper walk.
      /// </summary>
      public override bool Invoke(JsonProperty property)
      {
        bool flag = global::Peltemex.OpcUa.Server.Server.AssetEvents.forbiddenTimestampFields.Contains(property.Name);
        bool result;
        if (flag)
        {
          result = true;
        }
        else
        {
          result = global::Peltemex.OpcUa.Server.Server.AssetEvents.hasForbiddenTimestampField(property.Value);
        }
        return result;
      }

      internal static readonly global::Peltemex.OpcUa.Server.Server.AssetEvents.ForbiddenPropertyPredicate Instance = new global::Peltemex.OpcUa.Server.Server.AssetEvents.ForbiddenPropertyPredicate();
    }

    [Serializable]
    internal sealed class ForbiddenElementPredicate : FSharpFunc<JsonElement, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ForbiddenElementPredicate()
      {
      }

      public override bool Invoke(JsonElement element)
      {
        return global::Peltemex.OpcUa.Server.Server.AssetEvents.hasForbiddenTimestampField(element);
      }

      internal static readonly global::Peltemex.OpcUa.Server.Server.AssetEvents.ForbiddenElementPredicate Instance = new global::Peltemex.OpcUa.Server.Server.AssetEvents.ForbiddenElementPredicate();
    }

    /// <summary>
    /// Returns the set held in ServerSettings itself, so a change made there is seen by the next
    /// check; names are matched with that set's comparer.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static HashSet<string> forbiddenTimestampFields
    {
      get
      {
        return global::KeySelectors.ServerSettings.ForbiddenTimestampFields;
      }
    }

    /// <summary>
    /// Example: with ts forbidden, {"data":[{"ts":1}]} returns true through the array branch.
    /// Strings, numbers, booleans and null return false, and Seq.exists stops at the first match.
    /// </summary>
    internal static bool hasForbiddenTimestampField(JsonElement element)
    {
      switch (element.ValueKind)
      {
        case JsonValueKind.Object:
          JsonElement.ObjectEnumerator properties = element.EnumerateObject();
          return SeqModule.Exists<JsonProperty>(ForbiddenPropertyPredicate.Instance, properties);
        case JsonValueKind.Array:
          JsonElement.ArrayEnumerator items = element.EnumerateArray();
          return SeqModule.Exists<JsonElement>(ForbiddenElementPredicate.Instance, items);
        default:
          return false;
      }
    }

    /// <summary>
    /// Runs once before the first use of AssetEvents and sets the shared marker in ServerSettings
    /// to zero.
    /// </summary>
    static AssetEvents()
    {
      global::KeySelectors.ServerSettings.AssetEventsInitMarker = 0;
      _ = global::KeySelectors.ServerSettings.AssetEventsInitMarker;
    }
  }
}
