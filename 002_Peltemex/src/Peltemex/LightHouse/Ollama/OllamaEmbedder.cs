using System;
using OllamaSharp;

namespace Peltemex.LightHouse.Ollama
{
    [Serializable]
    public sealed class OllamaEmbedder : IDisposable, IEmbeddingProvider
    {
        internal bool ownsClient;
        internal string model;
        internal int dimension;
        internal IOllamaApiClient client;

        int IEmbeddingProvider.Dimension => dimension;

        void IDisposable.Dispose()
        {
            if (ownsClient)
            {
                var c = client;
                if (c is IDisposable d)
                {
                    try { d.Dispose(); }
                    catch (Exception ex) { OllamaLog.logger.Warn("OllamaEmbedder.Dispose: client dispose 실패 — " + ex.Message); }
                }
            }
        }
    }
}
