/*
 * Exposes classification over the registered XLSX strategies by turning each IXlsxStrategy into a
 * StrategyDispatch record and passing the list to SignatureClassifierHelpers.classify. Each record
 * holds the strategy's name and two function objects. SignatureEvaluator forwards to Signature,
 * and OutcomeBuilder unpacks the path, document and signature tuple into Build. The map keeps list
 * order, so registry order decides which strategy wins when several match.
 */
using Peltemex.LightHouse.Extractors.XlsxStrategies;

namespace Peltemex.LightHouse.Extractors.XlsxStrategies;

public static class XlsxSignatureClassifier
{
    /// <summary>
    /// Returns the shared static registry list itself, so every access yields the same list.
    /// </summary>
    public static Microsoft.FSharp.Collections.FSharpList<Peltemex.LightHouse.Extractors.XlsxStrategies.IXlsxStrategy> strategies =>
        global::App.Comparison.StrategyRegistry.Strategies;

    /// <summary>
    /// Dispatch records are rebuilt on every call, while the strategy instances inside them are
    /// shared across calls.
    /// </summary>
    public static Peltemex.LightHouse.Extractors.ClassificationResult classify(string sourcePath, Peltemex.LightHouse.ExtractedDocument extracted) =>
        Peltemex.LightHouse.Extractors.XlsxStrategies.SignatureClassifierHelpers.classify(
            global::Microsoft.FSharp.Collections.ListModule.Map<Peltemex.LightHouse.Extractors.XlsxStrategies.IXlsxStrategy, Peltemex.LightHouse.Extractors.XlsxStrategies.SignatureClassifierHelpers.StrategyDispatch>(
                StrategyDispatchFactory.Instance,
                strategies),
            sourcePath,
            extracted);

    /// <summary>
    /// Adapts a strategy's Signature method to the F# function type that StrategyDispatch stores.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SignatureEvaluator : global::Microsoft.FSharp.Core.FSharpFunc<Peltemex.LightHouse.ExtractedDocument, Peltemex.LightHouse.Extractors.XlsxStrategies.SignatureResult>
    {
        public global::Peltemex.LightHouse.Extractors.XlsxStrategies.IXlsxStrategy Strategy;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SignatureEvaluator(global::Peltemex.LightHouse.Extractors.XlsxStrategies.IXlsxStrategy strategy)
        {
            this.Strategy = strategy;
        }

        public override Peltemex.LightHouse.Extractors.XlsxStrategies.SignatureResult Invoke(Peltemex.LightHouse.ExtractedDocument arg00) => Strategy.Signature(arg00);
    }

    /// <summary>
    /// Adapts Build to a one-argument F# function taking a three-item tuple, which matches how
    /// classify invokes it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OutcomeBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<string, Peltemex.LightHouse.ExtractedDocument, Peltemex.LightHouse.Extractors.XlsxStrategies.SignatureResult>, Peltemex.LightHouse.Extractors.XlsxStrategies.StrategyOutcome>
    {
        public global::Peltemex.LightHouse.Extractors.XlsxStrategies.IXlsxStrategy Strategy;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal OutcomeBuilder(global::Peltemex.LightHouse.Extractors.XlsxStrategies.IXlsxStrategy strategy)
        {
            this.Strategy = strategy;
        }

        /// <summary>
        /// The tuple items map by position onto Build's path, document and signature parameters.
        /// </summary>
        public override Peltemex.LightHouse.Extractors.XlsxStrategies.StrategyOutcome Invoke(global::System.Tuple<string, Peltemex.LightHouse.ExtractedDocument, Peltemex.LightHouse.Extractors.XlsxStrategies.SignatureResult> tupledArg)
        {
            var path = tupledArg.Item1;
            var document = tupledArg.Item2;
            var signature = tupledArg.Item3;
            return Strategy.Build(path, document, signature);
        }
    }

    /// <summary>
    /// A stateless factory shared through Instance. Name is read once, when the record is built,
    /// and not later when the record is used.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StrategyDispatchFactory : global::Microsoft.FSharp.Core.FSharpFunc<Peltemex.LightHouse.Extractors.XlsxStrategies.IXlsxStrategy, Peltemex.LightHouse.Extractors.XlsxStrategies.SignatureClassifierHelpers.StrategyDispatch>
    {
        internal static readonly StrategyDispatchFactory Instance = new StrategyDispatchFactory();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal StrategyDispatchFactory()
        {
        }

        public override Peltemex.LightHouse.Extractors.XlsxStrategies.SignatureClassifierHelpers.StrategyDispatch Invoke(Peltemex.LightHouse.Extractors.XlsxStrategies.IXlsxStrategy s) =>
            new Peltemex.LightHouse.Extractors.XlsxStrategies.SignatureClassifierHelpers.StrategyDispatch(
                s.Name,
                new SignatureEvaluator(s),
                new OutcomeBuilder(s));
    }
}
