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
/// duplicates. All methods read x.properties directly, so a null entity throws before any change is
/// made.
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
[Serializable]
public class EntityCSharpExtensions
{
    /// <summary>
    /// Read-only; the list is not modified. Callers must handle None when no simulation aspect has
    /// been set yet.
    /// </summary>
    public static FSharpOption<SimulationSystemProperties> GetSimulationProperties(DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        // TryPick returns the first matching entry in list order and None when there is none or
        // the list is empty. If duplicates exist, only the earliest is seen, and that is the same
        // entry the setter keeps and overwrites.
        return SeqModule.TryPick<SystemSubmodelProperty, SimulationSystemProperties>(ExtensionClosures.TryPickSimulationSystem, properties);
    }

    /// <summary>
    /// Mutates x.properties in place, and the list is not locked, so concurrent readers or writers
    /// on the same entity must be serialised by the caller. The entity ends with exactly one
    /// simulation entry holding v.
    /// </summary>
    public static void SetSimulationProperties(DsSystem x, SimulationSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        // Collects the positions of every simulation entry in ascending list order, so array[0] is
        // always the lowest match. Duplicates can exist if the list was filled elsewhere, and this
        // setter folds them back to a single entry.
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseSimulationSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexSimulationSystem, properties)));
        // With no existing entry the new one is appended at the end. Other aspects keep their
        // order and no index work is needed.
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewSimulationSystem(v));
            return;
        }

        // Every index except the first is removed, highest first. Removing from the back keeps the
        // lower indices still waiting in the array pointing at the same entries. For example,
        // matches at [1, 4, 6] become [4, 6] after the skip and [6, 4] after the reverse. Removing
        // 6 and then 4 leaves index 1 untouched. Removing 4 first would shift the entry at 6 down
        // to 5, and the next RemoveAt would then delete the wrong entry or throw.
        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        // The surviving entry is overwritten in place rather than removed and re-added. This keeps
        // its position among the other aspects and keeps it as the first match the getter picks.
        // It is safe after the removals because every removed index was greater than array[0].
        properties[array[0]] = SystemSubmodelProperty.NewSimulationSystem(v);
    }

    public static FSharpOption<ControlSystemProperties> GetControlProperties(DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<SystemSubmodelProperty, ControlSystemProperties>(ExtensionClosures.TryPickControlSystem, properties);
    }

    /// <summary>
    /// Same one-entry rule as the simulation setter. Indices are ascending, later duplicates are
    /// removed from the back, and the first is overwritten in place.
    /// </summary>
    public static void SetControlProperties(DsSystem x, ControlSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseControlSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexControlSystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewControlSystem(v));
            return;
        }

        // Reversing the tail means removals run from the highest index down, so the pending lower
        // indices stay valid.
        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        // array[0] is the lowest index and no removal lies below it, so it still addresses the
        // kept control entry.
        properties[array[0]] = SystemSubmodelProperty.NewControlSystem(v);
    }

    public static FSharpOption<MonitoringSystemProperties> GetMonitoringProperties(DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<SystemSubmodelProperty, MonitoringSystemProperties>(ExtensionClosures.TryPickMonitoringSystem, properties);
    }

    /// <summary>
    /// Keeps one monitoring entry. The first match is replaced in place, later ones are removed
    /// back to front, and if none exists the entry is appended.
    /// </summary>
    public static void SetMonitoringProperties(DsSystem x, MonitoringSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<LoggingSystemProperties> GetLoggingProperties(DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<SystemSubmodelProperty, LoggingSystemProperties>(ExtensionClosures.TryPickLoggingSystem, properties);
    }

    /// <summary>
    /// Keeps one logging entry, with the same append-or-replace-first rule and back-to-front
    /// removal of duplicates.
    /// </summary>
    public static void SetLoggingProperties(DsSystem x, LoggingSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseLoggingSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexLoggingSystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewLoggingSystem(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = SystemSubmodelProperty.NewLoggingSystem(v);
    }

    public static FSharpOption<MaintenanceSystemProperties> GetMaintenanceProperties(DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<SystemSubmodelProperty, MaintenanceSystemProperties>(ExtensionClosures.TryPickMaintenanceSystem, properties);
    }

    /// <summary>
    /// Keeps one maintenance entry. Any order change here would desynchronise it from what the
    /// getter returns first.
    /// </summary>
    public static void SetMaintenanceProperties(DsSystem x, MaintenanceSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMaintenanceSystemIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMaintenanceSystem, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(SystemSubmodelProperty.NewMaintenanceSystem(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = SystemSubmodelProperty.NewMaintenanceSystem(v);
    }

    public static FSharpOption<CostAnalysisSystemProperties> GetCostAnalysisProperties(DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<SystemSubmodelProperty, CostAnalysisSystemProperties>(ExtensionClosures.TryPickCostAnalysisSystem, properties);
    }

    /// <summary>
    /// Keeps one cost-analysis entry. An empty list takes the append branch.
    /// </summary>
    public static void SetCostAnalysisProperties(DsSystem x, CostAnalysisSystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<QualitySystemProperties> GetQualityProperties(DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<SystemSubmodelProperty, QualitySystemProperties>(ExtensionClosures.TryPickQualitySystem, properties);
    }

    /// <summary>
    /// Keeps one quality entry, replacing the earliest match so its position among the other
    /// aspects does not move.
    /// </summary>
    public static void SetQualityProperties(DsSystem x, QualitySystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<HMISystemProperties> GetHMIProperties(DsSystem x)
    {
        List<SystemSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<SystemSubmodelProperty, HMISystemProperties>(ExtensionClosures.TryPickHmiSystem, properties);
    }

    /// <summary>
    /// Keeps one HMI entry, using the same removal order as the other setters.
    /// </summary>
    public static void SetHMIProperties(DsSystem x, HMISystemProperties v)
    {
        List<SystemSubmodelProperty> properties = x.properties;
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

        properties[array[0]] = SystemSubmodelProperty.NewHmiSystem(v);
    }

    /// <summary>
    /// Flow variant: the first simulation entry in the flow's list, or None.
    /// </summary>
    public static FSharpOption<SimulationFlowProperties> GetSimulationProperties(Flow x)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<FlowSubmodelProperty, SimulationFlowProperties>(ExtensionClosures.TryPickSimulationFlow, properties);
    }

    /// <summary>
    /// Flow variant of the one-entry setter over FlowSubmodelProperty. The index handling is
    /// identical to the system setters.
    /// </summary>
    public static void SetSimulationProperties(Flow x, SimulationFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseSimulationFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexSimulationFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewSimulationFlow(v));
            return;
        }

        // The duplicates after the first are removed highest index first, so the remaining indices
        // are not shifted.
        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        // The lowest match is overwritten last. It is unaffected by the removals above it.
        properties[array[0]] = FlowSubmodelProperty.NewSimulationFlow(v);
    }

    public static FSharpOption<ControlFlowProperties> GetControlProperties(Flow x)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<FlowSubmodelProperty, ControlFlowProperties>(ExtensionClosures.TryPickControlFlow, properties);
    }

    /// <summary>
    /// Flow control setter: append if absent, otherwise replace the first match and drop the later
    /// ones.
    /// </summary>
    public static void SetControlProperties(Flow x, ControlFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<MonitoringFlowProperties> GetMonitoringProperties(Flow x)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<FlowSubmodelProperty, MonitoringFlowProperties>(ExtensionClosures.TryPickMonitoringFlow, properties);
    }

    /// <summary>
    /// Flow monitoring setter, with the same one-entry rule.
    /// </summary>
    public static void SetMonitoringProperties(Flow x, MonitoringFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseMonitoringFlowIndex, SeqModule.MapIndexed(ExtensionClosures.IndexMonitoringFlow, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(FlowSubmodelProperty.NewMonitoringFlow(v));
            return;
        }

        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = FlowSubmodelProperty.NewMonitoringFlow(v);
    }

    public static FSharpOption<LoggingFlowProperties> GetLoggingProperties(Flow x)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<FlowSubmodelProperty, LoggingFlowProperties>(ExtensionClosures.TryPickLoggingFlow, properties);
    }

    /// <summary>
    /// Flow logging setter, with the same one-entry rule.
    /// </summary>
    public static void SetLoggingProperties(Flow x, LoggingFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<MaintenanceFlowProperties> GetMaintenanceProperties(Flow x)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<FlowSubmodelProperty, MaintenanceFlowProperties>(ExtensionClosures.TryPickMaintenanceFlow, properties);
    }

    /// <summary>
    /// Flow maintenance setter, with the same one-entry rule.
    /// </summary>
    public static void SetMaintenanceProperties(Flow x, MaintenanceFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<CostAnalysisFlowProperties> GetCostAnalysisProperties(Flow x)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<FlowSubmodelProperty, CostAnalysisFlowProperties>(ExtensionClosures.TryPickCostAnalysisFlow, properties);
    }

    /// <summary>
    /// Flow cost-analysis setter, with the same one-entry rule.
    /// </summary>
    public static void SetCostAnalysisProperties(Flow x, CostAnalysisFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.properties;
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

        properties[array[0]] = FlowSubmodelProperty.NewCostAnalysisFlow(v);
    }

    public static FSharpOption<QualityFlowProperties> GetQualityProperties(Flow x)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<FlowSubmodelProperty, QualityFlowProperties>(ExtensionClosures.TryPickQualityFlow, properties);
    }

    /// <summary>
    /// Flow quality setter, with the same one-entry rule.
    /// </summary>
    public static void SetQualityProperties(Flow x, QualityFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<HMIFlowProperties> GetHMIProperties(Flow x)
    {
        List<FlowSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<FlowSubmodelProperty, HMIFlowProperties>(ExtensionClosures.TryPickHmiFlow, properties);
    }

    /// <summary>
    /// Flow HMI setter, with the same one-entry rule.
    /// </summary>
    public static void SetHMIProperties(Flow x, HMIFlowProperties v)
    {
        List<FlowSubmodelProperty> properties = x.properties;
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
    /// Work variant: the first simulation entry in the work's list, or None.
    /// </summary>
    public static FSharpOption<SimulationWorkProperties> GetSimulationProperties(Work x)
    {
        List<WorkSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<WorkSubmodelProperty, SimulationWorkProperties>(ExtensionClosures.TryPickSimulationWork, properties);
    }

    /// <summary>
    /// Work variant of the one-entry setter over WorkSubmodelProperty.
    /// </summary>
    public static void SetSimulationProperties(Work x, SimulationWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.properties;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseSimulationWorkIndex, SeqModule.MapIndexed(ExtensionClosures.IndexSimulationWork, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(WorkSubmodelProperty.NewSimulationWork(v));
            return;
        }

        // Removal runs back to front so the earlier indices remain correct during deletion.
        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        // In-place replacement at the lowest match preserves ordering relative to the other
        // aspects.
        properties[array[0]] = WorkSubmodelProperty.NewSimulationWork(v);
    }

    public static FSharpOption<ControlWorkProperties> GetControlProperties(Work x)
    {
        List<WorkSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<WorkSubmodelProperty, ControlWorkProperties>(ExtensionClosures.TryPickControlWork, properties);
    }

    /// <summary>
    /// Work control setter: append if absent, otherwise replace the first and remove the later
    /// duplicates.
    /// </summary>
    public static void SetControlProperties(Work x, ControlWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<MonitoringWorkProperties> GetMonitoringProperties(Work x)
    {
        List<WorkSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<WorkSubmodelProperty, MonitoringWorkProperties>(ExtensionClosures.TryPickMonitoringWork, properties);
    }

    /// <summary>
    /// Work monitoring setter, with the same one-entry rule.
    /// </summary>
    public static void SetMonitoringProperties(Work x, MonitoringWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<LoggingWorkProperties> GetLoggingProperties(Work x)
    {
        List<WorkSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<WorkSubmodelProperty, LoggingWorkProperties>(ExtensionClosures.TryPickLoggingWork, properties);
    }

    /// <summary>
    /// Work logging setter, with the same one-entry rule.
    /// </summary>
    public static void SetLoggingProperties(Work x, LoggingWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.properties;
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
            properties.RemoveAt(array2[i]);
            i++;
        }

        properties[array[0]] = WorkSubmodelProperty.NewLoggingWork(v);
    }

    public static FSharpOption<MaintenanceWorkProperties> GetMaintenanceProperties(Work x)
    {
        List<WorkSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<WorkSubmodelProperty, MaintenanceWorkProperties>(ExtensionClosures.TryPickMaintenanceWork, properties);
    }

    /// <summary>
    /// Work maintenance setter, with the same one-entry rule.
    /// </summary>
    public static void SetMaintenanceProperties(Work x, MaintenanceWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<CostAnalysisWorkProperties> GetCostAnalysisProperties(Work x)
    {
        List<WorkSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<WorkSubmodelProperty, CostAnalysisWorkProperties>(ExtensionClosures.TryPickCostAnalysisWork, properties);
    }

    /// <summary>
    /// Work cost-analysis setter, with the same one-entry rule.
    /// </summary>
    public static void SetCostAnalysisProperties(Work x, CostAnalysisWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<QualityWorkProperties> GetQualityProperties(Work x)
    {
        List<WorkSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<WorkSubmodelProperty, QualityWorkProperties>(ExtensionClosures.TryPickQualityWork, properties);
    }

    /// <summary>
    /// Work quality setter, with the same one-entry rule.
    /// </summary>
    public static void SetQualityProperties(Work x, QualityWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<HMIWorkProperties> GetHMIProperties(Work x)
    {
        List<WorkSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<WorkSubmodelProperty, HMIWorkProperties>(ExtensionClosures.TryPickHmiWork, properties);
    }

    /// <summary>
    /// Work HMI setter, with the same one-entry rule.
    /// </summary>
    public static void SetHMIProperties(Work x, HMIWorkProperties v)
    {
        List<WorkSubmodelProperty> properties = x.properties;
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
    /// Call variant: the first simulation entry in the call's list, or None.
    /// </summary>
    public static FSharpOption<SimulationCallProperties> GetSimulationProperties(Call x)
    {
        List<CallSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<CallSubmodelProperty, SimulationCallProperties>(ExtensionClosures.TryPickSimulationCall, properties);
    }

    /// <summary>
    /// Call variant of the one-entry setter over CallSubmodelProperty.
    /// </summary>
    public static void SetSimulationProperties(Call x, SimulationCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.properties;
        int[] array = SeqModule.ToArray(SeqModule.Choose(ExtensionClosures.ChooseSimulationCallIndex, SeqModule.MapIndexed(ExtensionClosures.IndexSimulationCall, properties)));
        if (array != null && array.Length == 0)
        {
            properties.Add(CallSubmodelProperty.NewSimulationCall(v));
            return;
        }

        // Back-to-front removal keeps the pending indices valid as the list shrinks.
        int[] array2 = ArrayModule.Reverse<int>(ArrayModule.Skip<int>(1, array));

        int i = 0;
        while (i < array2.Length)
        {
            properties.RemoveAt(array2[i]);
            i++;
        }

        // The first match is replaced last. Its index is below every removed one, so it has not
        // shifted.
        properties[array[0]] = CallSubmodelProperty.NewSimulationCall(v);
    }

    public static FSharpOption<ControlCallProperties> GetControlProperties(Call x)
    {
        List<CallSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<CallSubmodelProperty, ControlCallProperties>(ExtensionClosures.TryPickControlCall, properties);
    }

    /// <summary>
    /// Call control setter: append if absent, otherwise replace the first and remove the later
    /// duplicates.
    /// </summary>
    public static void SetControlProperties(Call x, ControlCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<MonitoringCallProperties> GetMonitoringProperties(Call x)
    {
        List<CallSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<CallSubmodelProperty, MonitoringCallProperties>(ExtensionClosures.TryPickMonitoringCall, properties);
    }

    /// <summary>
    /// Call monitoring setter, with the same one-entry rule.
    /// </summary>
    public static void SetMonitoringProperties(Call x, MonitoringCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<LoggingCallProperties> GetLoggingProperties(Call x)
    {
        List<CallSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<CallSubmodelProperty, LoggingCallProperties>(ExtensionClosures.TryPickLoggingCall, properties);
    }

    /// <summary>
    /// Call logging setter, with the same one-entry rule.
    /// </summary>
    public static void SetLoggingProperties(Call x, LoggingCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<MaintenanceCallProperties> GetMaintenanceProperties(Call x)
    {
        List<CallSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<CallSubmodelProperty, MaintenanceCallProperties>(ExtensionClosures.TryPickMaintenanceCall, properties);
    }

    /// <summary>
    /// Call maintenance setter, with the same one-entry rule.
    /// </summary>
    public static void SetMaintenanceProperties(Call x, MaintenanceCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<CostAnalysisCallProperties> GetCostAnalysisProperties(Call x)
    {
        List<CallSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<CallSubmodelProperty, CostAnalysisCallProperties>(ExtensionClosures.TryPickCostAnalysisCall, properties);
    }

    /// <summary>
    /// Call cost-analysis setter, with the same one-entry rule.
    /// </summary>
    public static void SetCostAnalysisProperties(Call x, CostAnalysisCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<QualityCallProperties> GetQualityProperties(Call x)
    {
        List<CallSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<CallSubmodelProperty, QualityCallProperties>(ExtensionClosures.TryPickQualityCall, properties);
    }

    /// <summary>
    /// Call quality setter, with the same one-entry rule.
    /// </summary>
    public static void SetQualityProperties(Call x, QualityCallProperties v)
    {
        List<CallSubmodelProperty> properties = x.properties;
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

    public static FSharpOption<HMICallProperties> GetHMIProperties(Call x)
    {
        List<CallSubmodelProperty> properties = x.properties;
        return SeqModule.TryPick<CallSubmodelProperty, HMICallProperties>(ExtensionClosures.TryPickHmiCall, properties);
    }

    /// <summary>
    /// Call HMI setter, with the same one-entry rule. The entity ends with exactly one HMI entry
    /// holding v.
    /// </summary>
    public static void SetHMIProperties(Call x, HMICallProperties v)
    {
        List<CallSubmodelProperty> properties = x.properties;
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
