/*
 * Looks up system and flow base addresses in an address configuration, picking the QW, MW or IW
 * base by memory area; empty returns the same shared instance from DefaultValues on every call.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;

/// <summary>
/// 地址配置模块（C#版本）
/// </summary>
public static class AddressConfigModule
{
    /// <summary>
    /// 空配置
    /// </summary>
    public static AddressConfig empty => Comparers.DefaultValues.EmptyAddressConfig;

    /// <summary>
    /// 获取系统区域基址
    /// </summary>
    public static FSharpOption<int> getSystemBase(AddressConfig config, string systemType, MemoryArea memoryArea)
    {
        // System keys are matched upper-cased, so "plc" finds the "PLC" entry, while flow names
        // below are matched exactly.
        if (config.globalSystemsMap.TryGetValue(systemType.ToUpperInvariant(), out var sysConfig))
        {
            // Any area that is neither output word nor memory word falls through to the IW base.
            return memoryArea.IsOutputWord ? sysConfig.qwBaseAddressValue :
                   memoryArea.IsMemoryWord ? sysConfig.mwBaseAddressValue :
                   sysConfig.iwBaseAddressValue;
        }
        // A null FSharpOption is None to F# callers.
        return null;
    }

    /// <summary>
    /// 获取流程区域基址
    /// </summary>
    public static FSharpOption<int> getFlowBase(AddressConfig config, string flowName, MemoryArea memoryArea)
    {
        if (config.localFlowsMap.TryGetValue(flowName, out var flowConfig))
        {
            return memoryArea.IsOutputWord ? flowConfig.qwBaseAddressValue :
                   memoryArea.IsMemoryWord ? flowConfig.mwBaseAddressValue :
                   flowConfig.iwBaseAddressValue;
        }
        return null;
    }
}
