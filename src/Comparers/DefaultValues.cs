/*
 * Holds the shared empty address configuration and empty parse state, each built once as a static
 * readonly instance with empty system and flow maps.
 */
using Peltemex.IOList;
using Microsoft.FSharp.Collections;

namespace Comparers;

/// <summary>
/// 默认值
/// </summary>
internal static class DefaultValues
{
    internal static readonly AddressConfig EmptyAddressConfig = new AddressConfig(
        MapModule.Empty<string, SystemAddressConfig>(),
        MapModule.Empty<string, FlowAddressConfig>());

    /// <summary>
    /// The eight trailing fields of the parse state start as null.
    /// </summary>
    internal static readonly AddressConfigParser.ParseState EmptyParseState = new AddressConfigParser.ParseState(
        MapModule.Empty<string, SystemAddressConfig>(),
        MapModule.Empty<string, FlowAddressConfig>(),
        null, null, null, null, null, null, null, null);
}
