using System;

namespace Peltemex.OpcUa.Server.NodeIds;

/// <summary>
/// Describes a deterministic node identifier in an OPC UA namespace.
/// </summary>
/// <param name="NsIndex">Namespace index.</param>
/// <param name="Identifier">Unique identifier string.</param>
public sealed record DeterministicNodeId(int NsIndex, string Identifier) : IComparable<DeterministicNodeId>, IComparable
{
    /// <summary>
    /// The primary-constructor parameters are copied into these fields once; later reads go through
    /// them, so record equality compares the fields as well.
    /// </summary>
    internal int NamespaceIndex = NsIndex;
    internal string IdentifierString = Identifier;

    public int NsIndex => NamespaceIndex;

    public string Identifier => IdentifierString;

    /// <summary>
    /// Formats the identifier as an OPC UA string node id, e.g. <c>ns=2;s=Name</c>.
    /// </summary>
    public string Format() => $"ns={NamespaceIndex};s={IdentifierString}";

    public int CompareTo(DeterministicNodeId other)
    {
        if (other is null)
        {
            return 1;
        }

        // Orders by namespace index first, then ordinal text, e.g. ns=1;s=Z sorts before ns=2;s=A.
        int byIndex = NamespaceIndex.CompareTo(other.NamespaceIndex);
        return byIndex != 0 ? byIndex : string.CompareOrdinal(IdentifierString, other.IdentifierString);
    }

    /// <summary>
    /// Throws InvalidCastException when obj is another type; null passes through and sorts first.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((DeterministicNodeId)obj);
}
