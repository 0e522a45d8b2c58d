// Stand-in for Opc.Ua.NodeId of the OPC UA .NET stack (not served by the package registry here).
// Only numeric node ids of namespace 0, compared by value.
namespace Opc.Ua
{
    public sealed record NodeId(uint Identifier);
}
