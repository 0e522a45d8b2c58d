// Stand-in for DsUaServer, the project's server class built on the OPC UA .NET stack's server
// (the stack is not served by the package registry here). It keeps only the server's namespace
// table, so that seeders can register their asset namespaces and get their indexes.
using System.Collections.Generic;

namespace Peltemex.OpcUa.Server.Server
{
    public class DsUaServer
    {
        private readonly List<string> namespaceUris = new List<string> { "http://opcfoundation.org/UA/", "urn:Peltemex:DsUaServer" };

        /// <summary>Namespace table: the index of a URI is its namespace index.</summary>
        public IReadOnlyList<string> NamespaceUris => namespaceUris;

        /// <summary>Returns the index of the URI, appending it when it is not registered yet.</summary>
        public int RegisterNamespace(string uri)
        {
            int index = namespaceUris.IndexOf(uri);
            if (index >= 0)
            {
                return index;
            }
            namespaceUris.Add(uri);
            return namespaceUris.Count - 1;
        }
    }
}
