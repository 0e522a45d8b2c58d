namespace Peltemex.LightHouse;

/// <summary>A text embedding backend; Dimension is the length of the vectors it produces.</summary>
public interface IEmbeddingProvider
{
    int Dimension { get; }
}
