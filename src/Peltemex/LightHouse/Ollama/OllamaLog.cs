/*
 * Gives the Ollama code a logger by forwarding to the shared static one.
 */
using Support;

namespace Peltemex.LightHouse.Ollama
{
    internal static class OllamaLog
    {
        internal static log4net.ILog logger
        {
            get
            {
                return SharedState.Log;
            }
        }
    }
}
