/*
 * Creates one named log4net logger once, in the static constructor, for shared use.
 */
namespace Support
{
    internal static class SharedState
    {
        internal static readonly log4net.ILog Log;

        static SharedState()
        {
            Log = log4net.LogManager.GetLogger("Peltemex.LightHouse.Ollama");
        }
    }
}
