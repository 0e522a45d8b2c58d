/*
 * Defines a four-level capability grade held as an integer tag with one shared instance per level,
 * a mutable record for one subgroup's raw measurements and statistics, and an immutable struct
 * holding three control limits plus optional specification limits. Both the grade class and the
 * struct implement equality, hashing and ordering by hand. The struct compares its fields one
 * after another in declaration order and hands NaN cases and the optional values to a supplied
 * comparer. No statistics are computed here; callers fill in every value.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>Process capability assessment levels</summary>
    [Serializable]
    public sealed class ProcessCapabilityLevel : IEquatable<ProcessCapabilityLevel>, IStructuralEquatable, IComparable<ProcessCapabilityLevel>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag 0 to 3 drives ordering, equality, hashing and text, so Excellent sorts before
        /// Adequate, then Marginal, then Inadequate.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// The constructor is internal, so code outside the assembly gets grades only from these
        /// shared instances; equality still goes by tag, not by reference.
        /// </summary>
        internal static readonly ProcessCapabilityLevel ExcellentInstance = new ProcessCapabilityLevel(0);
        internal static readonly ProcessCapabilityLevel AdequateInstance = new ProcessCapabilityLevel(1);
        internal static readonly ProcessCapabilityLevel MarginalInstance = new ProcessCapabilityLevel(2);
        internal static readonly ProcessCapabilityLevel InadequateInstance = new ProcessCapabilityLevel(3);

        internal ProcessCapabilityLevel(int tag)
        {
            _tag = tag;
        }

        public static ProcessCapabilityLevel Excellent => ExcellentInstance;

        public bool IsExcellent => Tag == 0;

        public static ProcessCapabilityLevel Adequate => AdequateInstance;

        public bool IsAdequate => Tag == 1;

        public static ProcessCapabilityLevel Marginal => MarginalInstance;

        public bool IsMarginal => Tag == 2;

        public static ProcessCapabilityLevel Inadequate => InadequateInstance;

        public bool IsInadequate => Tag == 3;

        public int Tag => _tag;

        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "Excellent";
                case 1: return "Adequate";
                case 2: return "Marginal";
                // Covers tag 3 and any other tag value, which would also print as Inadequate.
                default: return "Inadequate";
            }
        }

        public int CompareTo(ProcessCapabilityLevel obj)
        {
            // A null argument sorts before every grade.
            if (obj == null)
            {
                return 1;
            }
            // Only the sign matters: Excellent (0) against Marginal (2) gives -2, meaning "less
            // than".
            return _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // A non-grade object makes the cast throw InvalidCastException; null passes through
            // and yields 1.
            return CompareTo((ProcessCapabilityLevel)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer argument is not used; ordering is always by tag.
            return CompareTo((ProcessCapabilityLevel)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Equal tags give equal hashes, which matches Equals.
            return _tag;
        }

        public override int GetHashCode()
        {
            return _tag;
        }

        public bool Equals(ProcessCapabilityLevel obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return Equals(obj as ProcessCapabilityLevel);
        }

        public bool Equals(ProcessCapabilityLevel obj)
        {
            // A null argument is never equal.
            return obj != null && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ProcessCapabilityLevel);
        }
    }

    /// <summary>
    /// Only defaults are set here. Nothing keeps SampleSize, Mean, Range or StdDev in step with
    /// Values, so whoever fills Values must also set these.
    /// </summary>
    [Serializable]
    public class SubgroupData
    {
        /// <summary>Unique identifier for this subgroup</summary>
        public int SubgroupId { get; set; }

        /// <summary>Timestamp when the subgroup was collected</summary>
        public DateTime Timestamp { get; set; } = DateTime.MinValue;

        /// <summary>Individual measurement values in this subgroup</summary>
        public double[] Values { get; set; } = new double[0];

        /// <summary>Number of measurements in this subgroup</summary>
        public int SampleSize { get; set; }

        /// <summary>Arithmetic mean of the subgroup values</summary>
        public double Mean { get; set; }

        /// <summary>Range = max - min of subgroup values</summary>
        public double Range { get; set; }

        /// <summary>Standard deviation of subgroup values</summary>
        public double StdDev { get; set; }

        /// <summary>Number of defects found in attribute sampling</summary>
        public int DefectCount { get; set; }

        /// <summary>Proportion of defective items</summary>
        public double DefectRate { get; set; }
    }

    /// <summary>Statistical control limits and specification limits</summary>
    [Serializable]
    public struct ControlLimits : IEquatable<ControlLimits>, IStructuralEquatable, IComparable<ControlLimits>, IComparable, IStructuralComparable
    {
        private readonly double _ucl;
        private readonly double _cl;
        private readonly double _lcl;
        /// <summary>
        /// An absent specification limit is F# None, which is held as null, so code reading these
        /// must check for None before using the value.
        /// </summary>
        private readonly FSharpOption<double> _usl;
        private readonly FSharpOption<double> _lsl;

        public ControlLimits(double uCL, double cL, double lCL, FSharpOption<double> uSL, FSharpOption<double> lSL)
        {
            _ucl = uCL;
            _cl = cL;
            _lcl = lCL;
            _usl = uSL;
            _lsl = lSL;
        }

        /// <summary>Upper Control Limit</summary>
        public double UCL => _ucl;

        /// <summary>Center Line (process mean)</summary>
        public double CL => _cl;

        /// <summary>Lower Control Limit</summary>
        public double LCL => _lcl;

        /// <summary>Upper Specification Limit (if available)</summary>
        public FSharpOption<double> USL => _usl;

        /// <summary>Lower Specification Limit (if available)</summary>
        public FSharpOption<double> LSL => _lsl;

        public override string ToString()
        {
            return "{ UCL = " + _ucl + "; CL = " + _cl + "; LCL = " + _lcl + "; USL = " + _usl + "; LSL = " + _lsl + " }";
        }

        /// <summary>
        /// The three ordered tests settle all ordinary numbers. Only when none holds, which means
        /// at least one value is NaN, does the comparer decide, so NaN ordering depends on the
        /// comparer passed in.
        /// </summary>
        private static int CompareDouble(double x, double y, IComparer comp)
        {
            if (x < y)
            {
                return -1;
            }
            if (x > y)
            {
                return 1;
            }
            if (x == y)
            {
                return 0;
            }
            return comp.Compare(x, y);
        }

        /// <summary>
        /// Fields are compared in turn and the first difference wins: a UCL of 10 against 12
        /// returns -1 whatever the other fields hold.
        /// </summary>
        private int CompareWith(ControlLimits other, IComparer comp)
        {
            int result = CompareDouble(_ucl, other._ucl, comp);
            if (result != 0)
            {
                return result;
            }
            result = CompareDouble(_cl, other._cl, comp);
            if (result != 0)
            {
                return result;
            }
            result = CompareDouble(_lcl, other._lcl, comp);
            if (result != 0)
            {
                return result;
            }
            // The option values go straight to the comparer, which must cope with None held as
            // null.
            result = comp.Compare(_usl, other._usl);
            if (result != 0)
            {
                return result;
            }
            return comp.Compare(_lsl, other._lsl);
        }

        public int CompareTo(ControlLimits obj)
        {
            return CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // A null argument cannot be unboxed to this struct and throws NullReferenceException;
            // another type throws InvalidCastException.
            return CompareTo((ControlLimits)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareWith((ControlLimits)obj, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Fields are mixed in reverse order, LSL first and UCL last. Each step adds the next
            // field's hash to shifted copies of the running hash, so the same values in different
            // fields give different hashes.
            hash = -1640531527 + (comp.GetHashCode(_lsl) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (comp.GetHashCode(_usl) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (comp.GetHashCode(_lcl) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (comp.GetHashCode(_cl) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (comp.GetHashCode(_ucl) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ControlLimits obj, IEqualityComparer comp)
        {
            // Plain == on doubles makes any NaN limit unequal even to an identical struct under
            // this overload, unlike Equals(ControlLimits) below.
            return _ucl == obj._ucl
                && _cl == obj._cl
                && _lcl == obj._lcl
                && comp.Equals(_usl, obj._usl)
                && comp.Equals(_lsl, obj._lsl);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or any other type returns false.
            if (obj is ControlLimits other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(ControlLimits obj)
        {
            // double.Equals treats NaN as equal to NaN, and object.Equals treats two None options,
            // both null, as equal, so a struct always equals a copy of itself here.
            return _ucl.Equals(obj._ucl)
                && _cl.Equals(obj._cl)
                && _lcl.Equals(obj._lcl)
                && object.Equals(_usl, obj._usl)
                && object.Equals(_lsl, obj._lsl);
        }

        public override bool Equals(object obj)
        {
            if (obj is ControlLimits other)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
