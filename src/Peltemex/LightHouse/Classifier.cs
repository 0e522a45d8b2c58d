namespace Peltemex.LightHouse;

/// <summary>File extensions (with the leading dot) whose files the knowledge base reads.</summary>
internal static class Classifier
{
    internal static readonly string[] SupportedExtensions =
    {
        ".pdf", ".docx", ".pptx", ".xlsx",
        ".txt", ".log", ".csv", ".tsv", ".json", ".xml", ".yaml", ".yml",
        ".md", ".markdown",
        ".png", ".jpg", ".jpeg", ".gif", ".webp", ".emf", ".wmf",
    };
}
