/*
 * Holds one PLC signal change as an immutable record of six values: hub address, value, source,
 * origin timestamp in milliseconds, optional system id and connection name. Equality, hashing and
 * ordering all cover those same six values and treat them alike. Strings are compared ordinally. A
 * missing system id (a null F# option) counts as equal to another missing one and sorts before any
 * present id.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Plc
{
    /// <summary>
    /// PLC 신호 변경 메시지 클래스
    /// </summary>
    [Serializable]
    public sealed class PlcTagChange : IEquatable<PlcTagChange>, IStructuralEquatable, IComparable<PlcTagChange>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Stores the arguments exactly as given, with no validation. Null strings are kept, and a
        /// null systemId is the F# None case.
        /// </summary>
        public PlcTagChange(string hubAddress, string value, string source, long originTsMs, FSharpOption<Guid> systemId, string connectionName)
        {
            HubAddress = hubAddress;
            Value = value;
            Source = source;
            OriginTsMs = originTsMs;
            SystemId = systemId;
            ConnectionName = connectionName;
        }

        public string HubAddress { get; }

        public string Value { get; }

        public string Source { get; }

        public long OriginTsMs { get; }

        public FSharpOption<Guid> SystemId { get; }

        public string ConnectionName { get; }

        public override string ToString()
        {
            // Renders in F# record syntax, for example "SystemId = Some <guid>" or "SystemId =
            // None". String fields are inserted without escaping.
            var systemId = SystemId is null ? "None" : $"Some {SystemId.Value}";
            return $"{{ HubAddress = \"{HubAddress}\"; Value = \"{Value}\"; Source = \"{Source}\"; OriginTsMs = {OriginTsMs}L; SystemId = {systemId}; ConnectionName = \"{ConnectionName}\" }}";
        }

        /// <summary>
        /// Orders None before Some. For example, (None, Some g) gives -1, (None, None) gives 0, and
        /// two present ids are ordered by Guid.CompareTo.
        /// </summary>
        private static int CompareSystemId(FSharpOption<Guid> left, FSharpOption<Guid> right)
        {
            if (left is null)
            {
                return right is null ? 0 : -1;
            }

            if (right is null)
            {
                return 1;
            }

            return left.Value.CompareTo(right.Value);
        }

        /// <summary>
        /// Two None values are equal, and a single None never equals a present id.
        /// </summary>
        private static bool EqualsSystemId(FSharpOption<Guid> left, FSharpOption<Guid> right)
        {
            if (left is null || right is null)
            {
                return left is null && right is null;
            }

            return left.Value.Equals(right.Value);
        }

        /// <summary>
        /// Compares field by field in declaration order and returns the first non-zero result.
        /// OriginTsMs is reached only when HubAddress, Value and Source are all ordinally equal. A
        /// null argument returns 1, so null sorts before any instance.
        /// </summary>
        public int CompareTo(PlcTagChange obj)
        {
            if (obj is null)
            {
                return 1;
            }

            var result = string.CompareOrdinal(HubAddress, obj.HubAddress);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(Value, obj.Value);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(Source, obj.Source);
            if (result != 0)
            {
                return result;
            }

            result = OriginTsMs.CompareTo(obj.OriginTsMs);
            if (result != 0)
            {
                return result;
            }

            result = CompareSystemId(SystemId, obj.SystemId);
            if (result != 0)
            {
                return result;
            }

            return string.CompareOrdinal(ConnectionName, obj.ConnectionName);
        }

        /// <summary>
        /// A null argument passes through the cast to the typed overload and yields 1, while an
        /// object of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((PlcTagChange)obj);
        }

        /// <summary>
        /// The supplied comparer is ignored, so structural comparison gives the same result as the
        /// typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((PlcTagChange)obj);
        }

        /// <summary>
        /// A missing system id contributes 0, and the comparer is ignored. HashCode.Combine is
        /// seeded per process, so the result changes between runs and must not be persisted.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            var systemId = SystemId is null ? 0 : SystemId.Value.GetHashCode();
            return HashCode.Combine(HubAddress, Value, Source, OriginTsMs, systemId, ConnectionName);
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Ignores the comparer and uses the same field-by-field equality as the typed Equals.
        /// </summary>
        public bool Equals(PlcTagChange obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is PlcTagChange other && Equals(other, comp);
        }

        /// <summary>
        /// Uses the same fields and rules as GetHashCode, so equal instances always hash alike.
        /// string.Equals is ordinal, and two null strings count as equal.
        /// </summary>
        public bool Equals(PlcTagChange obj)
        {
            return obj is not null
                   && string.Equals(HubAddress, obj.HubAddress)
                   && string.Equals(Value, obj.Value)
                   && string.Equals(Source, obj.Source)
                   && OriginTsMs == obj.OriginTsMs
                   && EqualsSystemId(SystemId, obj.SystemId)
                   && string.Equals(ConnectionName, obj.ConnectionName);
        }

        public override bool Equals(object obj)
        {
            return obj is PlcTagChange other && Equals(other);
        }
    }
}
