/*
 * Gives C# code typed read and write access to per-aspect settings (simulation, control,
 * monitoring, logging, maintenance, cost analysis, quality, HMI) that DsSystem, Flow, Work and
 * Call entities keep as tagged union entries in their descriptor lists. Each getter hands the list
 * and a TryPick closure to SeqModule.TryPick and returns an F# option. Each setter builds an array
 * of matching positions with MapIndexed, Choose and ToArray. It then appends a new entry, or
 * removes later duplicates from the highest position down and overwrites the first. The closures
 * are static fields of ExtensionClosures, built once and reused by every call. The methods keep no
 * state of their own; the entity's descriptor list is the only state they touch.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Static get/set pairs, one per aspect and entity kind, over the entity's mutable properties list.
/// Each getter returns the first entry of its aspect. Each setter leaves exactly one entry of its
/// aspect: it appends if there is none, otherwise it replaces the first and deletes any later
/// duplicates. All methods read the entity's one descriptor list (SubmodelDescriptors,
/// FlowsDescriptors, WorksDescriptors or CallsDescriptors) directly, so a null entity throws before
/// any change is made.
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
[Serializable]
public static class EntityCSharpExtensions
{
    /// <summary>
    /// Reads the system's submodel descriptors and returns the payload of the first simulation
    /// entry as Some, or None when no such entry exists, including for an empty list. Nothing in
    /// the list is changed, so duplicates stay until a setter runs.
    /// </summary>
    public static FSharpOption<SimulationSystemProperties> GetSimulationProperties(this DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        // SeqModule.TryPick stops at the first entry for which the closure returns Some, so later
        // simulation entries are never examined. Null entries and entries of other cases make the
        // closure return None and are passed over. Example: [Control, Simulation a, Simulation b]
        // gives Some a.
        return SeqModule.TryPick<SystemSubmodelProperty, SimulationSystemProperties>(ExtensionClosures.TryPickSimulationSystem, properties);
    }

    /// <summary>
    /// Mutates x.SubmodelDescriptors in place, and the list is not locked, so concurrent readers or writers
    /// on the same entity must be serialised by the caller. The entity ends with exactly one
    /// simulation entry holding v.
    /// </summary>
    public static void SetSimulationProperties(this DsSystem x, SimulationSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        // The chain pairs each entry with its position, keeps the positions of simulation entries,
        // then copies them into an array. ToArray runs the lazy sequence to the end now, before
        // Add or RemoveAt touch the list, because enumerating a List while it changes would throw.
        // MapIndexed and Choose keep list order, so the array is ascending, e.g. [1, 3, 4]. A null
        // entry makes the Choose closure throw here, while the list is still unchanged.
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseSimulationSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexSimulationSystem, properties)));
        // An empty position array means the list holds no simulation entry yet.
        if (array != null && array.Length == 0)
        {
            // Appending leaves every existing entry where it was. With three entries of other
            // aspects, the new one lands at index 3.
            properties.Add(SystemSubmodelProperty.NewSimulationSystem(v));
            return;
        }

        // Skip(1) drops the first matching position, which is the slot to be kept. Reverse orders
        // the rest from highest to lowest, so positions [1, 3, 4] give [4, 3]. With exactly one
        // match the result is empty and nothing is removed.
        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        // Removal must go from the highest position down. RemoveAt shifts every later entry one
        // place left, so removing 3 first would move the entry at 4 to 3, and the next call would
        // hit the wrong entry or run past the end. Every removed position is above array[0], so
        // the kept slot never moves.
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        // array[0] still points at the first simulation entry because only later positions were
        // removed. Writing a new union case into that slot keeps the entry where it stood. For
        // [Control, Sim a, Log, Sim b, Sim c], positions [1, 3, 4] lead to [Control, Sim v, Log].
        properties[array[0]] = SystemSubmodelProperty.NewSimulationSystem(v);
    }

    /// <summary>
    /// Returns Some with the payload of the first control entry, or None. The closure ignores every
    /// other case, so a list of only simulation and logging entries gives None.
    /// </summary>
    public static FSharpOption<ControlSystemProperties> GetControlProperties(this DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        return SeqModule.TryPick<SystemSubmodelProperty, ControlSystemProperties>(ExtensionClosures.TryPickControlSystem, properties);
    }

    /// <summary>
    /// Leaves one control entry holding v and alters no entry of another aspect. Entries after a
    /// removed duplicate do shift one place left, though their relative order is kept.
    /// </summary>
    public static void SetControlProperties(this DsSystem x, ControlSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseControlSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexControlSystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewControlSystem(v));
            return;
        }

        // Positions [0, 2] become [2]. The entry at 2 is removed and the one at 0 is overwritten,
        // so a list of four entries ends with three.
        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = SystemSubmodelProperty.NewControlSystem(v);
    }

    /// <summary>
    /// To C#, None is null. Test the result with
    /// FSharpOption&lt;MonitoringSystemProperties&gt;.get_IsSome or a null check, because an
    /// instance member call on None throws NullReferenceException.
    /// </summary>
    public static FSharpOption<MonitoringSystemProperties> GetMonitoringProperties(this DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        return SeqModule.TryPick<SystemSubmodelProperty, MonitoringSystemProperties>(ExtensionClosures.TryPickMonitoringSystem, properties);
    }

    /// <summary>
    /// When the list holds no monitoring entry, one is appended and the method returns at once,
    /// skipping the removal and overwrite steps.
    /// </summary>
    public static void SetMonitoringProperties(this DsSystem x, MonitoringSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        // Choose keeps a position only for monitoring entries, so positions of other aspects never
        // reach the removal loop. A list [Control, Log] yields an empty array.
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMonitoringSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMonitoringSystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewMonitoringSystem(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = SystemSubmodelProperty.NewMonitoringSystem(v);
    }

    /// <summary>
    /// TryPick walks the list only as far as the first logging entry, so its cost depends on where
    /// that entry sits. The setter below always scans the whole list.
    /// </summary>
    public static FSharpOption<LoggingSystemProperties> GetLoggingProperties(this DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        return SeqModule.TryPick<SystemSubmodelProperty, LoggingSystemProperties>(ExtensionClosures.TryPickLoggingSystem, properties);
    }

    /// <summary>
    /// v is wrapped in a fresh logging union case. A payload returned earlier by the getter is not
    /// modified; it is simply no longer stored in the list.
    /// </summary>
    public static void SetLoggingProperties(this DsSystem x, LoggingSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseLoggingSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexLoggingSystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewLoggingSystem(v));
            return;
        }

        // For a single logging entry at position 5, Skip(1) yields an empty array, the loop body
        // never runs, and only the overwrite at position 5 follows.
        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = SystemSubmodelProperty.NewLoggingSystem(v);
    }

    /// <summary>
    /// Returns Some only for the maintenance case. When index 0 already holds a maintenance entry,
    /// the search ends after one element.
    /// </summary>
    public static FSharpOption<MaintenanceSystemProperties> GetMaintenanceProperties(this DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        return SeqModule.TryPick<SystemSubmodelProperty, MaintenanceSystemProperties>(ExtensionClosures.TryPickMaintenanceSystem, properties);
    }

    /// <summary>
    /// Example with three maintenance entries at [0, 1, 2] in a list of three: positions 2 then 1
    /// are removed and slot 0 is overwritten, leaving a list of one.
    /// </summary>
    public static void SetMaintenanceProperties(this DsSystem x, MaintenanceSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMaintenanceSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMaintenanceSystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewMaintenanceSystem(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        // Each RemoveAt moves the tail after the removed position one step left, so the loop's
        // work grows with the number of entries behind each duplicate.
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = SystemSubmodelProperty.NewMaintenanceSystem(v);
    }

    /// <summary>
    /// Gives None both for an empty list and for a list holding only other aspects; the result
    /// cannot tell the two apart.
    /// </summary>
    public static FSharpOption<CostAnalysisSystemProperties> GetCostAnalysisProperties(this DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        return SeqModule.TryPick<SystemSubmodelProperty, CostAnalysisSystemProperties>(ExtensionClosures.TryPickCostAnalysisSystem, properties);
    }

    /// <summary>
    /// Calling twice with the same value leaves the list as after the first call. The second run
    /// finds one position and only overwrites it.
    /// </summary>
    public static void SetCostAnalysisProperties(this DsSystem x, CostAnalysisSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseCostAnalysisSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexCostAnalysisSystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewCostAnalysisSystem(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = SystemSubmodelProperty.NewCostAnalysisSystem(v);
    }

    /// <summary>
    /// A null entry is passed over here, because the closure's type pattern fails on null. The
    /// setter instead reads a member of each entry and throws on null.
    /// </summary>
    public static FSharpOption<QualitySystemProperties> GetQualityProperties(this DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        return SeqModule.TryPick<SystemSubmodelProperty, QualitySystemProperties>(ExtensionClosures.TryPickQualitySystem, properties);
    }

    /// <summary>
    /// If any entry is null, this throws NullReferenceException while the position array is built,
    /// so the list is left as it was. The getter above just skips such entries.
    /// </summary>
    public static void SetQualityProperties(this DsSystem x, QualitySystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseQualitySystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexQualitySystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewQualitySystem(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = SystemSubmodelProperty.NewQualitySystem(v);
    }

    /// <summary>
    /// Selects the HmiSystem case. The payload type is spelled HMISystemProperties, while the union
    /// case and the closures use Hmi.
    /// </summary>
    public static FSharpOption<HMISystemProperties> GetHMIProperties(this DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        return SeqModule.TryPick<SystemSubmodelProperty, HMISystemProperties>(ExtensionClosures.TryPickHmiSystem, properties);
    }

    /// <summary>
    /// Example: [HMI a, Quality q, HMI b] gives positions [0, 2]. Position 2 is removed and slot 0
    /// receives v, leaving [HMI v, Quality q].
    /// </summary>
    public static void SetHMIProperties(this DsSystem x, HMISystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.SubmodelDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseHmiSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexHmiSystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewHmiSystem(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        // Overwriting, rather than removing and re-adding, keeps the HMI entry at index 0, ahead
        // of Quality, as before the call.
        properties[array[0]] = SystemSubmodelProperty.NewHmiSystem(v);
    }

    /// <summary>
    /// The Flow overloads read FlowsDescriptors instead of SubmodelDescriptors. C# picks the
    /// overload by the receiver's static type, so a Flow held as object does not bind to these
    /// methods.
    /// </summary>
    public static FSharpOption<SimulationFlowProperties> GetSimulationProperties(this Flow x)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        return SeqModule.TryPick<FlowSubmodelProperty, SimulationFlowProperties>(ExtensionClosures.TryPickSimulationFlow, properties);
    }

    /// <summary>
    /// Same shape as the system setters: snapshot positions, append if there are none, otherwise
    /// remove later duplicates from the top and overwrite the first. Only FlowsDescriptors is read
    /// or changed.
    /// </summary>
    public static void SetSimulationProperties(this Flow x, SimulationFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        // With FlowsDescriptors empty, MapIndexed yields nothing and the array is empty, so the
        // Add below creates the first entry at index 0.
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseSimulationFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexSimulationFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewSimulationFlow(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = FlowSubmodelProperty.NewSimulationFlow(v);
    }

    /// <summary>
    /// Looks only for the ControlFlow case. System-level control settings sit in a different union
    /// type and list, so they are never returned here.
    /// </summary>
    public static FSharpOption<ControlFlowProperties> GetControlProperties(this Flow x)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        return SeqModule.TryPick<FlowSubmodelProperty, ControlFlowProperties>(ExtensionClosures.TryPickControlFlow, properties);
    }

    /// <summary>
    /// With a single position, such as [3], nothing is removed, slot 3 is overwritten, and the list
    /// length stays the same.
    /// </summary>
    public static void SetControlProperties(this Flow x, ControlFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseControlFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexControlFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewControlFlow(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = FlowSubmodelProperty.NewControlFlow(v);
    }

    /// <summary>
    /// The result is None for an empty FlowsDescriptors. A null list is not handled here and fails
    /// inside SeqModule with an exception.
    /// </summary>
    public static FSharpOption<MonitoringFlowProperties> GetMonitoringProperties(this Flow x)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        return SeqModule.TryPick<FlowSubmodelProperty, MonitoringFlowProperties>(ExtensionClosures.TryPickMonitoringFlow, properties);
    }

    /// <summary>
    /// Positions [2, 6, 7] become [7, 6] after Skip and Reverse. After both removals, slot 2
    /// receives v and the list is two entries shorter.
    /// </summary>
    public static void SetMonitoringProperties(this Flow x, MonitoringFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMonitoringFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMonitoringFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewMonitoringFlow(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        // array2 is read front to back, which after Reverse means the highest position comes
        // first.
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = FlowSubmodelProperty.NewMonitoringFlow(v);
    }

    /// <summary>
    /// Only the first logging entry counts. A second one, which can exist if entries were added to
    /// the list directly, is ignored until the setter removes it.
    /// </summary>
    public static FSharpOption<LoggingFlowProperties> GetLoggingProperties(this Flow x)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        return SeqModule.TryPick<FlowSubmodelProperty, LoggingFlowProperties>(ExtensionClosures.TryPickLoggingFlow, properties);
    }

    /// <summary>
    /// Afterwards GetLoggingProperties on the same flow returns Some v, because the kept slot is
    /// the first logging position and nothing before it was removed.
    /// </summary>
    public static void SetLoggingProperties(this Flow x, LoggingFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseLoggingFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexLoggingFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewLoggingFlow(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = FlowSubmodelProperty.NewLoggingFlow(v);
    }

    /// <summary>
    /// Each call walks the list afresh and caches nothing, so the result follows any direct edits
    /// to FlowsDescriptors.
    /// </summary>
    public static FSharpOption<MaintenanceFlowProperties> GetMaintenanceProperties(this Flow x)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        return SeqModule.TryPick<FlowSubmodelProperty, MaintenanceFlowProperties>(ExtensionClosures.TryPickMaintenanceFlow, properties);
    }

    /// <summary>
    /// Example: a list holding only [Maint a] gives positions [0]. Nothing is removed and index 0
    /// now holds v.
    /// </summary>
    public static void SetMaintenanceProperties(this Flow x, MaintenanceFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        // MapIndexed numbers entries from 0, the same as List indexes, so the chosen numbers go
        // straight to RemoveAt and the indexer.
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMaintenanceFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMaintenanceFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewMaintenanceFlow(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = FlowSubmodelProperty.NewMaintenanceFlow(v);
    }

    /// <summary>
    /// Matches the CostAnalysisFlow case and returns its CostAnalysisFlowProperties payload without
    /// conversion.
    /// </summary>
    public static FSharpOption<CostAnalysisFlowProperties> GetCostAnalysisProperties(this Flow x)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        return SeqModule.TryPick<FlowSubmodelProperty, CostAnalysisFlowProperties>(ExtensionClosures.TryPickCostAnalysisFlow, properties);
    }

    /// <summary>
    /// Append example: [Sim s, Quality q] has no cost-analysis entry, so it becomes [Sim s, Quality
    /// q, Cost v].
    /// </summary>
    public static void SetCostAnalysisProperties(this Flow x, CostAnalysisFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseCostAnalysisFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexCostAnalysisFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewCostAnalysisFlow(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        // The entry goes back at the first position the aspect had, so code that lists entries in
        // order sees it where it was.
        properties[array[0]] = FlowSubmodelProperty.NewCostAnalysisFlow(v);
    }

    /// <summary>
    /// A flow with several quality entries reports the earliest one, which is also the slot the
    /// setter below keeps.
    /// </summary>
    public static FSharpOption<QualityFlowProperties> GetQualityProperties(this Flow x)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        return SeqModule.TryPick<FlowSubmodelProperty, QualityFlowProperties>(ExtensionClosures.TryPickQualityFlow, properties);
    }

    /// <summary>
    /// Null entries in FlowsDescriptors make this throw during the position scan, before Add,
    /// RemoveAt or the overwrite, so nothing is half-written.
    /// </summary>
    public static void SetQualityProperties(this Flow x, QualityFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseQualityFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexQualityFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewQualityFlow(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = FlowSubmodelProperty.NewQualityFlow(v);
    }

    /// <summary>
    /// Reads the HmiFlow case. Among several HMI entries, only their order in the list decides
    /// which one is returned.
    /// </summary>
    public static FSharpOption<HMIFlowProperties> GetHMIProperties(this Flow x)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        return SeqModule.TryPick<FlowSubmodelProperty, HMIFlowProperties>(ExtensionClosures.TryPickHmiFlow, properties);
    }

    /// <summary>
    /// The largest case is a list made only of HMI entries: n positions, n - 1 removals from the
    /// end, then one overwrite at index 0, leaving a single entry.
    /// </summary>
    public static void SetHMIProperties(this Flow x, HMIFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.FlowsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseHmiFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexHmiFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewHmiFlow(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = FlowSubmodelProperty.NewHmiFlow(v);
    }

    /// <summary>
    /// The Work overloads read WorksDescriptors and match WorkSubmodelProperty cases; otherwise
    /// they follow the system and flow getters.
    /// </summary>
    public static FSharpOption<SimulationWorkProperties> GetSimulationProperties(this Work x)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        return SeqModule.TryPick<WorkSubmodelProperty, SimulationWorkProperties>(ExtensionClosures.TryPickSimulationWork, properties);
    }

    /// <summary>
    /// Never reorders entries. Apart from removed duplicates, every entry keeps its order relative
    /// to the others.
    /// </summary>
    public static void SetSimulationProperties(this Work x, SimulationWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        // ToArray runs the MapIndexed and Choose chain once. The removals and the overwrite rely
        // on the resulting array, not on the live list.
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseSimulationWorkIndex, SeqModule.MapIndexed(ExtensionClosures.IndexSimulationWork, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(WorkSubmodelProperty.NewSimulationWork(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = WorkSubmodelProperty.NewSimulationWork(v);
    }

    /// <summary>
    /// Returns the first ControlWork entry even when other aspects come before it. For example,
    /// [Sim s, Log l, Control c] yields Some c after three checks.
    /// </summary>
    public static FSharpOption<ControlWorkProperties> GetControlProperties(this Work x)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        return SeqModule.TryPick<WorkSubmodelProperty, ControlWorkProperties>(ExtensionClosures.TryPickControlWork, properties);
    }

    /// <summary>
    /// Duplicates at [1, 4] in a list of six: 4 is removed and 1 is overwritten, so the list ends
    /// with five entries and index 1 holds v.
    /// </summary>
    public static void SetControlProperties(this Work x, ControlWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseControlWorkIndex, SeqModule.MapIndexed(ExtensionClosures.IndexControlWork, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(WorkSubmodelProperty.NewControlWork(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = WorkSubmodelProperty.NewControlWork(v);
    }

    /// <summary>
    /// The getter tests the MonitoringWork case with a type pattern, and the setter's Choose
    /// closure uses IsMonitoringWork. Both see the same entries, except that nulls make the setter
    /// throw.
    /// </summary>
    public static FSharpOption<MonitoringWorkProperties> GetMonitoringProperties(this Work x)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        return SeqModule.TryPick<WorkSubmodelProperty, MonitoringWorkProperties>(ExtensionClosures.TryPickMonitoringWork, properties);
    }

    /// <summary>
    /// Writes v even when an equal value is already stored. No comparison is made, so the slot
    /// always gets a new entry object.
    /// </summary>
    public static void SetMonitoringProperties(this Work x, MonitoringWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMonitoringWorkIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMonitoringWork, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(WorkSubmodelProperty.NewMonitoringWork(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = WorkSubmodelProperty.NewMonitoringWork(v);
    }

    /// <summary>
    /// Returns None for a work item whose list has no logging entry; callers that need a value must
    /// supply their own default.
    /// </summary>
    public static FSharpOption<LoggingWorkProperties> GetLoggingProperties(this Work x)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        return SeqModule.TryPick<WorkSubmodelProperty, LoggingWorkProperties>(ExtensionClosures.TryPickLoggingWork, properties);
    }

    /// <summary>
    /// Duplicates sitting between other aspects are removed in place: [Log a, Sim s, Log b, HMI h]
    /// gives positions [0, 2] and ends as [Log v, Sim s, HMI h].
    /// </summary>
    public static void SetLoggingProperties(this Work x, LoggingWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseLoggingWorkIndex, SeqModule.MapIndexed(ExtensionClosures.IndexLoggingWork, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(WorkSubmodelProperty.NewLoggingWork(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            // RemoveAt receives only positions above array[0]. Each is below the current Count
            // because removal runs from the top.
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = WorkSubmodelProperty.NewLoggingWork(v);
    }

    /// <summary>
    /// The closure's type pattern extracts the payload through c.Item and reads no other member of
    /// the entry.
    /// </summary>
    public static FSharpOption<MaintenanceWorkProperties> GetMaintenanceProperties(this Work x)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        return SeqModule.TryPick<WorkSubmodelProperty, MaintenanceWorkProperties>(ExtensionClosures.TryPickMaintenanceWork, properties);
    }

    /// <summary>
    /// When Choose finds exactly one maintenance position, Skip leaves nothing and the method
    /// reduces to a single indexer write.
    /// </summary>
    public static void SetMaintenanceProperties(this Work x, MaintenanceWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMaintenanceWorkIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMaintenanceWork, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(WorkSubmodelProperty.NewMaintenanceWork(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = WorkSubmodelProperty.NewMaintenanceWork(v);
    }

    /// <summary>
    /// Checks entries in list order and stops early, so a match at index 0 costs one closure call.
    /// </summary>
    public static FSharpOption<CostAnalysisWorkProperties> GetCostAnalysisProperties(this Work x)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        return SeqModule.TryPick<WorkSubmodelProperty, CostAnalysisWorkProperties>(ExtensionClosures.TryPickCostAnalysisWork, properties);
    }

    /// <summary>
    /// The position array is sized by the number of cost-analysis entries, not by the list length,
    /// so the removal loop runs once per extra duplicate.
    /// </summary>
    public static void SetCostAnalysisProperties(this Work x, CostAnalysisWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseCostAnalysisWorkIndex, SeqModule.MapIndexed(ExtensionClosures.IndexCostAnalysisWork, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(WorkSubmodelProperty.NewCostAnalysisWork(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = WorkSubmodelProperty.NewCostAnalysisWork(v);
    }

    /// <summary>
    /// Writes nothing back even when duplicates are present; only the setter collapses them.
    /// </summary>
    public static FSharpOption<QualityWorkProperties> GetQualityProperties(this Work x)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        return SeqModule.TryPick<WorkSubmodelProperty, QualityWorkProperties>(ExtensionClosures.TryPickQualityWork, properties);
    }

    /// <summary>
    /// Example: WorksDescriptors [Quality a] with v = b gives positions [0], no removal, and the
    /// result [Quality b].
    /// </summary>
    public static void SetQualityProperties(this Work x, QualityWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseQualityWorkIndex, SeqModule.MapIndexed(ExtensionClosures.IndexQualityWork, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(WorkSubmodelProperty.NewQualityWork(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = WorkSubmodelProperty.NewQualityWork(v);
    }

    /// <summary>
    /// Uses the HmiWork case and returns an HMIWorkProperties payload; entries of the work's other
    /// aspects are skipped.
    /// </summary>
    public static FSharpOption<HMIWorkProperties> GetHMIProperties(this Work x)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        return SeqModule.TryPick<WorkSubmodelProperty, HMIWorkProperties>(ExtensionClosures.TryPickHmiWork, properties);
    }

    /// <summary>
    /// The append path leaves the list one entry longer. The replace path leaves it shorter by the
    /// number of extra HMI entries found.
    /// </summary>
    public static void SetHMIProperties(this Work x, HMIWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.WorksDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseHmiWorkIndex, SeqModule.MapIndexed(ExtensionClosures.IndexHmiWork, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(WorkSubmodelProperty.NewHmiWork(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = WorkSubmodelProperty.NewHmiWork(v);
    }

    /// <summary>
    /// The Call overloads read CallsDescriptors and match CallSubmodelProperty cases, with the same
    /// first-match rule as the other getters.
    /// </summary>
    public static FSharpOption<SimulationCallProperties> GetSimulationProperties(this Call x)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        return SeqModule.TryPick<CallSubmodelProperty, SimulationCallProperties>(ExtensionClosures.TryPickSimulationCall, properties);
    }

    /// <summary>
    /// Only this call's CallsDescriptors is read and changed.
    /// </summary>
    public static void SetSimulationProperties(this Call x, SimulationCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        // IndexSimulationCall refers to the Pair built for CallSubmodelProperty, so the tuples
        // here carry call entries together with their positions.
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseSimulationCallIndex, SeqModule.MapIndexed(ExtensionClosures.IndexSimulationCall, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(CallSubmodelProperty.NewSimulationCall(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = CallSubmodelProperty.NewSimulationCall(v);
    }

    /// <summary>
    /// Returns Some c for the first control entry. With control entries at positions [2, 5], the
    /// one at 2 is returned.
    /// </summary>
    public static FSharpOption<ControlCallProperties> GetControlProperties(this Call x)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        return SeqModule.TryPick<CallSubmodelProperty, ControlCallProperties>(ExtensionClosures.TryPickControlCall, properties);
    }

    /// <summary>
    /// Positions [0, 1, 2, 3] become [3, 2, 1]. Three removals leave index 0, which is then
    /// overwritten with v.
    /// </summary>
    public static void SetControlProperties(this Call x, ControlCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseControlCallIndex, SeqModule.MapIndexed(ExtensionClosures.IndexControlCall, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(CallSubmodelProperty.NewControlCall(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = CallSubmodelProperty.NewControlCall(v);
    }

    /// <summary>
    /// The first monitoring entry wins. SetMonitoringProperties keeps that same slot, so a set
    /// followed by a get returns the value just set.
    /// </summary>
    public static FSharpOption<MonitoringCallProperties> GetMonitoringProperties(this Call x)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        return SeqModule.TryPick<CallSubmodelProperty, MonitoringCallProperties>(ExtensionClosures.TryPickMonitoringCall, properties);
    }

    /// <summary>
    /// If CallsDescriptors is empty, the result is a one-entry list holding the new monitoring
    /// case.
    /// </summary>
    public static void SetMonitoringProperties(this Call x, MonitoringCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMonitoringCallIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMonitoringCall, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(CallSubmodelProperty.NewMonitoringCall(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = CallSubmodelProperty.NewMonitoringCall(v);
    }

    /// <summary>
    /// Skips null entries and all non-logging cases and returns the first LoggingCall payload.
    /// </summary>
    public static FSharpOption<LoggingCallProperties> GetLoggingProperties(this Call x)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        return SeqModule.TryPick<CallSubmodelProperty, LoggingCallProperties>(ExtensionClosures.TryPickLoggingCall, properties);
    }

    /// <summary>
    /// Positions [1, 2]: position 2 is removed, then slot 1 is overwritten. In [X, Log, Log, Y],
    /// the entry Y moves from 3 to 2 and keeps its place after X.
    /// </summary>
    public static void SetLoggingProperties(this Call x, LoggingCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseLoggingCallIndex, SeqModule.MapIndexed(ExtensionClosures.IndexLoggingCall, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(CallSubmodelProperty.NewLoggingCall(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = CallSubmodelProperty.NewLoggingCall(v);
    }

    /// <summary>
    /// Returns Some only when a MaintenanceCall entry exists; otherwise the whole list is walked
    /// and None comes back.
    /// </summary>
    public static FSharpOption<MaintenanceCallProperties> GetMaintenanceProperties(this Call x)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        return SeqModule.TryPick<CallSubmodelProperty, MaintenanceCallProperties>(ExtensionClosures.TryPickMaintenanceCall, properties);
    }

    /// <summary>
    /// Reads the descriptor list once into a local and uses that one reference for every later
    /// step.
    /// </summary>
    public static void SetMaintenanceProperties(this Call x, MaintenanceCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMaintenanceCallIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMaintenanceCall, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(CallSubmodelProperty.NewMaintenanceCall(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = CallSubmodelProperty.NewMaintenanceCall(v);
    }

    /// <summary>
    /// Matches the CostAnalysisCall case and returns its payload as the Some value.
    /// </summary>
    public static FSharpOption<CostAnalysisCallProperties> GetCostAnalysisProperties(this Call x)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        return SeqModule.TryPick<CallSubmodelProperty, CostAnalysisCallProperties>(ExtensionClosures.TryPickCostAnalysisCall, properties);
    }

    /// <summary>
    /// Example with no prior entry: [Sim s] becomes [Sim s, Cost v], with the new entry at index 1.
    /// </summary>
    public static void SetCostAnalysisProperties(this Call x, CostAnalysisCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseCostAnalysisCallIndex, SeqModule.MapIndexed(ExtensionClosures.IndexCostAnalysisCall, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(CallSubmodelProperty.NewCostAnalysisCall(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = CallSubmodelProperty.NewCostAnalysisCall(v);
    }

    /// <summary>
    /// Does not throw on an empty list; it returns None.
    /// </summary>
    public static FSharpOption<QualityCallProperties> GetQualityProperties(this Call x)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        return SeqModule.TryPick<CallSubmodelProperty, QualityCallProperties>(ExtensionClosures.TryPickQualityCall, properties);
    }

    /// <summary>
    /// Positions [4, 9] in a list of ten: 9 is removed first, then index 4 is overwritten, and the
    /// list ends with nine entries.
    /// </summary>
    public static void SetQualityProperties(this Call x, QualityCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseQualityCallIndex, SeqModule.MapIndexed(ExtensionClosures.IndexQualityCall, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(CallSubmodelProperty.NewQualityCall(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = CallSubmodelProperty.NewQualityCall(v);
    }

    /// <summary>
    /// Selects the HmiCall case; entries of any other case are passed over.
    /// </summary>
    public static FSharpOption<HMICallProperties> GetHMIProperties(this Call x)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        return SeqModule.TryPick<CallSubmodelProperty, HMICallProperties>(ExtensionClosures.TryPickHmiCall, properties);
    }

    /// <summary>
    /// Ends with one HMI entry in CallsDescriptors: at the earliest HMI position seen, or at the
    /// end if there was none.
    /// </summary>
    public static void SetHMIProperties(this Call x, HMICallProperties v)
    {
        List<CallSubmodelProperty> properties = x.CallsDescriptors;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseHmiCallIndex, SeqModule.MapIndexed(ExtensionClosures.IndexHmiCall, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(CallSubmodelProperty.NewHmiCall(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = CallSubmodelProperty.NewHmiCall(v);
    }
}

/// <summary>
/// The functions the get/set pairs hand to SeqModule, three per aspect and entity kind: TryPick gives
/// the entry's settings when it is of the aspect, Index pairs an entry with its position, and Choose
/// keeps the position of an entry of the aspect.
/// </summary>
internal static class ExtensionClosures
{
    /// <summary>(index, entry) pairing shared by every Index* closure of one descriptor type.</summary>
    static class Indexed<T>
    {
        /// <summary>
        /// FuncConvert.FromFunc turns the two-argument Func into the curried FSharpFunc that
        /// MapIndexed expects, position first and entry second. As a static field of a generic
        /// class, it is created once per descriptor type on first use.
        /// </summary>
        internal static readonly FSharpFunc<int, FSharpFunc<T, Tuple<int, T>>> Pair =
            FuncConvert.FromFunc<int, T, Tuple<int, T>>((i, p) => new Tuple<int, T>(i, p));
    }

    /// <summary>
    /// Uses a C# type pattern on the union case class. When p is another case or null, the pattern
    /// fails and null, the F# None, is returned, so TryPick moves on.
    /// </summary>
    internal static readonly FSharpFunc<SystemSubmodelProperty, FSharpOption<SimulationSystemProperties>> TryPickSimulationSystem =
        FuncConvert.FromFunc<SystemSubmodelProperty, FSharpOption<SimulationSystemProperties>>(p => p is SystemSubmodelProperty.SimulationSystem c ? FSharpOption<SimulationSystemProperties>.Some(c.Item) : null);
    /// <summary>
    /// All eight Index fields for SystemSubmodelProperty refer to the one Pair instance and differ
    /// only in name.
    /// </summary>
    internal static readonly FSharpFunc<int, FSharpFunc<SystemSubmodelProperty, Tuple<int, SystemSubmodelProperty>>> IndexSimulationSystem = Indexed<SystemSubmodelProperty>.Pair;
    /// <summary>
    /// Reads t.Item2 directly, so a null entry throws NullReferenceException here, whereas the
    /// TryPick closure treats null as no match. For a match it returns the position from Item1.
    /// </summary>
    internal static readonly FSharpFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>> ChooseSimulationSystemIndex =
        FuncConvert.FromFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsSimulationSystem ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// The same three-part pattern for the control case: the getter uses the TryPick field, the
    /// setter the Index and Choose fields.
    /// </summary>
    internal static readonly FSharpFunc<SystemSubmodelProperty, FSharpOption<ControlSystemProperties>> TryPickControlSystem =
        FuncConvert.FromFunc<SystemSubmodelProperty, FSharpOption<ControlSystemProperties>>(p => p is SystemSubmodelProperty.ControlSystem c ? FSharpOption<ControlSystemProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<SystemSubmodelProperty, Tuple<int, SystemSubmodelProperty>>> IndexControlSystem = Indexed<SystemSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>> ChooseControlSystemIndex =
        FuncConvert.FromFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsControlSystem ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// Matches only MonitoringSystem; any other case yields None, so TryPick keeps searching.
    /// </summary>
    internal static readonly FSharpFunc<SystemSubmodelProperty, FSharpOption<MonitoringSystemProperties>> TryPickMonitoringSystem =
        FuncConvert.FromFunc<SystemSubmodelProperty, FSharpOption<MonitoringSystemProperties>>(p => p is SystemSubmodelProperty.MonitoringSystem c ? FSharpOption<MonitoringSystemProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<SystemSubmodelProperty, Tuple<int, SystemSubmodelProperty>>> IndexMonitoringSystem = Indexed<SystemSubmodelProperty>.Pair;
    /// <summary>
    /// Gives Some(position) only for monitoring entries, so Choose drops every other position
    /// before the array is built.
    /// </summary>
    internal static readonly FSharpFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>> ChooseMonitoringSystemIndex =
        FuncConvert.FromFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsMonitoringSystem ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// Payload type LoggingSystemProperties must match the one named in GetLoggingProperties, or
    /// the closure cannot be passed to TryPick.
    /// </summary>
    internal static readonly FSharpFunc<SystemSubmodelProperty, FSharpOption<LoggingSystemProperties>> TryPickLoggingSystem =
        FuncConvert.FromFunc<SystemSubmodelProperty, FSharpOption<LoggingSystemProperties>>(p => p is SystemSubmodelProperty.LoggingSystem c ? FSharpOption<LoggingSystemProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<SystemSubmodelProperty, Tuple<int, SystemSubmodelProperty>>> IndexLoggingSystem = Indexed<SystemSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>> ChooseLoggingSystemIndex =
        FuncConvert.FromFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsLoggingSystem ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// Initialisers run in declaration order when the class is first used. None depends on another
    /// field of this class, so the order carries no meaning.
    /// </summary>
    internal static readonly FSharpFunc<SystemSubmodelProperty, FSharpOption<MaintenanceSystemProperties>> TryPickMaintenanceSystem =
        FuncConvert.FromFunc<SystemSubmodelProperty, FSharpOption<MaintenanceSystemProperties>>(p => p is SystemSubmodelProperty.MaintenanceSystem c ? FSharpOption<MaintenanceSystemProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<SystemSubmodelProperty, Tuple<int, SystemSubmodelProperty>>> IndexMaintenanceSystem = Indexed<SystemSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>> ChooseMaintenanceSystemIndex =
        FuncConvert.FromFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsMaintenanceSystem ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// The Hmi triple is declared before Quality and CostAnalysis, unlike the order of the
    /// extension methods. Lookups are by field name, so this has no effect.
    /// </summary>
    internal static readonly FSharpFunc<SystemSubmodelProperty, FSharpOption<HMISystemProperties>> TryPickHmiSystem =
        FuncConvert.FromFunc<SystemSubmodelProperty, FSharpOption<HMISystemProperties>>(p => p is SystemSubmodelProperty.HmiSystem c ? FSharpOption<HMISystemProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<SystemSubmodelProperty, Tuple<int, SystemSubmodelProperty>>> IndexHmiSystem = Indexed<SystemSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>> ChooseHmiSystemIndex =
        FuncConvert.FromFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsHmiSystem ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// Quality system closures follow the same shape; the getter reads only the first match.
    /// </summary>
    internal static readonly FSharpFunc<SystemSubmodelProperty, FSharpOption<QualitySystemProperties>> TryPickQualitySystem =
        FuncConvert.FromFunc<SystemSubmodelProperty, FSharpOption<QualitySystemProperties>>(p => p is SystemSubmodelProperty.QualitySystem c ? FSharpOption<QualitySystemProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<SystemSubmodelProperty, Tuple<int, SystemSubmodelProperty>>> IndexQualitySystem = Indexed<SystemSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>> ChooseQualitySystemIndex =
        FuncConvert.FromFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsQualitySystem ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// CostAnalysisSystem triple; its Choose closure feeds SetCostAnalysisProperties for DsSystem.
    /// </summary>
    internal static readonly FSharpFunc<SystemSubmodelProperty, FSharpOption<CostAnalysisSystemProperties>> TryPickCostAnalysisSystem =
        FuncConvert.FromFunc<SystemSubmodelProperty, FSharpOption<CostAnalysisSystemProperties>>(p => p is SystemSubmodelProperty.CostAnalysisSystem c ? FSharpOption<CostAnalysisSystemProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<SystemSubmodelProperty, Tuple<int, SystemSubmodelProperty>>> IndexCostAnalysisSystem = Indexed<SystemSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>> ChooseCostAnalysisSystemIndex =
        FuncConvert.FromFunc<Tuple<int, SystemSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsCostAnalysisSystem ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// Flow closures match FlowSubmodelProperty cases. Passing one to a system list would be
    /// rejected by type checking, since the element types differ.
    /// </summary>
    internal static readonly FSharpFunc<FlowSubmodelProperty, FSharpOption<SimulationFlowProperties>> TryPickSimulationFlow =
        FuncConvert.FromFunc<FlowSubmodelProperty, FSharpOption<SimulationFlowProperties>>(p => p is FlowSubmodelProperty.SimulationFlow c ? FSharpOption<SimulationFlowProperties>.Some(c.Item) : null);
    /// <summary>
    /// Indexed&lt;FlowSubmodelProperty&gt;.Pair is a separate instance from the system one, because
    /// each closed generic type has its own static field.
    /// </summary>
    internal static readonly FSharpFunc<int, FSharpFunc<FlowSubmodelProperty, Tuple<int, FlowSubmodelProperty>>> IndexSimulationFlow = Indexed<FlowSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>> ChooseSimulationFlowIndex =
        FuncConvert.FromFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsSimulationFlow ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// ControlFlow matching, independent of the ControlSystem closure above.
    /// </summary>
    internal static readonly FSharpFunc<FlowSubmodelProperty, FSharpOption<ControlFlowProperties>> TryPickControlFlow =
        FuncConvert.FromFunc<FlowSubmodelProperty, FSharpOption<ControlFlowProperties>>(p => p is FlowSubmodelProperty.ControlFlow c ? FSharpOption<ControlFlowProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<FlowSubmodelProperty, Tuple<int, FlowSubmodelProperty>>> IndexControlFlow = Indexed<FlowSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>> ChooseControlFlowIndex =
        FuncConvert.FromFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsControlFlow ? FSharpOption<int>.Some(t.Item1) : null);

    internal static readonly FSharpFunc<FlowSubmodelProperty, FSharpOption<MonitoringFlowProperties>> TryPickMonitoringFlow =
        FuncConvert.FromFunc<FlowSubmodelProperty, FSharpOption<MonitoringFlowProperties>>(p => p is FlowSubmodelProperty.MonitoringFlow c ? FSharpOption<MonitoringFlowProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<FlowSubmodelProperty, Tuple<int, FlowSubmodelProperty>>> IndexMonitoringFlow = Indexed<FlowSubmodelProperty>.Pair;
    /// <summary>
    /// Item1 is the position MapIndexed assigned, counted from 0; the setter passes it unchanged to
    /// RemoveAt and the list indexer.
    /// </summary>
    internal static readonly FSharpFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>> ChooseMonitoringFlowIndex =
        FuncConvert.FromFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsMonitoringFlow ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// LoggingFlow triple; the getter stops at the first entry that returns Some.
    /// </summary>
    internal static readonly FSharpFunc<FlowSubmodelProperty, FSharpOption<LoggingFlowProperties>> TryPickLoggingFlow =
        FuncConvert.FromFunc<FlowSubmodelProperty, FSharpOption<LoggingFlowProperties>>(p => p is FlowSubmodelProperty.LoggingFlow c ? FSharpOption<LoggingFlowProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<FlowSubmodelProperty, Tuple<int, FlowSubmodelProperty>>> IndexLoggingFlow = Indexed<FlowSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>> ChooseLoggingFlowIndex =
        FuncConvert.FromFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsLoggingFlow ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// MaintenanceFlow triple, used by the Flow maintenance getter and setter.
    /// </summary>
    internal static readonly FSharpFunc<FlowSubmodelProperty, FSharpOption<MaintenanceFlowProperties>> TryPickMaintenanceFlow =
        FuncConvert.FromFunc<FlowSubmodelProperty, FSharpOption<MaintenanceFlowProperties>>(p => p is FlowSubmodelProperty.MaintenanceFlow c ? FSharpOption<MaintenanceFlowProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<FlowSubmodelProperty, Tuple<int, FlowSubmodelProperty>>> IndexMaintenanceFlow = Indexed<FlowSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>> ChooseMaintenanceFlowIndex =
        FuncConvert.FromFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsMaintenanceFlow ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// HmiFlow case with an HMIFlowProperties payload; the case name and type name differ in
    /// capitalisation.
    /// </summary>
    internal static readonly FSharpFunc<FlowSubmodelProperty, FSharpOption<HMIFlowProperties>> TryPickHmiFlow =
        FuncConvert.FromFunc<FlowSubmodelProperty, FSharpOption<HMIFlowProperties>>(p => p is FlowSubmodelProperty.HmiFlow c ? FSharpOption<HMIFlowProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<FlowSubmodelProperty, Tuple<int, FlowSubmodelProperty>>> IndexHmiFlow = Indexed<FlowSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>> ChooseHmiFlowIndex =
        FuncConvert.FromFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsHmiFlow ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// QualityFlow triple; null entries make its Choose closure throw, not its TryPick closure.
    /// </summary>
    internal static readonly FSharpFunc<FlowSubmodelProperty, FSharpOption<QualityFlowProperties>> TryPickQualityFlow =
        FuncConvert.FromFunc<FlowSubmodelProperty, FSharpOption<QualityFlowProperties>>(p => p is FlowSubmodelProperty.QualityFlow c ? FSharpOption<QualityFlowProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<FlowSubmodelProperty, Tuple<int, FlowSubmodelProperty>>> IndexQualityFlow = Indexed<FlowSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>> ChooseQualityFlowIndex =
        FuncConvert.FromFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsQualityFlow ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// CostAnalysisFlow triple, the last for flows.
    /// </summary>
    internal static readonly FSharpFunc<FlowSubmodelProperty, FSharpOption<CostAnalysisFlowProperties>> TryPickCostAnalysisFlow =
        FuncConvert.FromFunc<FlowSubmodelProperty, FSharpOption<CostAnalysisFlowProperties>>(p => p is FlowSubmodelProperty.CostAnalysisFlow c ? FSharpOption<CostAnalysisFlowProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<FlowSubmodelProperty, Tuple<int, FlowSubmodelProperty>>> IndexCostAnalysisFlow = Indexed<FlowSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>> ChooseCostAnalysisFlowIndex =
        FuncConvert.FromFunc<Tuple<int, FlowSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsCostAnalysisFlow ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// Work closures repeat the structure over WorkSubmodelProperty.
    /// </summary>
    internal static readonly FSharpFunc<WorkSubmodelProperty, FSharpOption<SimulationWorkProperties>> TryPickSimulationWork =
        FuncConvert.FromFunc<WorkSubmodelProperty, FSharpOption<SimulationWorkProperties>>(p => p is WorkSubmodelProperty.SimulationWork c ? FSharpOption<SimulationWorkProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<WorkSubmodelProperty, Tuple<int, WorkSubmodelProperty>>> IndexSimulationWork = Indexed<WorkSubmodelProperty>.Pair;
    /// <summary>
    /// Returns Some(position) for simulation work entries and None otherwise, so Choose drops the
    /// rest.
    /// </summary>
    internal static readonly FSharpFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>> ChooseSimulationWorkIndex =
        FuncConvert.FromFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsSimulationWork ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// ControlWork triple.
    /// </summary>
    internal static readonly FSharpFunc<WorkSubmodelProperty, FSharpOption<ControlWorkProperties>> TryPickControlWork =
        FuncConvert.FromFunc<WorkSubmodelProperty, FSharpOption<ControlWorkProperties>>(p => p is WorkSubmodelProperty.ControlWork c ? FSharpOption<ControlWorkProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<WorkSubmodelProperty, Tuple<int, WorkSubmodelProperty>>> IndexControlWork = Indexed<WorkSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>> ChooseControlWorkIndex =
        FuncConvert.FromFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsControlWork ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// MonitoringWork triple; the type pattern and IsMonitoringWork select the same non-null
    /// entries.
    /// </summary>
    internal static readonly FSharpFunc<WorkSubmodelProperty, FSharpOption<MonitoringWorkProperties>> TryPickMonitoringWork =
        FuncConvert.FromFunc<WorkSubmodelProperty, FSharpOption<MonitoringWorkProperties>>(p => p is WorkSubmodelProperty.MonitoringWork c ? FSharpOption<MonitoringWorkProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<WorkSubmodelProperty, Tuple<int, WorkSubmodelProperty>>> IndexMonitoringWork = Indexed<WorkSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>> ChooseMonitoringWorkIndex =
        FuncConvert.FromFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsMonitoringWork ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// LoggingWork triple.
    /// </summary>
    internal static readonly FSharpFunc<WorkSubmodelProperty, FSharpOption<LoggingWorkProperties>> TryPickLoggingWork =
        FuncConvert.FromFunc<WorkSubmodelProperty, FSharpOption<LoggingWorkProperties>>(p => p is WorkSubmodelProperty.LoggingWork c ? FSharpOption<LoggingWorkProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<WorkSubmodelProperty, Tuple<int, WorkSubmodelProperty>>> IndexLoggingWork = Indexed<WorkSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>> ChooseLoggingWorkIndex =
        FuncConvert.FromFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsLoggingWork ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// MaintenanceWork triple.
    /// </summary>
    internal static readonly FSharpFunc<WorkSubmodelProperty, FSharpOption<MaintenanceWorkProperties>> TryPickMaintenanceWork =
        FuncConvert.FromFunc<WorkSubmodelProperty, FSharpOption<MaintenanceWorkProperties>>(p => p is WorkSubmodelProperty.MaintenanceWork c ? FSharpOption<MaintenanceWorkProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<WorkSubmodelProperty, Tuple<int, WorkSubmodelProperty>>> IndexMaintenanceWork = Indexed<WorkSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>> ChooseMaintenanceWorkIndex =
        FuncConvert.FromFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsMaintenanceWork ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// HmiWork triple, with an HMIWorkProperties payload.
    /// </summary>
    internal static readonly FSharpFunc<WorkSubmodelProperty, FSharpOption<HMIWorkProperties>> TryPickHmiWork =
        FuncConvert.FromFunc<WorkSubmodelProperty, FSharpOption<HMIWorkProperties>>(p => p is WorkSubmodelProperty.HmiWork c ? FSharpOption<HMIWorkProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<WorkSubmodelProperty, Tuple<int, WorkSubmodelProperty>>> IndexHmiWork = Indexed<WorkSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>> ChooseHmiWorkIndex =
        FuncConvert.FromFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsHmiWork ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// QualityWork triple.
    /// </summary>
    internal static readonly FSharpFunc<WorkSubmodelProperty, FSharpOption<QualityWorkProperties>> TryPickQualityWork =
        FuncConvert.FromFunc<WorkSubmodelProperty, FSharpOption<QualityWorkProperties>>(p => p is WorkSubmodelProperty.QualityWork c ? FSharpOption<QualityWorkProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<WorkSubmodelProperty, Tuple<int, WorkSubmodelProperty>>> IndexQualityWork = Indexed<WorkSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>> ChooseQualityWorkIndex =
        FuncConvert.FromFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsQualityWork ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// CostAnalysisWork triple, the last for works.
    /// </summary>
    internal static readonly FSharpFunc<WorkSubmodelProperty, FSharpOption<CostAnalysisWorkProperties>> TryPickCostAnalysisWork =
        FuncConvert.FromFunc<WorkSubmodelProperty, FSharpOption<CostAnalysisWorkProperties>>(p => p is WorkSubmodelProperty.CostAnalysisWork c ? FSharpOption<CostAnalysisWorkProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<WorkSubmodelProperty, Tuple<int, WorkSubmodelProperty>>> IndexCostAnalysisWork = Indexed<WorkSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>> ChooseCostAnalysisWorkIndex =
        FuncConvert.FromFunc<Tuple<int, WorkSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsCostAnalysisWork ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// Call closures complete the set, one triple per aspect for CallSubmodelProperty.
    /// </summary>
    internal static readonly FSharpFunc<CallSubmodelProperty, FSharpOption<SimulationCallProperties>> TryPickSimulationCall =
        FuncConvert.FromFunc<CallSubmodelProperty, FSharpOption<SimulationCallProperties>>(p => p is CallSubmodelProperty.SimulationCall c ? FSharpOption<SimulationCallProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<CallSubmodelProperty, Tuple<int, CallSubmodelProperty>>> IndexSimulationCall = Indexed<CallSubmodelProperty>.Pair;
    /// <summary>
    /// Keeps the positions of SimulationCall entries and feeds SetSimulationProperties for Call.
    /// </summary>
    internal static readonly FSharpFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>> ChooseSimulationCallIndex =
        FuncConvert.FromFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsSimulationCall ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// ControlCall triple.
    /// </summary>
    internal static readonly FSharpFunc<CallSubmodelProperty, FSharpOption<ControlCallProperties>> TryPickControlCall =
        FuncConvert.FromFunc<CallSubmodelProperty, FSharpOption<ControlCallProperties>>(p => p is CallSubmodelProperty.ControlCall c ? FSharpOption<ControlCallProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<CallSubmodelProperty, Tuple<int, CallSubmodelProperty>>> IndexControlCall = Indexed<CallSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>> ChooseControlCallIndex =
        FuncConvert.FromFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsControlCall ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// MonitoringCall triple.
    /// </summary>
    internal static readonly FSharpFunc<CallSubmodelProperty, FSharpOption<MonitoringCallProperties>> TryPickMonitoringCall =
        FuncConvert.FromFunc<CallSubmodelProperty, FSharpOption<MonitoringCallProperties>>(p => p is CallSubmodelProperty.MonitoringCall c ? FSharpOption<MonitoringCallProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<CallSubmodelProperty, Tuple<int, CallSubmodelProperty>>> IndexMonitoringCall = Indexed<CallSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>> ChooseMonitoringCallIndex =
        FuncConvert.FromFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsMonitoringCall ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// LoggingCall triple.
    /// </summary>
    internal static readonly FSharpFunc<CallSubmodelProperty, FSharpOption<LoggingCallProperties>> TryPickLoggingCall =
        FuncConvert.FromFunc<CallSubmodelProperty, FSharpOption<LoggingCallProperties>>(p => p is CallSubmodelProperty.LoggingCall c ? FSharpOption<LoggingCallProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<CallSubmodelProperty, Tuple<int, CallSubmodelProperty>>> IndexLoggingCall = Indexed<CallSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>> ChooseLoggingCallIndex =
        FuncConvert.FromFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsLoggingCall ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// MaintenanceCall triple.
    /// </summary>
    internal static readonly FSharpFunc<CallSubmodelProperty, FSharpOption<MaintenanceCallProperties>> TryPickMaintenanceCall =
        FuncConvert.FromFunc<CallSubmodelProperty, FSharpOption<MaintenanceCallProperties>>(p => p is CallSubmodelProperty.MaintenanceCall c ? FSharpOption<MaintenanceCallProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<CallSubmodelProperty, Tuple<int, CallSubmodelProperty>>> IndexMaintenanceCall = Indexed<CallSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>> ChooseMaintenanceCallIndex =
        FuncConvert.FromFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsMaintenanceCall ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// HmiCall triple, with an HMICallProperties payload.
    /// </summary>
    internal static readonly FSharpFunc<CallSubmodelProperty, FSharpOption<HMICallProperties>> TryPickHmiCall =
        FuncConvert.FromFunc<CallSubmodelProperty, FSharpOption<HMICallProperties>>(p => p is CallSubmodelProperty.HmiCall c ? FSharpOption<HMICallProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<CallSubmodelProperty, Tuple<int, CallSubmodelProperty>>> IndexHmiCall = Indexed<CallSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>> ChooseHmiCallIndex =
        FuncConvert.FromFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsHmiCall ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// QualityCall triple.
    /// </summary>
    internal static readonly FSharpFunc<CallSubmodelProperty, FSharpOption<QualityCallProperties>> TryPickQualityCall =
        FuncConvert.FromFunc<CallSubmodelProperty, FSharpOption<QualityCallProperties>>(p => p is CallSubmodelProperty.QualityCall c ? FSharpOption<QualityCallProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<CallSubmodelProperty, Tuple<int, CallSubmodelProperty>>> IndexQualityCall = Indexed<CallSubmodelProperty>.Pair;
    internal static readonly FSharpFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>> ChooseQualityCallIndex =
        FuncConvert.FromFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsQualityCall ? FSharpOption<int>.Some(t.Item1) : null);

    /// <summary>
    /// The last triple, used by the Call overloads of GetCostAnalysisProperties and
    /// SetCostAnalysisProperties.
    /// </summary>
    internal static readonly FSharpFunc<CallSubmodelProperty, FSharpOption<CostAnalysisCallProperties>> TryPickCostAnalysisCall =
        FuncConvert.FromFunc<CallSubmodelProperty, FSharpOption<CostAnalysisCallProperties>>(p => p is CallSubmodelProperty.CostAnalysisCall c ? FSharpOption<CostAnalysisCallProperties>.Some(c.Item) : null);
    internal static readonly FSharpFunc<int, FSharpFunc<CallSubmodelProperty, Tuple<int, CallSubmodelProperty>>> IndexCostAnalysisCall = Indexed<CallSubmodelProperty>.Pair;
    /// <summary>
    /// Like every Choose closure, returns None for any other case, so only cost-analysis positions
    /// reach the setter.
    /// </summary>
    internal static readonly FSharpFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>> ChooseCostAnalysisCallIndex =
        FuncConvert.FromFunc<Tuple<int, CallSubmodelProperty>, FSharpOption<int>>(t => t.Item2.IsCostAnalysisCall ? FSharpOption<int>.Some(t.Item1) : null);
}
