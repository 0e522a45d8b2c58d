/*
 * Defines the shared types as F#-style values: a closed four-case level backed by an integer tag
 * with cached instances, a mutable bag of one subgroup's figures, and an immutable limits struct.
 * The level and limits types route equality, hashing and ordering through FSharp.Core's
 * LanguagePrimitives. Because of that, F# generic comparison, structural collections and .NET
 * sorting all give the same answers for them.
 */
using System;
using System.Collections;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    // Process capability assessment levels
    [Serializable]
    public sealed class ProcessCapabilityLevel : IEquatable<ProcessCapabilityLevel>, IStructuralEquatable, IComparable<ProcessCapabilityLevel>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Holds 0 to 3, one value per level. Ordering and hashing read it directly, so Excellent
        /// (0) sorts before Inadequate (3).
        /// </summary>
        private readonly int _tag;

        /// <summary>
        /// The public static properties return these cached instances. Equality still compares
        /// tags, not references, so any instance with the same tag counts as equal.
        /// </summary>
        private static readonly ProcessCapabilityLevel UniqueExcellent = new ProcessCapabilityLevel(0);
        private static readonly ProcessCapabilityLevel UniqueAdequate = new ProcessCapabilityLevel(1);
        private static readonly ProcessCapabilityLevel UniqueMarginal = new ProcessCapabilityLevel(2);
        private static readonly ProcessCapabilityLevel UniqueInadequate = new ProcessCapabilityLevel(3);

        internal ProcessCapabilityLevel(int tag)
        {
            _tag = tag;
        }

        public static ProcessCapabilityLevel Excellent => UniqueExcellent;
        public bool IsExcellent => Tag == 0;

        public static ProcessCapabilityLevel Adequate => UniqueAdequate;
        public bool IsAdequate => Tag == 1;

        public static ProcessCapabilityLevel Marginal => UniqueMarginal;
        public bool IsMarginal => Tag == 2;

        public static ProcessCapabilityLevel Inadequate => UniqueInadequate;
        public bool IsInadequate => Tag == 3;

        public int Tag => _tag;

        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "Excellent";
                case 1: return "Adequate";
                case 2: return "Marginal";
                // Any tag other than 0, 1 or 2 falls through to this branch.
                default: return "Inadequate";
            }
        }

        /// <summary>
        /// A null argument ranks below every level. Otherwise the tag difference gives the sign,
        /// e.g. Excellent against Marginal gives 0 - 2 = -2, so better levels sort first.
        /// </summary>
        public int CompareTo(ProcessCapabilityLevel obj)
        {
            if (obj is null)
            {
                return 1;
            }
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for other types. A null reference passes the
            // cast and yields 1.
            return CompareTo((ProcessCapabilityLevel)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is ignored because the tags are plain integers.
            return CompareTo((ProcessCapabilityLevel)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The comparer is ignored, and the four levels hash to 0 through 3.
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ProcessCapabilityLevel obj, IEqualityComparer comp)
        {
            return !(obj is null) && _tag == obj._tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is ProcessCapabilityLevel other && Equals(other, comp);
        }

        public bool Equals(ProcessCapabilityLevel obj)
        {
            return !(obj is null) && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return obj is ProcessCapabilityLevel other && Equals(other);
        }
    }

    /// <summary>
    /// Every property is settable and nothing here ties Mean, Range, StdDev or SampleSize to
    /// Values. Without overrides, equality is by reference.
    /// </summary>
    [Serializable]
    public class SubgroupData
    {
        public int SubgroupId { get; set; }
        public DateTime Timestamp { get; set; }
        public double[] Values { get; set; }
        public int SampleSize { get; set; }
        public double Mean { get; set; }
        public double Range { get; set; }
        public double StdDev { get; set; }
        public int DefectCount { get; set; }
        public double DefectRate { get; set; }
    }

    /// <summary>
    /// The default value has all three limits at zero and both specification limits null, which is
    /// None.
    /// </summary>
    [Serializable]
    public struct ControlLimits : IEquatable<ControlLimits>, IStructuralEquatable, IComparable<ControlLimits>, IComparable, IStructuralComparable
    {
        public double UCL { get; }
        public double CL { get; }
        public double LCL { get; }
        /// <summary>
        /// A null FSharpOption is how F# represents None, meaning that specification limit is
        /// absent.
        /// </summary>
        public FSharpOption<double> USL { get; }
        public FSharpOption<double> LSL { get; }

        public ControlLimits(double uCL, double cL, double lCL, FSharpOption<double> uSL, FSharpOption<double> lSL)
        {
            UCL = uCL;
            CL = cL;
            LCL = lCL;
            USL = uSL;
            LSL = lSL;
        }

        private static string FormatOption(FSharpOption<double> value)
        {
            // The null test comes first because None is null. The "R" format prints a value that
            // parses back to the same double.
            return value == null ? "None" : "Some " + value.Value.ToString("R", CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "{{ UCL = {0}\n  CL = {1}\n  LCL = {2}\n  USL = {3}\n  LSL = {4} }}",
                UCL, CL, LCL, FormatOption(USL), FormatOption(LSL));
        }

        /// <summary>
        /// For ordinary numbers one of the three tests decides. Only when a NaN is involved do all
        /// three fail, and then F# generic comparison with the given comparer ranks it.
        /// </summary>
        private static int CompareDouble(IComparer comp, double x, double y)
        {
            if (x < y) return -1;
            if (x > y) return 1;
            if (x == y) return 0;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);
        }

        /// <summary>
        /// Compares lexicographically in declaration order and stops at the first difference. For
        /// example, UCL 10 against 10 ties, then CL 5 against 6 gives -1. F# generic comparison
        /// ranks None below any Some.
        /// </summary>
        private int Compare(ControlLimits other, IComparer comp)
        {
            int result = CompareDouble(comp, UCL, other.UCL);
            if (result != 0) return result;

            result = CompareDouble(comp, CL, other.CL);
            if (result != 0) return result;

            result = CompareDouble(comp, LCL, other.LCL);
            if (result != 0) return result;

            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, USL, other.USL);
            if (result != 0) return result;

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, LSL, other.LSL);
        }

        public int CompareTo(ControlLimits obj)
        {
            return Compare(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((ControlLimits)obj);
        }

        /// <summary>
        /// The given comparer reaches the doubles only in the NaN case, but it always reaches the
        /// options.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            return Compare((ControlLimits)obj, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Starts at zero and folds the fields in reverse order, LSL first. Each step adds the
            // field hash to the constant and to a shifted mix of the previous hash, wrapping on
            // overflow. Swapping two fields' values therefore usually changes the hash.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, LSL) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, USL) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, LCL) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, CL) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, UCL) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ControlLimits obj, IEqualityComparer comp)
        {
            // The doubles use ==, so a NaN field never equals itself on this path.
            return UCL == obj.UCL
                && CL == obj.CL
                && LCL == obj.LCL
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, USL, obj.USL)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, LSL, obj.LSL);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is ControlLimits other && Equals(other, comp);
        }

        public bool Equals(ControlLimits obj)
        {
            // double.Equals treats NaN as equal to NaN. That keeps this overload consistent with
            // GetHashCode, so limits containing NaN still work as dictionary keys.
            return UCL.Equals(obj.UCL)
                && CL.Equals(obj.CL)
                && LCL.Equals(obj.LCL)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(USL, obj.USL)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(LSL, obj.LSL);
        }

        public override bool Equals(object obj)
        {
            // Only a boxed ControlLimits can match. Null and other types give false.
            return obj is ControlLimits other && Equals(other);
        }
    }
}
