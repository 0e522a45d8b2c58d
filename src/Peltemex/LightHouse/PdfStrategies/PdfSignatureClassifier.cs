using System;
using System.Linq;
using Peltemex.LightHouse.Extractors;
using Peltemex.LightHouse.Extractors.XlsxStrategies;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse.PdfStrategies
{
    /// <summary>
    /// Classification pipeline for PDF files.
    /// Reuses SignatureClassifierHelpers.classify with a list of PDF strategies.
    /// </summary>
    public static class PdfSignatureClassifier
    {
        /// <summary>
        /// The registry is built once per process, and its order is the order in which strategies
        /// are offered to the classifier.
        /// </summary>
        private static readonly FSharpList<IPdfStrategy> AllStrategies = ListModule.OfArray(new IPdfStrategy[]
        {
            new PdfControlSpecStrategy()
        });

        /// <summary>All registered PDF strategies.</summary>
        public static FSharpList<IPdfStrategy> strategies => AllStrategies;

        /// <summary>
        /// Primary classification entry point for PDF.
        /// </summary>
        public static ClassificationResult classify(string sourcePath, ExtractedDocument extracted)
        {
            // Each strategy is adapted into a StrategyDispatch so the shared classifier can call
            // it as F# functions. Build receives the source path, document and signature result
            // packed into one tuple.
            var dispatches = ListModule.OfSeq(strategies
                .Select(s => new SignatureClassifierHelpers.StrategyDispatch(
                    s.Name,
                    FuncConvert.FromFunc((ExtractedDocument doc) => s.Signature(doc)),
                    FuncConvert.FromFunc((Tuple<string, ExtractedDocument, SignatureResult> t) => s.Build(t.Item1, t.Item2, t.Item3))
                )));

            // The outcome, including which strategy wins, is decided by the shared classifier.
            return SignatureClassifierHelpers.classify(dispatches, sourcePath, extracted);
        }
    }
}
