#pragma warning disable 1591

using System;
using System.Collections;

namespace Peltemex.Core
{
    /// <summary>権限レベル</summary>
    [Serializable]
    public sealed class PermissionLevel : IEquatable<PermissionLevel>, IStructuralEquatable, IComparable<PermissionLevel>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Integer that identifies the level. Every comparison, hash and equality check in this
        /// class reads only this value, and it is fixed once the constructor sets it.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Shared instances for the four levels, tagged 0 to 3. The static properties return these,
        /// so callers who use the properties get the same reference for the same level.
        /// </summary>
        internal static readonly PermissionLevel _unique_Viewer = new PermissionLevel(0);
        internal static readonly PermissionLevel _unique_Operator = new PermissionLevel(1);
        internal static readonly PermissionLevel _unique_Engineer = new PermissionLevel(2);
        internal static readonly PermissionLevel _unique_Admin = new PermissionLevel(3);

        /// <summary>
        /// Being internal, only code inside the assembly can pass an arbitrary tag. Such an
        /// instance still equals the shared instance that has the same tag.
        /// </summary>
        internal PermissionLevel(int tag)
        {
            _tag = tag;
        }

        /// <summary>閲覧者</summary>
        public static PermissionLevel Viewer => _unique_Viewer;

        /// <summary>
        /// Checks the tag rather than the reference, so it is true for any instance tagged 0, not
        /// only the shared Viewer.
        /// </summary>
        public bool IsViewer => Tag == 0;

        /// <summary>作業者</summary>
        public static PermissionLevel Operator => _unique_Operator;

        public bool IsOperator => Tag == 1;

        /// <summary>保守技術者</summary>
        public static PermissionLevel Engineer => _unique_Engineer;

        public bool IsEngineer => Tag == 2;

        /// <summary>管理者</summary>
        public static PermissionLevel Admin => _unique_Admin;

        public bool IsAdmin => Tag == 3;

        public int Tag => _tag;

