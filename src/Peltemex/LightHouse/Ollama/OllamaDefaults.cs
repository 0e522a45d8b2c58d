/*
 * Compile-time constants for the embedder: server base address, model name and the embedding
 * vector length it reports.
 */
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse.Ollama
{
    [RequireQualifiedAccess]
    public static class OllamaDefaults
    {
        [Literal]
        public const string BaseUrl = "http://localhost:11434";
        [Literal]
        public const string Model = "bge-m3";
        [Literal]
        public const int Dimension = 1024;
    }
}
