/*
 * Collects validation issues for a store by running the V10Validation checks over its API calls,
 * its API definitions, its definitions grouped by ParentId, and its works. All issues go into one
 * mutable list, in that order, which is turned into an F# list at the end. A second entry point
 * runs only the API-call checks for one call. V1 and V2 compare a call with its definition, so
 * they need that definition to be found in the store. V5 needs only the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Reflection;
using Peltemex.Core;
using Peltemex.Core.Store;
using Peltemex.Store;
using Queries = Peltemex.Store.DsQuery;

namespace Peltemex.Core.Store
{

  [CompilationMapping(SourceConstructFlags.Module)]
  public static class V10ValidationBatch
  {
    public static FSharpList<V10Validation.ValidationIssue> validateStore(DsStore store)
    {
      List<V10Validation.ValidationIssue> issues = new List<V10Validation.ValidationIssue>();
      foreach (var kv in store.ApiCalls)
      {
        ApiCall apiCall = kv.Value;
        // A call with no definition id, or whose id finds no definition, gets no V1 or V2 issue
        // from this pass.
        if (apiCall.ApiDefId != null)
        {
          FSharpOption<ApiDef> apiDefOpt = Queries.getApiDef(apiCall.ApiDefId.Value, store);
          
          // A null FSharpOption is F#'s None, which here means the lookup found nothing.
          if (apiDefOpt != null)
          {
            ApiDef apiDef = apiDefOpt.Value;
            FSharpOption<V10Validation.ValidationIssue> v1 = V10Validation.validateApiCallV1(apiDef, apiCall);
            if (v1 != null) { issues.Add(v1.Value); }
            
            FSharpOption<V10Validation.ValidationIssue> v2 = V10Validation.validateApiCallV2(apiDef, apiCall);
            if (v2 != null) { issues.Add(v2.Value); }
          }
        }
        
        // V5 runs even when the definition is missing. The Head/Tail walk appends each returned
        // issue in list order until the empty list is reached.
        FSharpList<V10Validation.ValidationIssue> v5 = V10Validation.validateApiCallV5(apiCall);
        while (!v5.IsEmpty)
        {
          issues.Add(v5.Head);
          v5 = v5.Tail;
        }
      }
      
      foreach (var kv in store.ApiDefs)
      {
        ApiDef apiDef = kv.Value;
        FSharpList<V10Validation.ValidationIssue> v3 = V10Validation.validateApiDefV3(apiDef);
        while (!v3.IsEmpty)
        {
          issues.Add(v3.Head);
          v3 = v3.Tail;
        }
      }
      
      // Definitions are grouped by their device (ParentId) so each device's definitions are checked
      // together. A device with no definitions forms no group and is never checked.
      var groupedByDevId = SeqModule.GroupBy(
        FSharpFunc<ApiDef, Guid>.FromConverter(ad => ad.ParentId),
        store.ApiDefs.Values);
      // Each group's key is passed to V6 as the device id, with its definitions copied into an F#
      // list. The lambda returns null because F#'s Unit value is represented as null.
      SeqModule.Iterate(FSharpFunc<Tuple<Guid, IEnumerable<ApiDef>>, Unit>.FromConverter(
        tuple =>
        {
          Guid devId = tuple.Item1;
          IEnumerable<ApiDef> defs = tuple.Item2;
          FSharpList<V10Validation.ValidationIssue> v6 = V10Validation.validateDeviceV6(devId, SeqModule.ToList(defs));
          while (!v6.IsEmpty)
          {
            issues.Add(v6.Head);
            v6 = v6.Tail;
          }
          return null;
        }),
        groupedByDevId);
      
      foreach (var kv in store.Works)
      {
        Work work = kv.Value;
        FSharpList<V10Validation.ValidationIssue> v12 = V10Validation.validateWorkAbnormalDurationRange(work);
        while (!v12.IsEmpty)
        {
          issues.Add(v12.Head);
          v12 = v12.Tail;
        }
      }
      
      // Issues are ordered by pass, following the store's enumeration order within each pass.
      return SeqModule.ToList(issues);
    }
    
    /// <summary>
    /// The attribute records the F# curried shape, two argument groups of one each. The method
    /// repeats the first pass of validateStore for a single call, and it uses the store only to
    /// look up that call's definition.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static FSharpList<V10Validation.ValidationIssue> validateSingleApiCall(DsStore store, ApiCall apiCall)
    {
      List<V10Validation.ValidationIssue> issues = new List<V10Validation.ValidationIssue>();
      
      if (apiCall.ApiDefId != null)
      {
        FSharpOption<ApiDef> apiDefOpt = Queries.getApiDef(apiCall.ApiDefId.Value, store);
        
        if (apiDefOpt != null)
        {
          ApiDef apiDef = apiDefOpt.Value;
          FSharpOption<V10Validation.ValidationIssue> v1 = V10Validation.validateApiCallV1(apiDef, apiCall);
          if (v1 != null) { issues.Add(v1.Value); }
          
          FSharpOption<V10Validation.ValidationIssue> v2 = V10Validation.validateApiCallV2(apiDef, apiCall);
          if (v2 != null) { issues.Add(v2.Value); }
        }
      }
      
      FSharpList<V10Validation.ValidationIssue> v5 = V10Validation.validateApiCallV5(apiCall);
      while (!v5.IsEmpty)
      {
        issues.Add(v5.Head);
        v5 = v5.Tail;
      }
      
      return SeqModule.ToList(issues);
    }
  }
}
