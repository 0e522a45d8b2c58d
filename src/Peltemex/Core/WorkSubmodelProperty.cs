/*
 * Models a work submodel property as a tagged union of eight cases, each a nested subclass holding
 * one Item and a fixed Tag from 0 to 7. Callers build cases through the New* factories and test
 * them with the Is* properties, which read only Tag. Equality and hashing first compare Tag, then
 * compare the payload, which CaseItem exposes as an object. ToString formats the value with the F#
 * "%+A" printer.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class WorkSubmodelProperty : IEquatable<WorkSubmodelProperty>, IStructuralEquatable
    {
        /// <summary>
        /// Case number set once by the base constructor; the Is* properties and equality trust it
        /// to match the concrete subclass.
        /// </summary>
        public int Tag { get; }

        /// <summary>
        /// Internal, so code outside this assembly cannot add further cases.
        /// </summary>
        internal WorkSubmodelProperty(int tag)
        {
            Tag = tag;
        }

        // ----- Static factory methods for each case -----

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static WorkSubmodelProperty NewSimulationWork(SimulationWorkProperties item) =>
            new SimulationWork(item);

        /// <summary>
        /// Reads Tag rather than testing the runtime type, so it is a plain integer comparison.
        /// </summary>
        public bool IsSimulationWork => Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static WorkSubmodelProperty NewControlWork(ControlWorkProperties item) =>
            new ControlWork(item);

        public bool IsControlWork => Tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static WorkSubmodelProperty NewMonitoringWork(MonitoringWorkProperties item) =>
            new MonitoringWork(item);

        public bool IsMonitoringWork => Tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static WorkSubmodelProperty NewLoggingWork(LoggingWorkProperties item) =>
            new LoggingWork(item);

        public bool IsLoggingWork => Tag == 3;

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static WorkSubmodelProperty NewMaintenanceWork(MaintenanceWorkProperties item) =>
            new MaintenanceWork(item);

        public bool IsMaintenanceWork => Tag == 4;

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static WorkSubmodelProperty NewHmiWork(HMIWorkProperties item) =>
            new HmiWork(item);

        public bool IsHmiWork => Tag == 5;

        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static WorkSubmodelProperty NewQualityWork(QualityWorkProperties item) =>
            new QualityWork(item);

        public bool IsQualityWork => Tag == 6;

        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static WorkSubmodelProperty NewCostAnalysisWork(CostAnalysisWorkProperties item) =>
            new CostAnalysisWork(item);

        public bool IsCostAnalysisWork => Tag == 7;

        // ----- Equality & hashing (structural) -----

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkSubmodelProperty, string>>(
                new PrintfFormat<FSharpFunc<WorkSubmodelProperty, string>, Unit, string, string, WorkSubmodelProperty>("%+A"))
                .Invoke(this);

        /// <summary>
        /// Lets hashing and equality treat all eight payloads the same way. It yields null when the
        /// payload is null, or for a subclass not listed here.
        /// </summary>
        private object CaseItem() => this switch
        {
            SimulationWork c => c.Item,
            ControlWork c => c.Item,
            MonitoringWork c => c.Item,
            LoggingWork c => c.Item,
            MaintenanceWork c => c.Item,
            HmiWork c => c.Item,
            QualityWork c => c.Item,
            CostAnalysisWork c => c.Item,
            _ => null
        };

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = Tag;
            // Mixes Tag into the payload hash so that different cases with equal payloads still
            // hash apart. For Tag 3 the tag term is (3 << 6) + (3 >> 2) = 192 + 0 = 192, giving
            // -1640531527 + payloadHash + 192. The sum wraps on overflow rather than throwing,
            // because arithmetic is unchecked by default.
            return -1640531527 + (comp.GetHashCode(CaseItem()) + ((num << 6) + (num >> 2)));
        }

        /// <summary>
        /// Uses the F# generic equality comparer, so payloads are hashed structurally.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(WorkSubmodelProperty obj, IEqualityComparer comp)
        {
            if (obj is null) return false;
            // A Tag mismatch settles the result before the payloads are read, so two different
            // cases are never equal even when their payloads are.
            if (Tag != obj.Tag) return false;
            return comp.Equals(CaseItem(), obj.CaseItem());
        }

        /// <summary>
        /// Any object that is not a WorkSubmodelProperty compares unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is WorkSubmodelProperty other && Equals(other, comp);

        public bool Equals(WorkSubmodelProperty obj)
        {
            if (obj is null) return false;
            if (Tag != obj.Tag) return false;
            // object.Equals treats two null payloads as equal; otherwise it defers to the
            // payload's own Equals.
            return object.Equals(CaseItem(), obj.CaseItem());
        }

        /// <summary>
        /// Sealed, so the case subclasses cannot change how equality works.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is WorkSubmodelProperty other && Equals(other);

        // ----- Union cases -----

        [Serializable]
        public class SimulationWork : WorkSubmodelProperty
        {
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public SimulationWorkProperties Item { get; }
            /// <summary>
            /// The tag passed to base must equal the UnionCase index on NewSimulationWork, or the
            /// Is* checks and equality would disagree with the type.
            /// </summary>
            internal SimulationWork(SimulationWorkProperties item) : base(0) => Item = item;
        }

        [Serializable]
        public class ControlWork : WorkSubmodelProperty
        {
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ControlWorkProperties Item { get; }
            /// <summary>
            /// Tag 1 pairs with NewControlWork and IsControlWork.
            /// </summary>
            internal ControlWork(ControlWorkProperties item) : base(1) => Item = item;
        }

        [Serializable]
        public class MonitoringWork : WorkSubmodelProperty
        {
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public MonitoringWorkProperties Item { get; }
            internal MonitoringWork(MonitoringWorkProperties item) : base(2) => Item = item;
        }

        [Serializable]
        public class LoggingWork : WorkSubmodelProperty
        {
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public LoggingWorkProperties Item { get; }
            internal LoggingWork(LoggingWorkProperties item) : base(3) => Item = item;
        }

        [Serializable]
        public class MaintenanceWork : WorkSubmodelProperty
        {
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public MaintenanceWorkProperties Item { get; }
            /// <summary>
            /// Tag 4 pairs with NewMaintenanceWork and IsMaintenanceWork.
            /// </summary>
            internal MaintenanceWork(MaintenanceWorkProperties item) : base(4) => Item = item;
        }

        [Serializable]
        public class HmiWork : WorkSubmodelProperty
        {
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public HMIWorkProperties Item { get; }
            internal HmiWork(HMIWorkProperties item) : base(5) => Item = item;
        }

        [Serializable]
        public class QualityWork : WorkSubmodelProperty
        {
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public QualityWorkProperties Item { get; }
            internal QualityWork(QualityWorkProperties item) : base(6) => Item = item;
        }

        [Serializable]
        public class CostAnalysisWork : WorkSubmodelProperty
        {
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public CostAnalysisWorkProperties Item { get; }
            /// <summary>
            /// Tag 7 is the highest case. A new case needs the next tag, its own factory and Is*
            /// property, and an arm in CaseItem; without that arm its payload would count as null
            /// in equality and hashing.
            /// </summary>
            internal CostAnalysisWork(CostAnalysisWorkProperties item) : base(7) => Item = item;
        }
    }
}
