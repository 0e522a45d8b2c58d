/*
 * Holds one shared log4net logger named "Peltemex.LightHouse".
 */
namespace Peltemex.LightHouse;

/// <summary>The LightHouse log4net logger.</summary>
internal static class Log
{
    internal static readonly log4net.ILog lighthouse = log4net.LogManager.GetLogger("Peltemex.LightHouse");
}
