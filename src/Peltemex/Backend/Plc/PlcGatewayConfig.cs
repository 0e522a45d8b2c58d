/*
 * Wraps a list of PlcConnectionConfig values into one immutable gateway configuration and gives it
 * structural equality, ordering and hashing. Each operation hands off to the list, which in turn
 * applies each connection's own members element by element.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;



namespace Peltemex.Backend.Plc
{
    /// <summary>
    /// The CompilationMapping attribute marks the class as a record with a single field at index 0,
    /// so F# reflection and %+A printing see Connections as its only field.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PlcGatewayConfig : IEquatable<PlcGatewayConfig>, IStructuralEquatable, IComparable<PlcGatewayConfig>, IComparable, IStructuralComparable
    {

        /// <summary>
        /// An empty list is FSharpList.Empty; CompareTo, GetHashCode and the comparer-taking Equals
        /// call methods on this list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<PlcConnectionConfig> _connections;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<PlcConnectionConfig> Connections
        {
            [DebuggerNonUserCode]
            get
            {
                return _connections;
            }
        }

        /// <summary>
        /// Stores the list as given, with no null check or validation of the connections.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PlcGatewayConfig))]
        public PlcGatewayConfig(FSharpList<PlcConnectionConfig> connections)
        {
            _connections = connections;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlcGatewayConfig, string>, Unit, string, string, PlcGatewayConfig>("%+A")).Invoke(this);
        }

        public int CompareTo(PlcGatewayConfig obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var comparer = LanguagePrimitives.GenericComparer;
                    var connections = _connections;
                    var otherConnections = obj._connections;
                    // The list compares connection by connection, with the first differing
                    // PlcConnectionConfig deciding through its own CompareTo, and an empty list
                    // sorts before any non-empty one.
                    return connections.CompareTo(otherConnections, comparer);
                }
                else
                {
                    return 1;
                }
            }
            else if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// An argument of another type throws InvalidCastException; null passes the cast and yields
        /// 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((PlcGatewayConfig)obj);
        }

        /// <summary>
        /// Same as the typed CompareTo, but the supplied comp is passed down to the list instead of
        /// F#'s generic comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (PlcGatewayConfig)obj;
            if (this != null)
            {
                if (other != null)
                {
                    var connections = _connections;
                    var otherConnections = other._connections;
                    return connections.CompareTo(otherConnections, comp);
                }
                else
                {
                    return 1;
                }
            }
            else if (other != null)
            {
                return -1;
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                // With the accumulator at 0 the shift terms add nothing, so a list hash of 10
                // gives -1640531527 + 10 = -1640531517.
                hash = -1640531527 + (_connections.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so the connections are hashed structurally through
        /// their own GetHashCode.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(PlcGatewayConfig obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var connections = _connections;
                    var otherConnections = obj._connections;
                    return connections.Equals(otherConnections, comp);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return !(obj != null);
            }
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as PlcGatewayConfig;
            if (other != null)
            {
                return Equals(other, comp);
            }
            else
            {
                return false;
            }
        }

        public bool Equals(PlcGatewayConfig obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Equivalence-relation equality on the list matches connections pairwise
                    // through PlcConnectionConfig.Equals, and lists of different lengths are
                    // unequal.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<PlcConnectionConfig>>(_connections, obj._connections);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return !(obj != null);
            }
        }

        /// <summary>
        /// An argument of another type or null gives false; otherwise the typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var other = obj as PlcGatewayConfig;
            if (other != null)
            {
                return Equals(other);
            }
            else
            {
                return false;
            }
        }
    }
}