        /// <summary>
        /// Any tag other than 0, 1 or 2 reaches the default branch and prints as "Admin", while
        /// IsAdmin checks for tag 3 alone.
        /// </summary>
        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "Viewer";
                case 1: return "Operator";
                case 2: return "Engineer";
                default: return "Admin";
            }
        }

        /// <summary>
        /// Returns the tag difference, so the sign of the result gives the order. For example,
        /// Admin.CompareTo(Operator) is 3 - 1 = 2, and Viewer.CompareTo(Engineer) is 0 - 2 = -2. A
        /// null argument returns 1, which places every level after null.
        /// </summary>
        public int CompareTo(PermissionLevel obj)
        {
            if (obj != null)
            {
                int thisTag = _tag;
                int otherTag = obj._tag;
                if (thisTag == otherTag)
                {
                    return 0;
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not a PermissionLevel. A null
        /// argument passes through the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((PermissionLevel)obj);
        }

        /// <summary>
        /// The comparer argument is not used, so the result is the same tag difference as the typed
        /// CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            PermissionLevel other = (PermissionLevel)obj;
            if (other != null)
            {
                int thisTag = _tag;
                int otherTag = other._tag;
                if (thisTag == otherTag)
                {
                    return 0;
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        /// <summary>
        /// Ignores the comparer and returns the tag, so equal levels hash alike, in line with the
        /// tag-only equality.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public override int GetHashCode()
        {
            return _tag;
        }

        /// <summary>
        /// The comparer is not consulted. Two levels are equal when their tags match, and null is
        /// never equal.
        /// </summary>
        public bool Equals(PermissionLevel obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                return _tag == obj._tag;
            }
            return false;
        }

        /// <summary>
        /// Null, or an object of any other type, gives false through the as-cast instead of
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            PermissionLevel other = obj as PermissionLevel;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(PermissionLevel obj)
        {
            if (obj != null)
            {
                return _tag == obj._tag;
            }
            return false;
        }

        /// <summary>
        /// Delegates to the typed Equals, so value equality by tag also applies wherever the object
        /// overload is called, as in hash-based collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            PermissionLevel other = obj as PermissionLevel;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>操作権限ランク</summary>
    [Serializable]
    public sealed class OperationLevel : IEquatable<OperationLevel>, IStructuralEquatable, IComparable<OperationLevel>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Uses the same tag-only design as PermissionLevel, with five values tagged 0 to 4.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Tags run from HMISystemLevel at 0 to HMIDeviceLevel at 4, and ordering follows these
        /// tags.
        /// </summary>
        internal static readonly OperationLevel _unique_HMISystemLevel = new OperationLevel(0);
        internal static readonly OperationLevel _unique_HMIFlowLevel = new OperationLevel(1);
        internal static readonly OperationLevel _unique_HMIWorkLevel = new OperationLevel(2);
        internal static readonly OperationLevel _unique_HMICallLevel = new OperationLevel(3);
        internal static readonly OperationLevel _unique_HMIDeviceLevel = new OperationLevel(4);

        internal OperationLevel(int tag)
        {
            _tag = tag;
        }

        /// <summary>システム</summary>
        public static OperationLevel HMISystemLevel => _unique_HMISystemLevel;

        public bool IsHMISystemLevel => Tag == 0;

        /// <summary>フロー</summary>
        public static OperationLevel HMIFlowLevel => _unique_HMIFlowLevel;

        public bool IsHMIFlowLevel => Tag == 1;

        /// <summary>作業</summary>
        public static OperationLevel HMIWorkLevel => _unique_HMIWorkLevel;

        public bool IsHMIWorkLevel => Tag == 2;

        /// <summary>呼出</summary>
        public static OperationLevel HMICallLevel => _unique_HMICallLevel;

        public bool IsHMICallLevel => Tag == 3;

        /// <summary>装置</summary>
        public static OperationLevel HMIDeviceLevel => _unique_HMIDeviceLevel;

        public bool IsHMIDeviceLevel => Tag == 4;

        public int Tag => _tag;

        /// <summary>
        /// Tags outside 0 to 3 reach the default branch and print as "HMIDeviceLevel", while
        /// IsHMIDeviceLevel checks for tag 4 alone.
        /// </summary>
        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "HMISystemLevel";
                case 1: return "HMIFlowLevel";
                case 2: return "HMIWorkLevel";
                case 3: return "HMICallLevel";
                default: return "HMIDeviceLevel";
            }
        }

        /// <summary>
        /// Returns the tag difference. For example, HMIDeviceLevel.CompareTo(HMIFlowLevel) is 4 - 1
        /// = 3, and a null argument gives 1.
        /// </summary>
        public int CompareTo(OperationLevel obj)
        {
            if (obj != null)
            {
                int thisTag = _tag;
                int otherTag = obj._tag;
                if (thisTag == otherTag)
                {
                    return 0;
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not an OperationLevel, and
        /// null yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((OperationLevel)obj);
        }

        /// <summary>
        /// The comparer is ignored, and the result matches the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            OperationLevel other = (OperationLevel)obj;
            if (other != null)
            {
                int thisTag = _tag;
                int otherTag = other._tag;
                if (thisTag == otherTag)
                {
                    return 0;
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public override int GetHashCode()
        {
            return _tag;
        }

        /// <summary>
        /// Compares tags only. The comparer is unused, and null gives false.
        /// </summary>
        public bool Equals(OperationLevel obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                return _tag == obj._tag;
            }
            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            OperationLevel other = obj as OperationLevel;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(OperationLevel obj)
        {
            if (obj != null)
            {
                return _tag == obj._tag;
            }
            return false;
        }

        /// <summary>
        /// Null, or an object that is not an OperationLevel, gives false. Otherwise this defers to
        /// the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            OperationLevel other = obj as OperationLevel;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
