/*
 * Holds one record describing a template: a system type name, a category, three integer base
 * addresses, and three F# lists of TemplateSlot for inputs, outputs and memory. The constructor
 * stores all eight values as given, and read-only properties return them. Equals(MacroTemplate)
 * compares the fields itself. Ordering, comparer-based equality and hashing are handed to
 * IOListComparers, with null handled before each hand-off.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

using Comparers;

namespace Peltemex.IOList
{
    /// <summary>
    /// The RecordType mapping lets F# code and F# reflection treat this class as a record. The
    /// Field attributes on the properties below give that record's field order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MacroTemplate : IEquatable<MacroTemplate>, IStructuralEquatable, IComparable<MacroTemplate>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These backing fields are hidden from the debugger view. The shown code writes them only
        /// in the constructor, and the properties below return them unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string systemTypeName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string categoryName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int iwBaseOffset;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int qwBaseOffset;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mwBaseOffset;

        /// <summary>
        /// The slot lists are F# lists, so Equals compares them structurally and not by reference.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Collections.FSharpList<TemplateSlot> inputSlotList;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Collections.FSharpList<TemplateSlot> outputSlotList;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Collections.FSharpList<TemplateSlot> memorySlotList;

        /// <summary>
        /// The Field indexes 0 through 7 follow the constructor's parameter order, which is the
        /// order F# reflection reports the record's fields in.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string SystemType
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.systemTypeName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Category
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.categoryName;
            }
        }

        /// <summary>
        /// Returns iwBaseOffset unchanged; the getter does no address arithmetic.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int IW_BaseAddress
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.iwBaseOffset;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int QW_BaseAddress
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.qwBaseOffset;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int MW_BaseAddress
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.mwBaseOffset;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public Microsoft.FSharp.Collections.FSharpList<TemplateSlot> InputSlots
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.inputSlotList;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public Microsoft.FSharp.Collections.FSharpList<TemplateSlot> OutputSlots
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.outputSlotList;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public Microsoft.FSharp.Collections.FSharpList<TemplateSlot> MemorySlots
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.memorySlotList;
            }
        }

        /// <summary>
        /// Asks the .NET trimmer to keep every public and non-public field and property of this
        /// type whenever this constructor is kept, so reflection-based code such as the %+A
        /// formatting in ToString can still reach them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MacroTemplate))]
        public MacroTemplate(string systemType, string category, int iW_BaseAddress, int qW_BaseAddress, int mW_BaseAddress, Microsoft.FSharp.Collections.FSharpList<TemplateSlot> inputSlots, Microsoft.FSharp.Collections.FSharpList<TemplateSlot> outputSlots, Microsoft.FSharp.Collections.FSharpList<TemplateSlot> memorySlots)
        {
            // No null or range checks happen here, so a null category or a negative base address
            // is stored as is.
            this.systemTypeName = systemType;
            this.categoryName = category;
            this.iwBaseOffset = iW_BaseAddress;
            this.qwBaseOffset = qW_BaseAddress;
            this.mwBaseOffset = mW_BaseAddress;
            this.inputSlotList = inputSlots;
            this.outputSlotList = outputSlots;
            this.memorySlotList = memorySlots;
        }

        /// <summary>
        /// Formats the whole record with F#'s structured %+A printf format and returns the text
        /// instead of printing it.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MacroTemplate, string>>(new PrintfFormat<FSharpFunc<MacroTemplate, string>, Unit, string, string, MacroTemplate>("%+A")).Invoke(this);

        /// <summary>
        /// Null sorts before any template. If both sides are null the result is 0, if only this is
        /// null it is -1, and if only obj is null it is 1. Only two non-null templates reach
        /// CompareMacroTemplates.
        /// </summary>
        public int CompareTo(MacroTemplate obj)
        {
            if (((object)(this)) == null)
            {
                return (((object)(obj)) != null) ? -1 : 0;
            }
            return (((object)(obj)) != null) ? IOListComparers.CompareMacroTemplates(this, obj, null) : 1;
        }

        /// <summary>
        /// A null argument casts to a null MacroTemplate and so compares as 1. An argument of any
        /// other type makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((MacroTemplate)obj);

        /// <summary>
        /// Both the raw object and its cast are passed on, along with the caller's comparer, so the
        /// comparer governs how the fields are compared.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var otherTemplate = (MacroTemplate)obj;
            if (((object)(this)) == null)
            {
                return (((object)((MacroTemplate)obj)) != null) ? -1 : 0;
            }
            return IOListComparers.CompareMacroTemplatesWithComparer(comp, this, obj, otherTemplate, null);
        }

        /// <summary>
        /// A null instance hashes to 0. Otherwise the caller's comparer is passed to
        /// HashMacroTemplate.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return (((object)(this)) == null) ? 0 : IOListComparers.HashMacroTemplate(comp, this, null);
        }

        /// <summary>
        /// Hashes with F#'s generic equality comparer, the same structural comparer F# equality
        /// uses.
        /// </summary>
        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Two nulls are equal, and a null and a non-null are not. Only two non-null templates
        /// reach EqualsMacroTemplateWithComparer.
        /// </summary>
        public bool Equals(MacroTemplate obj, IEqualityComparer comp)
        {
            if (((object)(this)) == null)
            {
                return ((object)(obj) == null);
            }
            return (((object)(obj)) != null) && IOListComparers.EqualsMacroTemplateWithComparer(this, obj, comp, null);
        }

        /// <summary>
        /// The as cast turns an object of any other type into null, so such an argument yields
        /// false rather than an exception.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => ((this == null) ? (obj == null) : this.Equals(obj as MacroTemplate, comp));

        /// <summary>
        /// Fields are checked in order and the check stops at the first mismatch. Strings use
        /// string.Equals, which is ordinal, and the lists use F# structural equality. For example,
        /// templates that differ only in mwBaseOffset, 0 against 16, return false before any list
        /// is compared.
        /// </summary>
        public bool Equals(MacroTemplate obj)
        {
            return (this != null)
                ? (((object)(obj)) != null)
                  && string.Equals(this.systemTypeName, obj.systemTypeName)
                  && string.Equals(this.categoryName, obj.categoryName)
                  && this.iwBaseOffset == obj.iwBaseOffset
                  && this.qwBaseOffset == obj.qwBaseOffset
                  && this.mwBaseOffset == obj.mwBaseOffset
                  && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<TemplateSlot>>(this.inputSlotList, obj.inputSlotList)
                  && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<TemplateSlot>>(this.outputSlotList, obj.outputSlotList)
                  && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<TemplateSlot>>(this.memorySlotList, obj.memorySlotList)
                : (obj == null);
        }

        /// <summary>
        /// Uses the same as cast as the comparer overload, so a non-template argument compares
        /// unequal.
        /// </summary>
        public sealed override bool Equals(object obj) => (((object)(this)) == null) ? (obj == null) : this.Equals(obj as MacroTemplate);
    }
}
