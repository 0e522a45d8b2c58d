/*
 * Pairs a system's name and id with an API definition's name and id, and shows them as system
 * name, dot, definition name.
 */
using System;

namespace Peltemex.Core.Store;

[Serializable]
[Microsoft.FSharp.Core.Sealed]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class ApiDefMatch
{
    internal string systemName;
    internal Guid systemId;
    internal string apiDefName;
    internal Guid apiDefId;

    public string DisplayName => systemName + "." + apiDefName;
}
