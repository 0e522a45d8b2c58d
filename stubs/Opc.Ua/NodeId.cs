// Stand-in for Opc.Ua.NodeId of the OPC UA .NET stack (not served by the package registry here).
// Only numeric node ids, compared by value.
namespace Opc.Ua
{
    public sealed record NodeId(uint Identifier, ushort NamespaceIndex = 0);
}
