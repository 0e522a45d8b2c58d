namespace Peltemex.LightHouse.Extractors.XlsxStrategies;

/// <summary>
/// An xlsx conversion strategy: it scores an extracted workbook and, when chosen, builds its
/// markdown.
/// </summary>
public interface IXlsxStrategy
{
    string Name { get; }

    string Version { get; }

    SignatureResult Signature(ExtractedDocument extracted);

    StrategyOutcome Build(string sourcePath, ExtractedDocument extracted, SignatureResult sigResult);
}
