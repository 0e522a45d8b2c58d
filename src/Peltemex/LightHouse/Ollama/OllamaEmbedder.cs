/*
 * Holds an OllamaSharp client, a model name and a vector dimension for an embedding provider. The
 * constructor builds the client from the shared defaults and marks it as owned. The provider
 * interface reports the fixed dimension. Disposal releases the client only when it is owned and
 * disposable.
 */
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

        /// <summary>Embedder on the default local server and model; it owns its client. No request is made here.</summary>
        public OllamaEmbedder()
        {
            ownsClient = true;
            model = OllamaDefaults.Model;
            dimension = OllamaDefaults.Dimension;
            client = new OllamaApiClient(new Uri(OllamaDefaults.BaseUrl), OllamaDefaults.Model);
        }

        int IEmbeddingProvider.Dimension => dimension;

        void IDisposable.Dispose()
        {
            if (ownsClient)
            {
                var c = client;
                if (c is IDisposable d)
                {
                    // A failure while disposing the client is logged as a warning and swallowed,
                    // so Dispose does not throw.
                    try { d.Dispose(); }
                    catch (Exception ex) { OllamaLog.logger.Warn("OllamaEmbedder.Dispose: client dispose 실패 — " + ex.Message); }
                }
            }
        }
    }
}
