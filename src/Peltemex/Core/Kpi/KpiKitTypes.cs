using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core.Kpi;

/// <summary>
/// The closed sets a KpiTarget is built from. Both are field-less unions: fixed singletons whose
/// tag alone is compared, hashed and sorted, like EnsureState.
/// </summary>
[CompilationMapping (SourceConstructFlags.Module)]
public static class KpiKitTypes
{
    /// <summary>
    /// The entity a KPI belongs to: System, Flow, Work or Call, in that order.
    /// </summary>
    [Serializable]
    public sealed class KpiEntityKind : IEquatable<KpiEntityKind>, IStructuralEquatable, IComparable<KpiEntityKind>, IComparable, IStructuralComparable
    {
        internal readonly int tag;

        internal KpiEntityKind (int tag) { this.tag = tag; }

        public static KpiEntityKind System { get; } = new KpiEntityKind (0);
        public static KpiEntityKind Flow { get; } = new KpiEntityKind (1);
        public static KpiEntityKind Work { get; } = new KpiEntityKind (2);
        public static KpiEntityKind Call { get; } = new KpiEntityKind (3);

        public int Tag { get { return tag; } }

        /// <summary>The case name.</summary>
        public override string ToString ()
        {
            switch (tag)
            {
                case 0: return "System";
                case 1: return "Flow";
                case 2: return "Work";
                default: return "Call";
            }
        }

        public int CompareTo (KpiEntityKind obj) { return obj == null ? 1 : tag - obj.tag; }
        public int CompareTo (object obj) { return CompareTo ((KpiEntityKind)obj); }
        public int CompareTo (object obj, IComparer comp) { return CompareTo ((KpiEntityKind)obj); }
        public int GetHashCode (IEqualityComparer comp) { return tag; }
        public sealed override int GetHashCode () { return tag; }
        public bool Equals (KpiEntityKind obj) { return obj != null && tag == obj.tag; }
        public bool Equals (object obj, IEqualityComparer comp) { return Equals (obj as KpiEntityKind); }
        public sealed override bool Equals (object obj) { return Equals (obj as KpiEntityKind); }
    }

    /// <summary>
    /// A measured KPI. Each case carries the unit, the XSD data type and the idShort suffix its
    /// signal is published with.
    /// </summary>
    [Serializable]
    public sealed class KpiMetric : IEquatable<KpiMetric>, IStructuralEquatable, IComparable<KpiMetric>, IComparable, IStructuralComparable
    {
        internal readonly int tag;

        internal KpiMetric (int tag) { this.tag = tag; }

        public static KpiMetric CycleTime { get; } = new KpiMetric (0);
        public static KpiMetric OperationCount { get; } = new KpiMetric (1);
        public static KpiMetric ErrorCount { get; } = new KpiMetric (2);

        public int Tag { get { return tag; } }

        public string Unit { get { return tag == 0 ? "ms" : "count"; } }

        public string DataType { get { return tag == 0 ? "xs:double" : "xs:int"; } }

        public string IdShortSuffix
        {
            get
            {
                switch (tag)
                {
                    case 0: return "CycleTime";
                    case 1: return "OperationCount";
                    default: return "ErrorCount";
                }
            }
        }

        /// <summary>The case name, which is also the idShort suffix.</summary>
        public override string ToString () { return IdShortSuffix; }

        public int CompareTo (KpiMetric obj) { return obj == null ? 1 : tag - obj.tag; }
        public int CompareTo (object obj) { return CompareTo ((KpiMetric)obj); }
        public int CompareTo (object obj, IComparer comp) { return CompareTo ((KpiMetric)obj); }
        public int GetHashCode (IEqualityComparer comp) { return tag; }
        public sealed override int GetHashCode () { return tag; }
        public bool Equals (KpiMetric obj) { return obj != null && tag == obj.tag; }
        public bool Equals (object obj, IEqualityComparer comp) { return Equals (obj as KpiMetric); }
        public sealed override bool Equals (object obj) { return Equals (obj as KpiMetric); }
    }
}
