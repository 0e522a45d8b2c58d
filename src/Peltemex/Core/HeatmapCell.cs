/*
 * Defines two immutable record types, HeatmapCell and UserTag, whose fields are set once by the
 * constructor and read through get-only properties. Each type supplies its own value equality,
 * hashing and ordering. Comparison walks the fields in declaration order and stops at the first
 * one that differs, equality checks the same fields in the same order, and hashing folds the
 * fields into one integer in reverse order. The overloads that take an IComparer or
 * IEqualityComparer pass it down to the member types that accept one, while the plain overloads
 * use the FSharp.Core generic comparer or the member types' own Equals. Strings are compared
 * ordinally throughout, so culture never affects the sort order or equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{

    /// <summary>
    /// Holds one cell: a row label, a column label, a double value, a ColorClass and a tooltip. The
    /// attributes mark it as serializable and as a record type for FSharp.Core, and the index in
    /// each property's CompilationMapping (0 to 4) gives that field's position, matching the
    /// constructor's parameter order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class HeatmapCell : IEquatable<HeatmapCell>, IStructuralEquatable, IComparable<HeatmapCell>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The backing fields are internal, so code in this assembly can read or write them
        /// directly. Outside it only the get-only properties expose them, and DebuggerBrowsable
        /// hides the fields so the debugger shows the properties instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string rowLabel;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string columnLabel;

        /// <summary>
        /// A double, so NaN can be stored. The comparison methods and the two typed Equals
        /// overloads below each treat NaN differently.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double value;

        /// <summary>
        /// This field's ordering, equality and hash come from ColorClass's own methods, which are
        /// called below with the comparer in use.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ColorClass colorClass;

        /// <summary>
        /// The tooltip takes part in equality and ordering like the other fields. Two cells that
        /// differ only in tooltip text are therefore neither equal nor tied in a sort.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string tooltip;

        /// <summary>
        /// FSharp.Core reflection reads the field index in each CompilationMapping attribute to
        /// order the record's fields. Indices 0 to 4 follow the constructor's parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string RowLabel
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.rowLabel;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ColumnLabel
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.columnLabel;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double Value
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public ColorClass ColorClass
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.colorClass;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Tooltip
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.tooltip;
            }
        }


        /// <summary>
        /// DynamicDependency keeps every field and property of this type from being removed by
        /// trimming. The %+A printing in ToString and other reflection reach those members by name
        /// rather than by direct reference.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HeatmapCell))]
        public HeatmapCell(string rowLabel, string columnLabel, double value, ColorClass colorClass, string tooltip)
        {
            // No argument is checked. Null labels or a null tooltip are stored as given, and the
            // comparison, equality and hash methods below all accept null strings.
            this.rowLabel = rowLabel;
            this.columnLabel = columnLabel;
            this.value = value;
            this.colorClass = colorClass;
            this.tooltip = tooltip;
        }

        public override string ToString()
        {
            // Formats through FSharp.Core printf with %+A, which prints the record's field names
            // and values. A new format object is built on each call.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HeatmapCell, string>>(new PrintfFormat<FSharpFunc<HeatmapCell, string>, Unit, string, string, HeatmapCell>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders cells by row label, then column label, value, color class and tooltip, returning
        /// as soon as one field differs. For example, cells ("A","x",5) and ("A","y",1) tie on row,
        /// then "x" versus "y" gives a negative result, so 5 versus 1 is never examined.
        /// </summary>
        public int CompareTo(HeatmapCell obj)
        {
            if (this is null)
            {
                if (obj is null) return 0; else return -1;
            }
            else
            {
                // A non-null cell compared with null returns 1, which puts null first in an
                // ascending sort.
                if (obj is null) return 1;
                else
                {
                    // The FSharp.Core generic comparer is fetched once here. It serves both the
                    // NaN fallback for the value and the color class comparison.
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    // CompareOrdinal compares UTF-16 code units, so "Z" sorts before "a" and null
                    // sorts before any string. Only the sign of the result is meaningful, not its
                    // size.
                    int rowOrder = string.CompareOrdinal(this.rowLabel, obj.rowLabel);
                    {
                        var rowDiff = rowOrder;
                        // A nonzero difference is returned unchanged rather than clamped to -1 or
                        // 1, so callers must test only its sign.
                        if (rowDiff < 0) return rowDiff;
                        else
                        {
                            if (rowDiff > 0) return rowDiff;
                            else
                            {
                                int columnOrder = string.CompareOrdinal(this.columnLabel, obj.columnLabel);
                                {
                                    var columnDiff = columnOrder;
                                    if (columnDiff < 0) return columnDiff;
                                    else
                                    {
                                        if (columnDiff > 0) return columnDiff;
                                        else
                                        {
                                            // The three direct tests settle every pair of ordinary
                                            // doubles, and -0.0 versus 0.0 counts as equal here.
                                            // All three tests fail only when at least one side is
                                            // NaN, and then the generic comparer decides.
                                            int valueOrder = this.value < obj.value ? -1
                                                : this.value > obj.value ? 1
                                                : this.value == obj.value ? 0
                                                : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, this.value, obj.value);
                                            {
                                                var valueDiff = valueOrder;
                                                if (valueDiff < 0) return valueDiff;
                                                else
                                                {
                                                    if (valueDiff > 0) return valueDiff;
                                                    else
                                                    {
                                                        // Delegates to ColorClass's comparer-taking
                                                        // CompareTo, passing it the same generic comparer.
                                                        int colorOrder = this.colorClass.CompareTo(obj.colorClass, comparer);
                                                        {
                                                            var colorDiff = colorOrder;
                                                            if (colorDiff < 0) return colorDiff;
                                                            else
                                                            {
                                                                if (colorDiff > 0) return colorDiff;
                                                                else
                                                                {
                                                                    // The tooltip is the last tie-breaker. If it also
                                                                    // matches, the two cells compare as 0.
                                                                    int tooltipOrder = string.CompareOrdinal(this.tooltip, obj.tooltip);
                                                                    return tooltipOrder == 0 ? 0 : tooltipOrder;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Casts before comparing, so an argument of another type throws InvalidCastException. A
        /// null argument reaches the typed overload and sorts first.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((HeatmapCell)obj);

        /// <summary>
        /// Uses the same field order as CompareTo(HeatmapCell). The difference is that the caller's
        /// comparer, not the generic one, handles the NaN fallback and the color class, so
        /// structural comparison of containers can pass its comparer through.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before the null checks. A null object casts to a null reference
            // without error, but any non-HeatmapCell throws InvalidCastException here.
            HeatmapCell other = (HeatmapCell)obj;
            if (this is null)
            {
                if (obj is null) return 0; else return -1;
            }
            else
            {
                if ((HeatmapCell)obj is null) return 1;
                else
                {
                    int rowOrder = string.CompareOrdinal(this.rowLabel, other.rowLabel);
                    {
                        var rowDiff = rowOrder;
                        if (rowDiff < 0) return rowDiff;
                        else
                        {
                            if (rowDiff > 0) return rowDiff;
                            else
                            {
                                int columnOrder = string.CompareOrdinal(this.columnLabel, other.columnLabel);
                                {
                                    var columnDiff = columnOrder;
                                    if (columnDiff < 0) return columnDiff;
                                    else
                                    {
                                        if (columnDiff > 0) return columnDiff;
                                        else
                                        {
                                            // When either value is NaN, the comp argument decides
                                            // the order instead of the generic comparer.
                                            int valueOrder = this.value < other.value ? -1
                                                : this.value > other.value ? 1
                                                : this.value == other.value ? 0
                                                : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.value, other.value);
                                            {
                                                var valueDiff = valueOrder;
                                                if (valueDiff < 0) return valueDiff;
                                                else
                                                {
                                                    if (valueDiff > 0) return valueDiff;
                                                    else
                                                    {
                                                        // The caller's comparer, not the generic one,
                                                        // reaches ColorClass here.
                                                        int colorOrder = this.colorClass.CompareTo(other.colorClass, comp);
                                                        {
                                                            var colorDiff = colorOrder;
                                                            if (colorDiff < 0) return colorDiff;
                                                            else
                                                            {
                                                                if (colorDiff > 0) return colorDiff;
                                                                else
                                                                {
                                                                    // The tooltip breaks the last tie. A zero result
                                                                    // means all five fields matched under this comparer.
                                                                    int tooltipOrder = string.CompareOrdinal(this.tooltip, other.tooltip);
                                                                    return tooltipOrder == 0 ? 0 : tooltipOrder;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folds the five fields into one int, starting from 0 and taking the tooltip first and the
        /// row label last. Each step adds the field hash to (h &lt;&lt; 6) + (h &gt;&gt; 2) of the
        /// running value h, then adds a fixed constant, so the order of the fields changes the
        /// result. For example, with h = 4 the shift term is 256 + 1 = 257.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is null) return 0;
            else
            {
                int hashValue = 0;
                // Null strings hash as 0. String fields use their own GetHashCode, not comp, and
                // string hashes vary between processes on modern .NET, so these hash codes should
                // not be stored or sent out of the process.
                int tooltipHash = this.tooltip?.GetHashCode() ?? 0;
                // Shifting a large h drops its high bits, and the sums wrap around in C#'s default
                // unchecked context instead of throwing.
                int tooltipMixed = (tooltipHash + ((hashValue << 6) + (hashValue >> 2)));
                // With a null tooltip, the first step leaves hashValue at exactly this constant,
                // because both the field hash and the starting shift term are 0.
                int tooltipCombined = -1640531527 + tooltipMixed;
                hashValue = tooltipCombined;
                // Only the color class and the value receive comp. The three string fields ignore
                // it.
                int colorHash = this.colorClass.GetHashCode(comp);
                int colorMixed = (colorHash + ((hashValue << 6) + (hashValue >> 2)));
                int colorCombined = -1640531527 + colorMixed;
                hashValue = colorCombined;
                // The double is hashed through the FSharp.Core generic hash, using comp.
                int valueHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.value);
                int valueMixed = (valueHash + ((hashValue << 6) + (hashValue >> 2)));
                int valueCombined = -1640531527 + valueMixed;
                hashValue = valueCombined;
                int columnHash = this.columnLabel?.GetHashCode() ?? 0;
                int columnMixed = (columnHash + ((hashValue << 6) + (hashValue >> 2)));
                int columnCombined = -1640531527 + columnMixed;
                hashValue = columnCombined;
                int rowHash = this.rowLabel?.GetHashCode() ?? 0;
                int rowMixed = (rowHash + ((hashValue << 6) + (hashValue >> 2)));
                int rowCombined = -1640531527 + rowMixed;
                hashValue = rowCombined;
                return hashValue;
            }
        }

        /// <summary>
        /// Uses the generic equality comparer, so the plain hash matches the hash that a structural
        /// caller gets when it passes that same comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks equality field by field in the same order as comparison, stopping at the first
        /// mismatch, and compares strings ordinally and case-sensitively. The value is tested with
        /// ==, so under this overload a cell holding NaN equals no cell, not even itself, unlike
        /// Equals(HeatmapCell).
        /// </summary>
        public bool Equals(HeatmapCell obj, IEqualityComparer comp)
        {
            if (this is null)
            {
                if (obj is null) return true;
                else return false;
            }
            else
            {
                if (obj is null) return false;
                else
                {
                    if (string.Equals(this.rowLabel, obj.rowLabel))
                    {
                        if (string.Equals(this.columnLabel, obj.columnLabel))
                        {
                            if (this.value == obj.value)
                            {
                                // The comparer reaches only the color class. The strings and the
                                // double ignore it.
                                if (this.colorClass.Equals(obj.colorClass, comp))
                                {
                                    return string.Equals(this.tooltip, obj.tooltip);
                                }
                                else return false;
                            }
                            else { return false; }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// The type pattern returns false for null and for objects of other types before the typed
        /// overload runs.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            HeatmapCell self = this;
            return (obj is HeatmapCell cell) && self.Equals(cell, comp);
        }

        /// <summary>
        /// Makes the same checks as the comparer overload, except that the value also matches when
        /// both sides are NaN, so a cell holding NaN equals itself. The color class is checked with
        /// its own parameterless Equals.
        /// </summary>
        public bool Equals(HeatmapCell obj)
        {
            if (this is null)
            {
                if (obj is null) return true; else return false;
            }
            else
            {
                if (obj is null) return false;
                else
                {
                    if (string.Equals(this.rowLabel, obj.rowLabel))
                    {
                        if (string.Equals(this.columnLabel, obj.columnLabel))
                        {
                            // The == test treats -0.0 and 0.0 as equal. The NaN clause covers the
                            // case where == is false even for identical values.
                            if (this.value == obj.value || double.IsNaN(this.value) && double.IsNaN(obj.value))
                            {
                                if (this.colorClass.Equals(obj.colorClass))
                                {
                                    return string.Equals(this.tooltip, obj.tooltip);
                                }
                                else return false;
                            }
                            else { return false; }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Routes through the typed Equals, so object equality follows its NaN rule. Null or an
        /// object of another type gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return (obj is HeatmapCell cell) && Equals(cell);
        }
    }

    /// <summary>
    /// Holds a named tag definition with six fields fixed at construction: name, log level, tag
    /// address, PlcValueType, UserTagMatchOp and match value. It uses the same record attributes
    /// and the same equality, ordering and hashing pattern as HeatmapCell, but has no double field,
    /// so there is no NaN case.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class UserTag : IEquatable<UserTag>, IStructuralEquatable, IComparable<UserTag>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The name comes first in ordering and equality and last in the hash fold, so it decides
        /// most comparisons on its own.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string name;

        /// <summary>
        /// This field's order, equality and hash come from UserTagLogLevel's own comparer-taking
        /// methods.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal UserTagLogLevel logLevel;

        /// <summary>
        /// The tag address is compared ordinally as a plain string. Nothing here checks its format.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string tagAddress;

        /// <summary>
        /// Compared and hashed through PlcValueType's own methods with the comparer in use.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal PlcValueType valueType;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal UserTagMatchOp matchOp;

        /// <summary>
        /// The match value is stored as a string whatever the valueType. Nothing here converts it
        /// or checks it against that type.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string matchValue;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.name;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public UserTagLogLevel LogLevel
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.logLevel;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string TagAddress
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.tagAddress;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public PlcValueType ValueType
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.valueType;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public UserTagMatchOp MatchOp
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.matchOp;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string MatchValue
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.matchValue;
            }
        }


        /// <summary>
        /// As with HeatmapCell, DynamicDependency keeps the fields and properties from being
        /// trimmed. Arguments are stored without checks, and null strings are handled by the
        /// comparison, equality and hash methods.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UserTag))]
        public UserTag(string name, UserTagLogLevel logLevel, string tagAddress, PlcValueType valueType, UserTagMatchOp matchOp, string matchValue)
        {
            this.name = name;
            this.logLevel = logLevel;
            this.tagAddress = tagAddress;
            this.valueType = valueType;
            this.matchOp = matchOp;
            this.matchValue = matchValue;
        }

        public override string ToString()
        {
            // Uses the same %+A printing as HeatmapCell.ToString and lists all six fields.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserTag, string>>(new PrintfFormat<FSharpFunc<UserTag, string>, Unit, string, string, UserTag>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by name, log level, tag address, value type, match op and match value, returning
        /// at the first difference. For example, two tags with the same name but different log
        /// levels are ordered by log level alone, whatever their addresses.
        /// </summary>
        public int CompareTo(UserTag obj)
        {
            if (this is null)
            {
                if (obj is null) return 0; else return -1;
            }
            else
            {
                // A non-null tag compared with null returns 1, so null sorts first.
                if (obj is null) return 1;
                else
                {
                    // The generic comparer goes to the CompareTo of the three member types. The
                    // string fields use CompareOrdinal and ignore it.
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    // The comparison is ordinal, so "Pump" and "pump" are distinct names, and
                    // "Pump" sorts first because 'P' (80) is below 'p' (112).
                    int nameOrder = string.CompareOrdinal(this.name, obj.name);
                    {
                        var nameDiff = nameOrder;
                        if (nameDiff < 0) return nameDiff;
                        else
                        {
                            if (nameDiff > 0) return nameDiff;
                            else
                            {
                                int logLevelOrder = this.logLevel.CompareTo(obj.logLevel, comparer);
                                {
                                    var logLevelDiff = logLevelOrder;
                                    if (logLevelDiff < 0) return logLevelDiff;
                                    else
                                    {
                                        if (logLevelDiff > 0) return logLevelDiff;
                                        else
                                        {
                                            int addressOrder = string.CompareOrdinal(this.tagAddress, obj.tagAddress);
                                            {
                                                var addressDiff = addressOrder;
                                                if (addressDiff < 0) return addressDiff;
                                                else
                                                {
                                                    if (addressDiff > 0) return addressDiff;
                                                    else
                                                    {
                                                        // PlcValueType decides the order only when name, log
                                                        // level and address all tie.
                                                        int valueTypeOrder = this.valueType.CompareTo(obj.valueType, comparer);
                                                        {
                                                            var valueTypeDiff = valueTypeOrder;
                                                            if (valueTypeDiff < 0) return valueTypeDiff;
                                                            else
                                                            {
                                                                if (valueTypeDiff > 0) return valueTypeDiff;
                                                                else
                                                                {
                                                                    int matchOpOrder = this.matchOp.CompareTo(obj.matchOp, comparer);
                                                                    {
                                                                        var matchOpDiff = matchOpOrder;
                                                                        if (matchOpDiff < 0) return matchOpDiff;
                                                                        else
                                                                        {
                                                                            if (matchOpDiff > 0) return matchOpDiff;
                                                                            else
                                                                            {
                                                                                // The match value is the final tie-breaker. A zero
                                                                                // result means all six fields matched.
                                                                                int matchValueOrder = string.CompareOrdinal(this.matchValue, obj.matchValue);
                                                                                return matchValueOrder == 0 ? 0 : matchValueOrder;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Casts first, so an argument that is not a UserTag throws InvalidCastException. Null
        /// reaches the typed overload and sorts first.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((UserTag)obj);

        /// <summary>
        /// Same field order as CompareTo(UserTag), but the caller's comparer goes to log level,
        /// value type and match op instead of the generic one.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before the null checks. Null passes through as a null reference, and
            // any other type throws.
            UserTag other = (UserTag)obj;
            if (this is null)
            {
                if (obj is null) return 0; else return -1;
            }
            else
            {
                if ((UserTag)obj is null) return 1;
                else
                {
                    int nameOrder = string.CompareOrdinal(this.name, other.name);
                    {
                        var nameDiff = nameOrder;
                        if (nameDiff < 0) return nameDiff;
                        else
                        {
                            if (nameDiff > 0) return nameDiff;
                            else
                            {
                                // Here comp, not the generic comparer, reaches UserTagLogLevel.
                                int logLevelOrder = this.logLevel.CompareTo(other.logLevel, comp);
                                {
                                    var logLevelDiff = logLevelOrder;
                                    if (logLevelDiff < 0) return logLevelDiff;
                                    else
                                    {
                                        if (logLevelDiff > 0) return logLevelDiff;
                                        else
                                        {
                                            int addressOrder = string.CompareOrdinal(this.tagAddress, other.tagAddress);
                                            {
                                                var addressDiff = addressOrder;
                                                if (addressDiff < 0) return addressDiff;
                                                else
                                                {
                                                    if (addressDiff > 0) return addressDiff;
                                                    else
                                                    {
                                                        int valueTypeOrder = this.valueType.CompareTo(other.valueType, comp);
                                                        {
                                                            var valueTypeDiff = valueTypeOrder;
                                                            if (valueTypeDiff < 0) return valueTypeDiff;
                                                            else
                                                            {
                                                                if (valueTypeDiff > 0) return valueTypeDiff;
                                                                else
                                                                {
                                                                    int matchOpOrder = this.matchOp.CompareTo(other.matchOp, comp);
                                                                    {
                                                                        var matchOpDiff = matchOpOrder;
                                                                        if (matchOpDiff < 0) return matchOpDiff;
                                                                        else
                                                                        {
                                                                            if (matchOpDiff > 0) return matchOpDiff;
                                                                            else
                                                                            {
                                                                                int matchValueOrder = string.CompareOrdinal(this.matchValue, other.matchValue);
                                                                                return matchValueOrder == 0 ? 0 : matchValueOrder;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folds matchValue first and name last, using the same shift-and-add step and constant as
        /// HeatmapCell.GetHashCode. With a null matchValue, the first step leaves hashValue at
        /// exactly -1640531527.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is null) return 0;
            else
            {
                int hashValue = 0;
                int matchValueHash = this.matchValue?.GetHashCode() ?? 0;
                int matchValueMixed = (matchValueHash + ((hashValue << 6) + (hashValue >> 2)));
                int matchValueCombined = -1640531527 + matchValueMixed;
                hashValue = matchValueCombined;
                // comp goes only to the three member types. The three strings ignore it, and their
                // hashes vary between processes.
                int matchOpHash = this.matchOp.GetHashCode(comp);
                int matchOpMixed = (matchOpHash + ((hashValue << 6) + (hashValue >> 2)));
                int matchOpCombined = -1640531527 + matchOpMixed;
                hashValue = matchOpCombined;
                int valueTypeHash = this.valueType.GetHashCode(comp);
                int valueTypeMixed = (valueTypeHash + ((hashValue << 6) + (hashValue >> 2)));
                int valueTypeCombined = -1640531527 + valueTypeMixed;
                hashValue = valueTypeCombined;
                int addressHash = this.tagAddress?.GetHashCode() ?? 0;
                int addressMixed = (addressHash + ((hashValue << 6) + (hashValue >> 2)));
                int addressCombined = -1640531527 + addressMixed;
                hashValue = addressCombined;
                int logLevelHash = this.logLevel.GetHashCode(comp);
                int logLevelMixed = (logLevelHash + ((hashValue << 6) + (hashValue >> 2)));
                int logLevelCombined = -1640531527 + logLevelMixed;
                hashValue = logLevelCombined;
                // Because the name is folded last, its hash is added after the shift term of
                // everything before it, and the sum wraps in the default unchecked context.
                int nameHash = this.name?.GetHashCode() ?? 0;
                int nameMixed = (nameHash + ((hashValue << 6) + (hashValue >> 2)));
                int nameCombined = -1640531527 + nameMixed;
                hashValue = nameCombined;
                return hashValue;
            }
        }

        public sealed override int GetHashCode()
        {
            // Uses the generic equality comparer, so the plain hash agrees with the structural
            // hash taken with that comparer.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the six fields in the same order as ordering and stops at the first mismatch.
        /// comp goes to log level, value type and match op, and the strings compare ordinally and
        /// case-sensitively.
        /// </summary>
        public bool Equals(UserTag obj, IEqualityComparer comp)
        {
            if (this is null)
            {
                if (obj is null) return true;
                else return false;
            }
            else
            {
                if (obj is null) return false;
                else
                {
                    if (string.Equals(this.name, obj.name))
                    {
                        if (this.logLevel.Equals(obj.logLevel, comp))
                        {
                            if (string.Equals(this.tagAddress, obj.tagAddress))
                            {
                                if (this.valueType.Equals(obj.valueType, comp))
                                {
                                    if (this.matchOp.Equals(obj.matchOp, comp))
                                    {
                                        return string.Equals(this.matchValue, obj.matchValue);
                                    }
                                    else return false;
                                }
                                else return false;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// The type pattern returns false for null or an object of another type before the typed
        /// overload runs.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            UserTag self = this;
            return (obj is UserTag tag) && self.Equals(tag, comp);
        }

        /// <summary>
        /// Matches the comparer overload field for field, but the member types use their
        /// parameterless Equals. With no double field there is no NaN case, so the two overloads
        /// differ only in which Equals the member types run.
        /// </summary>
        public bool Equals(UserTag obj)
        {
            if (this is null)
            {
                if (obj is null) return true; else return false;
            }
            else
            {
                if (obj is null) return false;
                else
                {
                    if (string.Equals(this.name, obj.name))
                    {
                        if (this.logLevel.Equals(obj.logLevel))
                        {
                            if (string.Equals(this.tagAddress, obj.tagAddress))
                            {
                                if (this.valueType.Equals(obj.valueType))
                                {
                                    if (this.matchOp.Equals(obj.matchOp))
                                    {
                                        return string.Equals(this.matchValue, obj.matchValue);
                                    }
                                    else return false;
                                }
                                else return false;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Routes through the typed Equals. Null or an object of another type gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return (obj is UserTag tag) && Equals(tag);
        }
    }
}
