/*
 * Defines two mutable event payload records: one for a runtime status change (previous and new
 * status, each as a name and a number) and one for a token event (kind, token value, work and
 * target-work identifiers, millisecond clock). Both carry the same leading keys: session id, model
 * hash, generation and mode. Each type exposes its fields through get/set properties and builds
 * equality, hashing, ordering and a text form from every field. Ordering checks session id, model
 * hash and generation first, then hands ties to a private CompareRemaining for the other fields in
 * declaration order. Hashing folds the same fields in reverse order.
 */
using global::System;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using global::System.Diagnostics;
using global::System.Threading;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Linq.Expressions;
using global::System.Text;
using global::Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common
{
    /// <summary>
    /// Payload for a status transition. Equality, hashing and ordering cover all eight fields, so
    /// two payloads are equal only when both the names and the numeric values of both statuses
    /// match.
    /// </summary>
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RuntimeStatusChangedPayload : IEquatable<RuntimeStatusChangedPayload>, IStructuralEquatable, IComparable<RuntimeStatusChangedPayload>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The backing fields are hidden from the debugger, which shows the properties instead. The
        /// parameterless constructor leaves every string null and every int zero, so all members
        /// below must accept null strings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string sessionId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string modelHash;

        /// <summary>
        /// Generation is the third ordering key, after session id and model hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int generation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string mode;

        /// <summary>
        /// A status is stored twice, as a name and as a number. Both are compared and hashed
        /// separately, so the same name with a different number makes a different payload.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string previousStatusName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int previousStatusValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string newStatusName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int newStatusValue;

        /// <summary>
        /// The Field index on each property (0 to 7) gives its position in the record layout that
        /// FSharp.Core reflection reads. It must stay in step with the constructor's parameter
        /// order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string SessionId
        {
            [DebuggerNonUserCode]
            get
            {
                return sessionId;
            }
            [DebuggerNonUserCode]
            set
            {
                sessionId = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ModelHash
        {
            [DebuggerNonUserCode]
            get
            {
                return modelHash;
            }
            [DebuggerNonUserCode]
            set
            {
                modelHash = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int Generation
        {
            [DebuggerNonUserCode]
            get
            {
                return generation;
            }
            [DebuggerNonUserCode]
            set
            {
                generation = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Mode
        {
            [DebuggerNonUserCode]
            get
            {
                return mode;
            }
            [DebuggerNonUserCode]
            set
            {
                mode = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string PreviousStatusName
        {
            [DebuggerNonUserCode]
            get
            {
                return previousStatusName;
            }
            [DebuggerNonUserCode]
            set
            {
                previousStatusName = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int PreviousStatusValue
        {
            [DebuggerNonUserCode]
            get
            {
                return previousStatusValue;
            }
            [DebuggerNonUserCode]
            set
            {
                previousStatusValue = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public string NewStatusName
        {
            [DebuggerNonUserCode]
            get
            {
                return newStatusName;
            }
            [DebuggerNonUserCode]
            set
            {
                newStatusName = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public int NewStatusValue
        {
            [DebuggerNonUserCode]
            get
            {
                return newStatusValue;
            }
            [DebuggerNonUserCode]
            set
            {
                newStatusValue = value;
            }
        }

        /// <summary>
        /// Tells trimming tools to keep every field and property of this type, so reflection-based
        /// readers still find them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeStatusChangedPayload))]
        public RuntimeStatusChangedPayload(string sessionId, string modelHash, int generation, string mode, string previousStatusName, int previousStatusValue, string newStatusName, int newStatusValue)
        {
            // Values are stored as given, with no checks, so null strings and any int values are
            // accepted.
            this.sessionId = sessionId;
            this.modelHash = modelHash;
            this.generation = generation;
            this.mode = mode;
            this.previousStatusName = previousStatusName;
            this.previousStatusValue = previousStatusValue;
            this.newStatusName = newStatusName;
            this.newStatusValue = newStatusValue;
        }

        /// <summary>
        /// Creates an empty payload that is meant to be filled through the setters. Two empty
        /// payloads are equal and hash alike. Changing a field after the instance is used as a
        /// dictionary or set key changes its hash.
        /// </summary>
        public RuntimeStatusChangedPayload()
        {

        }

        public override string ToString()
        {
            // Builds an FSharp.Core format object for "%+A" on every call and applies it to this
            // instance, which prints the record structurally with field names.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RuntimeStatusChangedPayload, string>>(new PrintfFormat<FSharpFunc<RuntimeStatusChangedPayload, string>, Unit, string, string, RuntimeStatusChangedPayload>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Returns 1 for a null argument, so null sorts before any payload. Otherwise the three
        /// leading keys decide in order. For example, if both session ids are "a" and the model
        /// hashes are "x" and "y", the result is negative and generation is never read.
        /// </summary>
        public int CompareTo(RuntimeStatusChangedPayload obj)
        {
            if (obj is null)
            {
                return 1;
            }

            // CompareOrdinal compares UTF-16 code units without culture rules and puts null before
            // any string. Its result can be any negative or positive number, not just -1 or 1, so
            // callers should test only the sign.
            int num = string.CompareOrdinal(sessionId, obj.sessionId);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            int num2 = string.CompareOrdinal(modelHash, obj.modelHash);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            int num3 = generation;
            int num4 = obj.generation;
            // Generation is mapped to -1, 0 or 1 by comparison rather than by subtraction, which
            // could overflow for values such as int.MinValue against 1.
            int num5 = ((num3 < num4) ? (-1) : ((num3 > num4) ? 1 : 0));
            if (num5 < 0)
            {
                return num5;
            }

            if (num5 > 0)
            {
                return num5;
            }

            // Only when all three leading keys tie do the remaining five fields decide.
            return CompareRemaining(obj);
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to a null payload and reaches the typed overload, which
            // returns 1.
            return CompareTo((RuntimeStatusChangedPayload)obj);
        }

        /// <summary>
        /// The comparer argument is not consulted, and fields use the same fixed ordinal and
        /// integer rules as the typed overload. A null argument passes the cast as null, fails the
        /// type test and yields 1. Any change to the key order must be made in both overloads.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            RuntimeStatusChangedPayload runtimeStatusChangedPayload = (RuntimeStatusChangedPayload)obj;
            if (!(obj is RuntimeStatusChangedPayload))
            {
                return 1;
            }

            int num = string.CompareOrdinal(sessionId, runtimeStatusChangedPayload.sessionId);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            int num2 = string.CompareOrdinal(modelHash, runtimeStatusChangedPayload.modelHash);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            int num3 = generation;
            int num4 = runtimeStatusChangedPayload.generation;
            int num5 = ((num3 < num4) ? (-1) : ((num3 > num4) ? 1 : 0));
            if (num5 < 0)
            {
                return num5;
            }

            if (num5 > 0)
            {
                return num5;
            }

            return CompareRemaining(runtimeStatusChangedPayload);
        }

        /// <summary>
        /// Shared tail of both CompareTo overloads. It orders by mode, previous status name,
        /// previous status value, new status name, then new status value, and returns at the first
        /// field that differs.
        /// </summary>
        private int CompareRemaining(RuntimeStatusChangedPayload obj)
        {
            int num = string.CompareOrdinal(mode, obj.mode);
            if (num != 0)
            {
                return num;
            }

            num = string.CompareOrdinal(previousStatusName, obj.previousStatusName);
            if (num != 0)
            {
                return num;
            }

            // int.CompareTo yields -1, 0 or 1, avoiding subtraction overflow.
            num = previousStatusValue.CompareTo(obj.previousStatusValue);
            if (num != 0)
            {
                return num;
            }

            num = string.CompareOrdinal(newStatusName, obj.newStatusName);
            if (num != 0)
            {
                return num;
            }

            // New status value is the last tiebreaker. A zero result here means all eight fields
            // match, which agrees with Equals.
            return newStatusValue.CompareTo(obj.newStatusValue);
        }

        /// <summary>
        /// Folds fields from last to first into an accumulator, each step computing constant +
        /// (field hash + (num &lt;&lt; 6) + (num &gt;&gt; 2)). Null strings add 0 and ints add
        /// their own value. The comparer argument is not used. Payloads with equal fields give
        /// equal hashes because Equals compares strings with the same ordinal rule that
        /// string.GetHashCode uses.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Worked example: num starts at 0, so with newStatusValue 3 this step gives
            // -1640531527 + 3 = -1640531524, and the shifts only matter from the next step on.
            num = -1640531527 + (newStatusValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((newStatusName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (previousStatusValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((previousStatusName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((mode?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (generation + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((modelHash?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            // Session id is folded last, and its step is returned directly.
            return -1640531527 + ((sessionId?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        }

        public override int GetHashCode()
        {
            // Produces the same value as the comparer overload, which ignores its argument.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks fields in declaration order and stops at the first mismatch. string.Equals is
        /// ordinal, and two null strings count as equal. The comparer is not consulted.
        /// </summary>
        public bool Equals(RuntimeStatusChangedPayload obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }

            if (string.Equals(sessionId, obj.sessionId))
            {
                if (string.Equals(modelHash, obj.modelHash))
                {
                    if (generation == obj.generation)
                    {
                        if (string.Equals(mode, obj.mode))
                        {
                            if (string.Equals(previousStatusName, obj.previousStatusName))
                            {
                                if (previousStatusValue == obj.previousStatusValue)
                                {
                                    if (string.Equals(newStatusName, obj.newStatusName))
                                    {
                                        return newStatusValue == obj.newStatusValue;
                                    }

                                    return false;
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            RuntimeStatusChangedPayload runtimeStatusChangedPayload = this;
            // A null or non-payload argument gives false. Otherwise the typed comparer overload
            // decides.
            return (obj is RuntimeStatusChangedPayload runtimeStatusChangedPayload2) ? runtimeStatusChangedPayload.Equals(runtimeStatusChangedPayload2, comp) : false;
        }

        /// <summary>
        /// Same field-by-field test as the comparer overload. The two bodies must be kept
        /// identical, or equality would depend on which overload a collection calls.
        /// </summary>
        public bool Equals(RuntimeStatusChangedPayload obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (string.Equals(sessionId, obj.sessionId))
            {
                if (string.Equals(modelHash, obj.modelHash))
                {
                    if (generation == obj.generation)
                    {
                        if (string.Equals(mode, obj.mode))
                        {
                            if (string.Equals(previousStatusName, obj.previousStatusName))
                            {
                                if (previousStatusValue == obj.previousStatusValue)
                                {
                                    if (string.Equals(newStatusName, obj.newStatusName))
                                    {
                                        return newStatusValue == obj.newStatusValue;
                                    }

                                    return false;
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            // Type test first, so null and other types give false without a cast failure.
            return obj is RuntimeStatusChangedPayload && Equals((RuntimeStatusChangedPayload)obj);
        }
    }

    /// <summary>
    /// Payload for a token event. It has the same four leading keys as the status payload, plus
    /// kind, token value, source and target work identifiers, and a millisecond clock. All twelve
    /// fields take part in equality, hashing and ordering.
    /// </summary>
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RuntimeTokenEventPayload : IEquatable<RuntimeTokenEventPayload>, IStructuralEquatable, IComparable<RuntimeTokenEventPayload>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string sessionId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string modelHash;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int generation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string mode;

        /// <summary>
        /// The kind is stored both as a name and as a number. Both are compared, so they must be
        /// set together for payloads to match as expected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string kindName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int kindValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int tokenValue;

        /// <summary>
        /// The work and target-work fields are plain strings that may be null. In ordering they
        /// sort after the kind and token value and before the clock.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string workId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string workName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string targetWorkId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string targetWorkName;

        /// <summary>
        /// The clock is a 64-bit value. In the hash it goes through long.GetHashCode, which XORs
        /// its high and low 32-bit halves.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal long clockMs;

        /// <summary>
        /// Field indexes 0 to 11 give each property's position in the record layout read by
        /// FSharp.Core reflection, matching the constructor's parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string SessionId
        {
            [DebuggerNonUserCode]
            get
            {
                return sessionId;
            }
            [DebuggerNonUserCode]
            set
            {
                sessionId = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ModelHash
        {
            [DebuggerNonUserCode]
            get
            {
                return modelHash;
            }
            [DebuggerNonUserCode]
            set
            {
                modelHash = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int Generation
        {
            [DebuggerNonUserCode]
            get
            {
                return generation;
            }
            [DebuggerNonUserCode]
            set
            {
                generation = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Mode
        {
            [DebuggerNonUserCode]
            get
            {
                return mode;
            }
            [DebuggerNonUserCode]
            set
            {
                mode = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string KindName
        {
            [DebuggerNonUserCode]
            get
            {
                return kindName;
            }
            [DebuggerNonUserCode]
            set
            {
                kindName = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int KindValue
        {
            [DebuggerNonUserCode]
            get
            {
                return kindValue;
            }
            [DebuggerNonUserCode]
            set
            {
                kindValue = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public int TokenValue
        {
            [DebuggerNonUserCode]
            get
            {
                return tokenValue;
            }
            [DebuggerNonUserCode]
            set
            {
                tokenValue = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public string WorkId
        {
            [DebuggerNonUserCode]
            get
            {
                return workId;
            }
            [DebuggerNonUserCode]
            set
            {
                workId = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public string WorkName
        {
            [DebuggerNonUserCode]
            get
            {
                return workName;
            }
            [DebuggerNonUserCode]
            set
            {
                workName = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public string TargetWorkId
        {
            [DebuggerNonUserCode]
            get
            {
                return targetWorkId;
            }
            [DebuggerNonUserCode]
            set
            {
                targetWorkId = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public string TargetWorkName
        {
            [DebuggerNonUserCode]
            get
            {
                return targetWorkName;
            }
            [DebuggerNonUserCode]
            set
            {
                targetWorkName = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public long ClockMs
        {
            [DebuggerNonUserCode]
            get
            {
                return clockMs;
            }
            [DebuggerNonUserCode]
            set
            {
                clockMs = value;
            }
        }

        /// <summary>
        /// Keeps all fields and properties of this type through trimming for reflection-based
        /// access.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeTokenEventPayload))]
        public RuntimeTokenEventPayload(string sessionId, string modelHash, int generation, string mode, string kindName, int kindValue, int tokenValue, string workId, string workName, string targetWorkId, string targetWorkName, long clockMs)
        {
            // Stores all twelve values as given, without validation.
            this.sessionId = sessionId;
            this.modelHash = modelHash;
            this.generation = generation;
            this.mode = mode;
            this.kindName = kindName;
            this.kindValue = kindValue;
            this.tokenValue = tokenValue;
            this.workId = workId;
            this.workName = workName;
            this.targetWorkId = targetWorkId;
            this.targetWorkName = targetWorkName;
            this.clockMs = clockMs;
        }

        /// <summary>
        /// Leaves strings null and numbers zero until the setters fill them. Changing fields of an
        /// instance used as a hash key changes its hash.
        /// </summary>
        public RuntimeTokenEventPayload()
        {

        }

        public override string ToString()
        {
            // Formats the record with "%+A" through FSharp.Core, creating the format object on
            // every call.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RuntimeTokenEventPayload, string>>(new PrintfFormat<FSharpFunc<RuntimeTokenEventPayload, string>, Unit, string, string, RuntimeTokenEventPayload>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null sorts before any payload. The leading keys are compared in the same way and order
        /// as in the status payload.
        /// </summary>
        public int CompareTo(RuntimeTokenEventPayload obj)
        {
            if (obj is null)
            {
                return 1;
            }

            int num = string.CompareOrdinal(sessionId, obj.sessionId);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            int num2 = string.CompareOrdinal(modelHash, obj.modelHash);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            int num3 = generation;
            int num4 = obj.generation;
            // Comparison instead of subtraction keeps extreme generation values from overflowing.
            int num5 = ((num3 < num4) ? (-1) : ((num3 > num4) ? 1 : 0));
            if (num5 < 0)
            {
                return num5;
            }

            if (num5 > 0)
            {
                return num5;
            }

            // Ties on the three leading keys fall through to the nine remaining fields.
            return CompareRemaining(obj);
        }

        public int CompareTo(object obj)
        {
            // A null argument becomes a null payload and yields 1 in the typed overload.
            return CompareTo((RuntimeTokenEventPayload)obj);
        }

        /// <summary>
        /// Ignores the comparer. A null argument survives the cast, fails the type test and returns
        /// 1. The key order must match the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            RuntimeTokenEventPayload runtimeTokenEventPayload = (RuntimeTokenEventPayload)obj;
            if (!(obj is RuntimeTokenEventPayload))
            {
                return 1;
            }

            int num = string.CompareOrdinal(sessionId, runtimeTokenEventPayload.sessionId);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            int num2 = string.CompareOrdinal(modelHash, runtimeTokenEventPayload.modelHash);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            int num3 = generation;
            int num4 = runtimeTokenEventPayload.generation;
            int num5 = ((num3 < num4) ? (-1) : ((num3 > num4) ? 1 : 0));
            if (num5 < 0)
            {
                return num5;
            }

            if (num5 > 0)
            {
                return num5;
            }

            return CompareRemaining(runtimeTokenEventPayload);
        }

        /// <summary>
        /// Orders by mode, kind name, kind value, token value, work id, work name, target work id,
        /// target work name, then clock, returning at the first difference. Two events that differ
        /// only in time therefore sort by clockMs.
        /// </summary>
        private int CompareRemaining(RuntimeTokenEventPayload obj)
        {
            int num = string.CompareOrdinal(mode, obj.mode);
            if (num != 0)
            {
                return num;
            }

            num = string.CompareOrdinal(kindName, obj.kindName);
            if (num != 0)
            {
                return num;
            }

            num = kindValue.CompareTo(obj.kindValue);
            if (num != 0)
            {
                return num;
            }

            // int and long CompareTo return -1, 0 or 1.
            num = tokenValue.CompareTo(obj.tokenValue);
            if (num != 0)
            {
                return num;
            }

            num = string.CompareOrdinal(workId, obj.workId);
            if (num != 0)
            {
                return num;
            }

            num = string.CompareOrdinal(workName, obj.workName);
            if (num != 0)
            {
                return num;
            }

            num = string.CompareOrdinal(targetWorkId, obj.targetWorkId);
            if (num != 0)
            {
                return num;
            }

            num = string.CompareOrdinal(targetWorkName, obj.targetWorkName);
            if (num != 0)
            {
                return num;
            }

            // A zero here means all twelve fields match, which keeps ordering consistent with
            // Equals.
            return clockMs.CompareTo(obj.clockMs);
        }

        /// <summary>
        /// Same fold as the status payload, running from clockMs back to sessionId. Null strings
        /// add 0 and ints add their own value. The comparer is unused.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Worked example: with num at 0 and clockMs 5, long.GetHashCode gives 5, so num
            // becomes -1640531527 + 5 = -1640531522.
            num = -1640531527 + (clockMs.GetHashCode() + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((targetWorkName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((targetWorkId?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((workName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((workId?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (tokenValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + (kindValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((kindName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((mode?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (generation + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((modelHash?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            // Session id is folded last, and its step is the result.
            return -1640531527 + ((sessionId?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        }

        public override int GetHashCode()
        {
            // Same value as the comparer overload.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The three leading keys are tested directly. The other nine fields are packed into value
        /// tuples and compared with FSharp.Core's generic equality comparer.
        /// </summary>
        public bool Equals(RuntimeTokenEventPayload obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }

            if (string.Equals(sessionId, obj.sessionId))
            {
                if (string.Equals(modelHash, obj.modelHash))
                {
                    // The tuples hold only strings, ints and a long, so this matches
                    // field-by-field ordinal equality. Both tuples are built and boxed on every
                    // call that gets this far.
                    return generation == obj.generation && LanguagePrimitives.GenericEqualityERComparer.Equals((mode, kindName, kindValue, tokenValue, workId, workName, targetWorkId, targetWorkName, clockMs), (obj.mode, obj.kindName, obj.kindValue, obj.tokenValue, obj.workId, obj.workName, obj.targetWorkId, obj.targetWorkName, obj.clockMs));
                }

                return false;
            }

            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            RuntimeTokenEventPayload runtimeTokenEventPayload = this;
            // A null or non-payload argument returns false.
            return (obj is RuntimeTokenEventPayload runtimeTokenEventPayload2) ? runtimeTokenEventPayload.Equals(runtimeTokenEventPayload2, comp) : false;
        }

        /// <summary>
        /// Must stay identical to the comparer overload so all equality paths agree.
        /// </summary>
        public bool Equals(RuntimeTokenEventPayload obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (string.Equals(sessionId, obj.sessionId))
            {
                if (string.Equals(modelHash, obj.modelHash))
                {
                    return generation == obj.generation && LanguagePrimitives.GenericEqualityERComparer.Equals((mode, kindName, kindValue, tokenValue, workId, workName, targetWorkId, targetWorkName, clockMs), (obj.mode, obj.kindName, obj.kindValue, obj.tokenValue, obj.workId, obj.workName, obj.targetWorkId, obj.targetWorkName, obj.clockMs));
                }

                return false;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            // Type test before the cast, so null and other types give false.
            return obj is RuntimeTokenEventPayload && Equals((RuntimeTokenEventPayload)obj);
        }
    }
}
