/*
 * Classifies an extracted document by evaluating every strategy's signature and then settling on
 * one outcome. The first strategy in list order whose signature reports matched is built. A
 * Rejected build becomes RejectedByStrategy, and any other outcome is returned as Matched with the
 * strategy name and markdown. If nothing matched, every strategy with a score above zero becomes a
 * near-miss entry. When there are no such entries, the result is Unmatched. The nested FSharpFunc
 * classes are the mappers and predicates that these list operations use.
 */
using System;
using Peltemex.LightHouse.Diagnostics;
using Peltemex.LightHouse;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse.Extractors.XlsxStrategies;

public static class SignatureClassifierHelpers
{
    public static ClassificationResult classify(FSharpList<StrategyDispatch> strategies, string sourcePath, ExtractedDocument extracted)
    {
        // Map runs every signature check eagerly, so each check runs even when an earlier strategy
        // matches. Each result is paired with its dispatch so later steps can read both without
        // running the check again.
        var evaluate = ListModule.Map<StrategyDispatch, Tuple<StrategyDispatch, SignatureResult>>(
            new EvaluationMapper(extracted),
            strategies);

        // TryFind returns null (F# None) when no signature matched. If two strategies match, only
        // the earlier one is built.
        var strong = ListModule.TryFind<Tuple<StrategyDispatch, SignatureResult>>(MatchPredicate.Instance, evaluate);
        if (strong != null)
        {
            var strategy = strong.Value.Item1;
            var signature = strong.Value.Item2;
            var outcome = strategy.buildFunc.Invoke(
                new Tuple<string, ExtractedDocument, SignatureResult>(sourcePath, extracted, signature));
            // A strategy can still refuse after its signature matched. Its rejection payload is
            // passed through unchanged, and no near misses are reported.
            if (outcome is StrategyOutcome.Rejected rejected)
            {
                return ClassificationResult.NewRejectedByStrategy(rejected.Item);
            }
            var built = (StrategyOutcome.Built)outcome;
            return ClassificationResult.NewMatched(strategy.strategyName, built.markdown);
        }

        // This is reached only when nothing matched. For example, scores of 0 and 2 yield one
        // entry, for the strategy scoring 2.
        var nearMisses = ListModule.Map<Tuple<StrategyDispatch, SignatureResult>, NearMissEntry>(
            new NearMissMapper(sourcePath),
            ListModule.Filter<Tuple<StrategyDispatch, SignatureResult>>(NearMissPredicate.Instance, evaluate));
        if (nearMisses.IsEmpty)
        {
            return ClassificationResult.Unmatched;
        }
        return ClassificationResult.NewNearMiss(nearMisses);
    }

    /// <summary>
    /// A record that bundles a strategy name with its signature function and its build function, so
    /// classify can work on any list of them without knowing the strategy type.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class StrategyDispatch
    {
        internal string strategyName;
        internal FSharpFunc<ExtractedDocument, SignatureResult> signatureFunc;
        internal FSharpFunc<Tuple<string, ExtractedDocument, SignatureResult>, StrategyOutcome> buildFunc;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name => strategyName;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<ExtractedDocument, SignatureResult> EvaluateSignature => signatureFunc;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<Tuple<string, ExtractedDocument, SignatureResult>, StrategyOutcome> Build => buildFunc;

        public StrategyDispatch(
            string name,
            FSharpFunc<ExtractedDocument, SignatureResult> evaluateSignature,
            FSharpFunc<Tuple<string, ExtractedDocument, SignatureResult>, StrategyOutcome> build)
        {
            strategyName = name;
            signatureFunc = evaluateSignature;
            buildFunc = build;
        }

        /// <summary>
        /// Uses the F# %+A structural format, which prints field names alongside their values.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StrategyDispatch, string>>(
                new PrintfFormat<FSharpFunc<StrategyDispatch, string>, Unit, string, string, StrategyDispatch>("%+A"))
                .Invoke(this);
    }

    /// <summary>
    /// Captures the extracted document, so invoking this runs the given strategy's signature
    /// function on that document.
    /// </summary>
    [Serializable]
    internal sealed class EvaluationMapper : FSharpFunc<StrategyDispatch, Tuple<StrategyDispatch, SignatureResult>>
    {
        public ExtractedDocument extracted;

        internal EvaluationMapper(ExtractedDocument extracted)
        {
            this.extracted = extracted;
        }

        public override Tuple<StrategyDispatch, SignatureResult> Invoke(StrategyDispatch s) =>
            new Tuple<StrategyDispatch, SignatureResult>(s, s.signatureFunc.Invoke(extracted));
    }

    /// <summary>
    /// It is stateless, so one shared instance serves every call. It selects pairs by the matched
    /// flag alone and ignores the score.
    /// </summary>
    [Serializable]
    internal sealed class MatchPredicate : FSharpFunc<Tuple<StrategyDispatch, SignatureResult>, bool>
    {
        internal static readonly MatchPredicate Instance = new MatchPredicate();

        internal MatchPredicate()
        {
        }

        public override bool Invoke(Tuple<StrategyDispatch, SignatureResult> tupledArg)
        {
            var signature = tupledArg.Item2;
            return signature.matched;
        }
    }

    /// <summary>
    /// Captures the source path. The timestamp is taken per entry as each one is mapped, so entries
    /// from one call may carry slightly different UTC times.
    /// </summary>
    [Serializable]
    internal sealed class NearMissMapper : FSharpFunc<Tuple<StrategyDispatch, SignatureResult>, NearMissEntry>
    {
        public string sourcePath;

        internal NearMissMapper(string sourcePath)
        {
            this.sourcePath = sourcePath;
        }

        public override NearMissEntry Invoke(Tuple<StrategyDispatch, SignatureResult> tupledArg)
        {
            var strategy = tupledArg.Item1;
            var signature = tupledArg.Item2;
            return new NearMissEntry(
                sourcePath,
                strategy.strategyName,
                signature.score,
                signature.threshold,
                signature.detail,
                DateTime.UtcNow);
        }
    }

    /// <summary>
    /// Only a strictly positive score counts, so a pair that scores zero is excluded.
    /// </summary>
    [Serializable]
    internal sealed class NearMissPredicate : FSharpFunc<Tuple<StrategyDispatch, SignatureResult>, bool>
    {
        internal static readonly NearMissPredicate Instance = new NearMissPredicate();

        internal NearMissPredicate()
        {
        }

        public override bool Invoke(Tuple<StrategyDispatch, SignatureResult> tupledArg)
        {
            var signature = tupledArg.Item2;
            return signature.score > 0;
        }
    }
}
