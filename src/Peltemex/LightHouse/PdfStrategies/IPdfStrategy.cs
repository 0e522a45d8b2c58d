using Peltemex.LightHouse.Extractors.XlsxStrategies;

namespace Peltemex.LightHouse.PdfStrategies;

/// <summary>
/// A PDF conversion strategy: it scores an extracted document and, when chosen, builds its
/// markdown.
/// </summary>
public interface IPdfStrategy
{
    string Name { get; }

    string Version { get; }

    SignatureResult Signature(ExtractedDocument extracted);

    StrategyOutcome Build(string sourcePath, ExtractedDocument extracted, SignatureResult sigResult);
}
