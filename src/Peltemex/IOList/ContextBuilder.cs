/*
 * Builds a GenerationContext for one ApiCall by finding, among the store's calls, the Call whose
 * ApiCalls list holds an entry with the same Id, then reading that call's parent work name and the
 * IEC data types of the input and output specs. CallContainsApiCall and ApiCallIdMatcher serve as
 * the search predicates, while ResultToError and ResultToContext each keep one side of a built
 * result as an option. Only a missing parent call produces an error; a missing work yields an
 * empty name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Peltemex.Core;
using Peltemex.Store;
using Queries = Peltemex.Store.DsQuery;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;

public static class ContextBuilder
{
    internal static FSharpResult<GenerationContext, GenerationError> BuildContext(
      DsStore store,
      ApiCall apiCall,
      ApiDef apiDef,
      string systemType,
      FSharpOption<Flow> matchValue,
      Unit unitVar)
    {
      FSharpOption<Flow> fsharpOption1 = matchValue;
      // A call without a flow does not fail, and the flow name becomes empty.
      string flowName = fsharpOption1 != null ? fsharpOption1.Value.Name : "";
      // TryFind returns the first Call in the enumeration order of store.Calls.Values whose
      // ApiCalls contain the id, so if two calls share it, the one enumerated first wins.
      FSharpOption<Call> fsharpOption2 = SeqModule.TryFind<Call>(new CallContainsApiCall(apiCall), (IEnumerable<Call>) store.Calls.Values);
      // The error repeats apiCall.Id as the optional id and inside ParentCallNotFound, so callers
      // can key on it either way.
      if (fsharpOption2 == null)
        return FSharpResult<GenerationContext, GenerationError>.NewError(new GenerationError(FSharpOption<Guid>.Some(apiCall.Id), PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Guid>("Parent Call not found for ApiCall %P()", new object[1]
        {
          (object) apiCall.Id
        }, (Type[]) null)), ErrorType.NewParentCallNotFound(apiCall.Id)));
      FSharpOption<Call> fsharpOption3 = fsharpOption2;
      Call call1 = fsharpOption3.Value;
      // The work is looked up through the call's ParentId; when none is found, str1 falls back to
      // an empty string rather than failing.
      FSharpOption<Work> work = Queries.getWork(call1.ParentId, store);
      FSharpOption<string> fsharpOption4 = work == null ? (FSharpOption<string>) null : FSharpOption<string>.Some(work.Value.Name);
      FSharpOption<string> fsharpOption5 = fsharpOption4;
      string str1 = fsharpOption5 != null ? fsharpOption5.Value : "";
      IOTagDataType inOptical = IecDataTypeModule.fromValueSpec(apiCall.InputSpec);
      IOTagDataType outOptical = IecDataTypeModule.fromValueSpec(apiCall.OutputSpec);
      // The in/out flags only record whether InTag and OutTag are non-null; the tag values
      // themselves are not copied into the context.
      return FSharpResult<GenerationContext, GenerationError>.NewOk(new GenerationContext(apiCall.Id, apiDef.Name, systemType, flowName, str1, call1.Name, call1.DevicesAlias, apiCall.InTag != null, apiCall.OutTag != null, inOptical, outOptical));
    }

    [Serializable]
    internal sealed class ApiCallIdMatcher : FSharpFunc<ApiCall, bool>
    {
        public ApiCall apiCall;

        [DebuggerNonUserCode]
        internal ApiCallIdMatcher(ApiCall apiCall) => this.apiCall = apiCall;

        /// <summary>
        /// Matches by Guid equality of Id, so a different ApiCall object with the same Id still
        /// counts as contained.
        /// </summary>
        public override bool Invoke(ApiCall ac)
        {
            Guid id1 = ac.Id;
            Guid id2 = this.apiCall.Id;
            return id1 == id2;
        }
    }

    [Serializable]
    internal sealed class CallContainsApiCall : FSharpFunc<Call, bool>
    {
        public ApiCall apiCall;

        [DebuggerNonUserCode]
        internal CallContainsApiCall(ApiCall apiCall) => this.apiCall = apiCall;

        public override bool Invoke(Call c)
        {
            List<ApiCall> apiCalls = c.ApiCalls;
            return SeqModule.Exists<ApiCall>((FSharpFunc<ApiCall, bool>) new ApiCallIdMatcher(this.apiCall), (IEnumerable<ApiCall>) apiCalls);
        }
    }

    [Serializable]
    internal sealed class ResultToError : FSharpFunc<FSharpResult<GenerationContext, GenerationError>, FSharpOption<GenerationError>>
    {
        /// <summary>
        /// The function holds no state, so one shared instance serves every use.
        /// </summary>
        internal static readonly ResultToError Instance = new ResultToError();

        [DebuggerNonUserCode]
        internal ResultToError()
        {
        }

        public override FSharpOption<GenerationError> 
            Invoke(FSharpResult<GenerationContext, GenerationError> _arg1)
        {
            // An Ok result maps to None, and an Error result maps to Some of its error value.
            return !_arg1.IsOk ? FSharpOption<GenerationError>.Some(_arg1.ErrorValue) : (FSharpOption<GenerationError>) null;
        }
    }

    [Serializable]
    internal sealed class ResultToContext : 
      FSharpFunc<FSharpResult<GenerationContext, GenerationError>, 
        FSharpOption<GenerationContext>>
    {
        internal static readonly ResultToContext Instance = new ResultToContext();

        [DebuggerNonUserCode]
        internal ResultToContext()
        {
        }

        public override FSharpOption<GenerationContext> 
            Invoke(FSharpResult<GenerationContext, GenerationError> _arg2)
        {
            // The inverse of ResultToError: an Error maps to None, and Ok yields Some of its
            // context.
            return _arg2.IsError ? (FSharpOption<GenerationContext>) null : FSharpOption<GenerationContext>.Some(_arg2.ResultValue);
        }
    }
}
