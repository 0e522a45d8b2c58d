/*
 * Builds the list of signal entries that an embedded OPC UA server exposes. Each entry is a tuple
 * of folder path, signal ID, unit, built-in data type, display name and optional policy. AddSignal
 * uses a caller-owned seen set to skip an ID it has already recorded. AddUserTagSignal joins
 * system, flow, work, call and label into a dotted key through a chain of curried string wrappers,
 * then passes any matching KPI target, together with the same seen set and signals list, to the
 * server's addUnique. The static constructor sets the server's logger and marker field the first
 * time this class is used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Opc.Ua;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Core.Kpi;
using log4net;

namespace KeySelectors
{
  internal static partial class SignalCatalog
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Counter;

    internal static void AddUserTagSignal(Peltemex.OpcUa.Server.Server.EmbeddedUaServer server, DsSystem system, List<Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>>> signals, HashSet<string> seen, Dictionary<string, KpiTarget> userTagKpis, Flow flow, Work work, Call call, FSharpList<string> ioFolder, string label)
    {
      // Builds a curried formatter that takes five strings and joins them with dots; InvokeFast
      // feeds it the five names through the PartialStringFunc wrappers below.
      FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>>, Unit, string, string, Tuple<string, string, string, string, string>>(@"%s.%s.%s.%s.%s"));
      // Example: system Line1, flow F, work W, call C and label Temp give the key
      // Line1.F.W.C.Temp, which must match a key in userTagKpis exactly.
      string key = FSharpFunc<string, string>.InvokeFast<string, string, string, string>(new PartialStringFunc5(format), system.Name, flow.Name, work.Name, call.Name, label);
      KpiTarget target;
      // A missing key is not an error; the method returns without touching signals or seen.
      if (userTagKpis.TryGetValue(key, out target))
      {
        // Unit, data type and ID-short suffix all come from the target's Metric, and the server
        // turns the metric's XSD type name into a built-in type before the entry is added under
        // ioFolder.
        server.addUnique(seen, signals, ioFolder, target.SignalId, target.Metric.Unit, server.xsdToBuiltIn(target.Metric.DataType), target.Metric.IdShortSuffix);
        return;
      }
      return;
    }

    /// <summary>
    /// Appends one signal entry under the folder path AID then path, unless its ID is already in
    /// seen. The first call for an ID wins, so a later call with the same ID but a different unit,
    /// type or name is ignored.
    /// </summary>
    internal static void AddSignal(IReadOnlyDictionary<string, SignalPolicy> policies, HashSet<string> seen, List<Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>>> signals, string path, SignalId signalId, string unitName, BuiltInType dataType, string displayName)
    {
      // HashSet.Add returns false when the ID is already present, which makes a repeated call for
      // that ID do nothing.
      bool flag = seen.Add(signalId.Value);
      if (flag)
      {
        SignalPolicy policy;
        // A null option is F#'s None, so a signal with no entry in policies carries no policy at
        // all rather than a default one.
        FSharpOption<SignalPolicy> policyOption = policies.TryGetValue(signalId.Value, out policy) ? FSharpOption<SignalPolicy>.Some(policy) : null;
        // Example: path Speed gives the two-element folder list AID, Speed.
        signals.Add(new Tuple<FSharpList<string>, SignalId, string, BuiltInType, string, FSharpOption<SignalPolicy>>(new FSharpList<string>("AID", new FSharpList<string>(path, FSharpList<string>.Empty)), signalId, unitName, dataType, displayName, policyOption));
        return;
      }
      return;
    }

    /// <summary>
    /// Runs once, before the first access to any SignalCatalog member, and sets the shared logger
    /// and marker field on EmbeddedUaServer.
    /// </summary>
    static SignalCatalog()
    {
      Peltemex.OpcUa.Server.Server.EmbeddedUaServer.log = LogManager.GetLogger("EmbeddedUaServer");
      Peltemex.OpcUa.Server.Server.EmbeddedUaServer.initMarker = 12;
    }

    /// <summary>
    /// Maps None to None, and maps Some to the GUID's default text form, which is 32 hex digits
    /// split by hyphens into 36 characters.
    /// </summary>
    internal static FSharpOption<string> guidToString(FSharpOption<Guid> guid)
    {
      return guid != null ? FSharpOption<string>.Some(guid.Value.ToString()) : null;
    }

    /// <summary>
    /// Function value that maps a system to its global asset ID by calling gaidOf on the held
    /// server with the held project. No constructor sets the two public fields, so both must be
    /// assigned before Invoke.
    /// </summary>
    [Serializable]
    internal sealed class SystemAssetIdFunction : FSharpFunc<DsSystem, GlobalAssetId>
    {
      public Peltemex.OpcUa.Server.Server.EmbeddedUaServer @this;

      public Project project;

      public override GlobalAssetId Invoke(DsSystem system)
      {
        return this.@this.gaidOf(this.project, system);
      }
    }

    /// <summary>
    /// Last link of the five-string chain: it applies the final argument and returns the finished
    /// string.
    /// </summary>
    [Serializable]
    internal sealed class PartialStringFunc1 : FSharpFunc<string, string>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, string> Inner;

      [DebuggerNonUserCode]
      internal PartialStringFunc1(FSharpFunc<string, string> inner)
      {
        this.Inner = inner;
      }

      public override string Invoke(string value)
      {
        return this.Inner.Invoke(value);
      }
    }

    [Serializable]
    internal sealed class PartialStringFunc2 : FSharpFunc<string, FSharpFunc<string, string>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, string>> Inner;

      [DebuggerNonUserCode]
      internal PartialStringFunc2(FSharpFunc<string, FSharpFunc<string, string>> inner)
      {
        this.Inner = inner;
      }

      /// <summary>
      /// Applying one argument gives back a PartialStringFunc1 that waits for the last string.
      /// </summary>
      public override FSharpFunc<string, string> Invoke(string value)
      {
        FSharpFunc<string, string> next = this.Inner.Invoke(value);
        return new PartialStringFunc1(next);
      }
    }

    [Serializable]
    internal sealed class PartialStringFunc3 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> Inner;

      [DebuggerNonUserCode]
      internal PartialStringFunc3(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string value)
      {
        FSharpFunc<string, FSharpFunc<string, string>> next = this.Inner.Invoke(value);
        return new PartialStringFunc2(next);
      }
    }

    [Serializable]
    internal sealed class PartialStringFunc4 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> Inner;

      [DebuggerNonUserCode]
      internal PartialStringFunc4(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> Invoke(string value)
      {
        FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> next = this.Inner.Invoke(value);
        return new PartialStringFunc3(next);
      }
    }

    /// <summary>
    /// Each PartialStringFunc class takes one string, passes it to Inner and wraps the rest of the
    /// function in the next smaller wrapper. Five calls on PartialStringFunc5 therefore step down
    /// through 4, 3, 2 and 1 and end in a string.
    /// </summary>
    [Serializable]
    internal sealed class PartialStringFunc5 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>> Inner;

      [DebuggerNonUserCode]
      internal PartialStringFunc5(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> Invoke(string value)
      {
        FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> next = this.Inner.Invoke(value);
        return new PartialStringFunc4(next);
      }
    }

    /// <summary>
    /// Stateless converter from an optional GUID to a plain string; reuse the shared Instance.
    /// </summary>
    [Serializable]
    internal sealed class GuidOptionToString : FSharpFunc<FSharpOption<Guid>, string>
    {
      [DebuggerNonUserCode]
      internal GuidOptionToString()
      {
      }

      public override string Invoke(FSharpOption<Guid> guid)
      {
        FSharpOption<string> text = SignalCatalog.guidToString(guid);
        bool flag = text != null;
        string result;
        if (flag)
        {
          result = text.Value;
        }
        else
        {
          // None becomes null, not an empty string, so callers must check the result for null.
          result = null;
        }
        return result;
      }

      internal static readonly GuidOptionToString Instance = new GuidOptionToString();
    }

    [Serializable]
    internal sealed class ApplyStringSecond : FSharpFunc<string, string>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, string> Inner;

      [DebuggerNonUserCode]
      internal ApplyStringSecond(FSharpFunc<string, string> inner)
      {
        this.Inner = inner;
      }

      public override string Invoke(string value)
      {
        return this.Inner.Invoke(value);
      }
    }

    /// <summary>
    /// Two-argument curried wrapper: the first string is applied to Inner, and the remaining
    /// function is wrapped in ApplyStringSecond, which applies the second string.
    /// </summary>
    [Serializable]
    internal sealed class CurryStringPair : FSharpFunc<string, FSharpFunc<string, string>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, string>> Inner;

      [DebuggerNonUserCode]
      internal CurryStringPair(FSharpFunc<string, FSharpFunc<string, string>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, string> Invoke(string value)
      {
        FSharpFunc<string, string> next = this.Inner.Invoke(value);
        return new ApplyStringSecond(next);
      }
    }

    [Serializable]
    internal sealed class ApplyStringThird : FSharpFunc<string, string>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, string> Inner;

      [DebuggerNonUserCode]
      internal ApplyStringThird(FSharpFunc<string, string> inner)
      {
        this.Inner = inner;
      }

      public override string Invoke(string value)
      {
        return this.Inner.Invoke(value);
      }
    }

    /// <summary>
    /// Works the same way as CurryStringPair, with two strings applied in turn, but wraps the
    /// remaining function in ApplyStringThird.
    /// </summary>
    [Serializable]
    internal sealed class CurryStringTriple : FSharpFunc<string, FSharpFunc<string, string>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, string>> Inner;

      [DebuggerNonUserCode]
      internal CurryStringTriple(FSharpFunc<string, FSharpFunc<string, string>> inner)
      {
        this.Inner = inner;
      }

      public override FSharpFunc<string, string> Invoke(string value)
      {
        FSharpFunc<string, string> next = this.Inner.Invoke(value);
        return new ApplyStringThird(next);
      }
    }
  }
}
