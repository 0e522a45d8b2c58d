using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.OpcUa.Server.NodeIds
{
    // ── INamespaceAllocator ──────────────────────────────────────────────────────

    /// <summary>
    /// Allocates and tracks stable OPC UA namespace indices for assets.
    /// </summary>
    public interface INamespaceAllocator
    {
        /// <summary>Path of the persisted allocation state.</summary>
        string StatePath { get; }

        /// <summary>All allocation records.</summary>
        FSharpList<NamespaceRecord> GetAll();

        /// <summary>Attempt to resolve a URI to its integer index.</summary>
        FSharpOption<int> TryGetIndex(string uri);

        /// <summary>Namespace URI for a Global Asset ID.</summary>
        string GlobalAssetIdToUri(Peltemex.Core.GlobalAssetId gaid);

        /// <summary>Ensure an index exists for an asset identity; allocate if needed.</summary>
        NamespaceAllocationResult EnsureForAsset(Peltemex.Core.GlobalAssetId gaid);

        /// <summary>Mark a namespace URI as deprecated.</summary>
        bool MarkDeprecated(string uri);
    }
}
