/*
 * Lists the three results of comparing two boolean samples for an edge.
 */
namespace Peltemex.Core
{
    public enum EdgeType
    {
        RisingEdge,
        FallingEdge,
        NoChange
    }
}
