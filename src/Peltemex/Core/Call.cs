using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    #region Call Model and Utilities

    /// <summary>
    /// Mutable class for a call condition.
    /// </summary>
    [Serializable]
    public class CallCondition
    {
        /// <summary>
        /// Identifier of the call condition.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Type of the call condition.
        /// </summary>
        public FSharpOption<CallConditionType> Type { get; set; }
        /// <summary>
        /// List of API call conditions.
        /// </summary>
        public List<ApiCall> Conditions { get; set; } = new List<ApiCall>();
        /// <summary>
        /// List of child call conditions.
        /// </summary>
        public List<CallCondition> Children { get; set; } = new List<CallCondition>();
        /// <summary>
        /// Indicates whether it is an OR condition.
        /// </summary>
        public bool IsOR { get; set; }
        /// <summary>
        /// Indicates whether it is a rising condition.
        /// </summary>
        public bool IsRising { get; set; }
    }

    /// <summary>
    /// Utilities for querying call conditions.
    /// </summary>
    public static class CallConditionQueries
    {
        /// <summary>
        /// Returns all call conditions (including nested ones).
        /// </summary>
        /// <param name="conditions">List of call conditions.</param>
        /// <returns>An enumerable with all call conditions.</returns>
        internal static IEnumerable<CallCondition> allConditions(IEnumerable<CallCondition> conditions)
        {
            // Walks the tree depth-first, yielding each condition before its descendants. Work
            // happens only as the result is enumerated. Children starts as an empty list, and an
            // empty list ends the branch. A condition that can reach itself recurses without end.
            foreach (var condition in conditions)
            {
                yield return condition;
                foreach (var child in allConditions(condition.Children))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Returns the referenced API call IDs from a Call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>Enumerable of referenced API call IDs.</returns>
        public static IEnumerable<Guid> referencedApiCallIds(Call call)
        {
            // Direct API calls are yielded first, then those inside the condition tree. Duplicate
            // IDs are not removed, so one ID can appear several times.
            foreach (var ac in call.ApiCalls)
            {
                yield return ac.Id;
            }
            foreach (var condition in allConditions(call.Conditions))
            {
                foreach (var ac in condition.Conditions)
                {
                    yield return ac.Id;
                }
            }
        }

        /// <summary>
        /// Tests whether a call references an API call by ID.
        /// </summary>
        /// <param name="apiCallId">The API call ID.</param>
        /// <param name="call">The call.</param>
        /// <returns>True if the call references the API call.</returns>
        public static bool containsApiCallReference(Guid apiCallId, Call call)
        {
            // Any stops at the first match. Both iterators are lazy, so the rest of the condition
            // tree is not walked.
            return referencedApiCallIds(call).Any(id => id == apiCallId);
        }
    }

    #endregion
}
