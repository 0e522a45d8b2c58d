/*
 * Defines two mutable, serializable data holders: ApiDef, a DsChild carrying an action type, a
 * sensing type, optional transmit and receive Guids, an optional description and an
 * ApiDefActionType; and Condition, a recursive tree node holding an Id, an optional ConditionType,
 * ApiCall entries, child Conditions and two flags. Every property is a plain get and set over an
 * internal field, so nothing is validated, copied or derived here. Any meaning of the flags or
 * Guids is applied by whatever code reads these objects.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Peltemex.Core{
    /// <summary>
    /// Five of ApiDef's properties carry an AasxField name matching the property name.
    /// ApiDefActionType has none.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public class ApiDef : DsChild
    {
        public ApiDef() : base()
        {
        }

        internal ActionType actionType;

        internal SensingType sensingType;

        /// <summary>
        /// Left at its default this field is null, which FSharpOption uses to represent None. An
        /// unset TxGuid therefore reads as no Guid at all.
        /// </summary>
        internal FSharpOption<Guid> txGuid;

        /// <summary>
        /// Same as txGuid: null means None, so RxGuid can be absent independently of TxGuid.
        /// </summary>
        internal FSharpOption<Guid> rxGuid;

        internal FSharpOption<string> description;

        /// <summary>
        /// The only field given an explicit starting value, so a freshly constructed ApiDef reports
        /// Normal without any setter being called.
        /// </summary>
        internal ApiDefActionType apiDefActionType = ApiDefActionType.Normal;

        [AasxField("ActionType")]
        public ActionType ActionType
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.actionType;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.actionType = value;
            }
        }

        [AasxField("SensingType")]
        public SensingType SensingType
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.sensingType;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.sensingType = value;
            }
        }

        [AasxField("TxGuid")]
        public FSharpOption<Guid> TxGuid
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.txGuid;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.txGuid = value;
            }
        }

        [AasxField("RxGuid")]
        public FSharpOption<Guid> RxGuid
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.rxGuid;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.rxGuid = value;
            }
        }

        [AasxField("Description")]
        public FSharpOption<string> Description
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.description;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.description = value;
            }
        }

        public ApiDefActionType ApiDefActionType
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.apiDefActionType;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.apiDefActionType = value;
            }
        }
    }

    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public class Condition
    {
        /// <summary>
        /// Leaves every field at its default, so both lists are null and Type is None until a
        /// caller assigns them.
        /// </summary>
        public Condition() : base()
        {
        }

        internal Guid id;

        /// <summary>
        /// Optional, so a Condition can exist without any ConditionType; a null value is None.
        /// </summary>
        internal FSharpOption<ConditionType> type;

        /// <summary>
        /// Null until assigned. Code that adds to ApiCalls on a new Condition must first set a
        /// list.
        /// </summary>
        internal List<ApiCall> apiCalls;

        /// <summary>
        /// Children are Conditions themselves, which makes this a tree of arbitrary depth. Nothing
        /// here prevents one instance from appearing under several parents or under itself.
        /// </summary>
        internal List<Condition> children;

        /// <summary>
        /// Stored only; this class never reads it when combining apiCalls or children.
        /// </summary>
        internal bool isOR;

        /// <summary>
        /// Also stored only; any inversion is applied by code that reads the Condition.
        /// </summary>
        internal bool isInverted;

        public Guid Id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.id;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.id = value;
            }
        }

        public FSharpOption<ConditionType> Type
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.type;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so callers that add or remove entries change
        /// this Condition directly.
        /// </summary>
        public List<ApiCall> ApiCalls
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.apiCalls;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.apiCalls = value;
            }
        }

        /// <summary>
        /// Like ApiCalls, this hands out the live list, so edits through it reshape the tree in
        /// place.
        /// </summary>
        public List<Condition> Children
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.children;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.children = value;
            }
        }

        public bool IsOR
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.isOR;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.isOR = value;
            }
        }

        public bool IsInverted
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.isInverted;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                this.isInverted = value;
            }
        }
    }
}
