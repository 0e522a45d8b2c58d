namespace Peltemex.OpcUa.Server.NodeIds;

/// <summary>
/// One namespace allocation: the namespace URI, its index and whether it was marked deprecated.
/// </summary>
public sealed record NamespaceRecord(string Uri, int Index, bool Deprecated);
