using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Plc
{
    /// <summary>
    /// 동일 신호 집합을 반복 구독할 때 read plan 을 재사용한다.
    /// 캐시 키가 동일하면 planner 를 다시 호출하지 않는다.
    /// </summary>
    [Serializable]
    public class ReadPlanCache<Plan>
    {
        /// <summary>
        /// The key is the tag addresses joined with "|" in list order. Reordering the same tags
        /// therefore forces a recompile, and an address that contains "|" can make two different
        /// lists produce the same key.
        /// </summary>
        private string key = "";
        private FSharpOption<Plan> cached = FSharpOption<Plan>.None;

        /// <summary>
        /// 주어진 태그 목록에 대한 plan 을 반환한다. 태그 집합이 변하지 않았으면 캐시된 plan 을 반환한다.
        /// </summary>
        public FSharpResult<Plan, string> GetOrCompile(
            FSharpList<PlcTagDef> tags,
            FSharpFunc<FSharpList<PlcTagDef>, FSharpResult<Plan, string>> compile)
        {
            var newKey = string.Join("|", tags.Select(t => t.HubAddress));
            // The cache starts as None (null), so the first call always compiles. A plan is reused
            // only when the address sequence matches exactly.
            if (cached is not null && string.Equals(newKey, key))
            {
                return FSharpResult<Plan, string>.NewOk(cached.Value);
            }

            var result = compile.Invoke(tags);
            // A failed compile leaves the previous plan and key in place, so the next call with
            // the old tag set still hits the cache.
            if (result.IsError)
            {
                return FSharpResult<Plan, string>.NewError(result.ErrorValue);
            }

            // The plan and key are set only on success. Unsynchronized calls from several threads
            // can interleave these two assignments.
            cached = FSharpOption<Plan>.Some(result.ResultValue);
            key = newKey;
            return FSharpResult<Plan, string>.NewOk(result.ResultValue);
        }
    }
}
