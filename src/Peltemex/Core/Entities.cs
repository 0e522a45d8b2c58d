using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

// The entity classes of the model and their small enums and property bags. Each entity keeps its
// aspect settings in ONE list (SubmodelDescriptors / FlowsDescriptors / WorksDescriptors /
// CallsDescriptors), read by System.cs and EntityCSharpExtensions.cs. Parent links: Flow -> system,
// Work -> flow, Call -> work, ApiDef -> system (device), ApiCall -> call, work arrows -> system,
// call arrows -> work. Root entities (Project, DsSystem) keep ParentId = Guid.Empty.

/// <summary>
/// Base of every entity: a fresh Guid, a name and the id of the owning entity.
/// </summary>
[Serializable]
public class DsChild
{
    public DsChild()
    {
    }

    public Guid Id { get; set; } = Guid.NewGuid();

    public string Name { get; set; } = "";

    public Guid ParentId { get; set; }
}

/// <summary>Base of the aspect settings classes (F# self-typed base).</summary>
[Serializable]
public abstract class PropertiesBase<T> where T : PropertiesBase<T>
{
}

/// <summary>Base of the Work aspect settings classes.</summary>
[Serializable]
public abstract class CommonWorkProperties<T> : PropertiesBase<T> where T : CommonWorkProperties<T>
{
}

/// <summary>Base of the Call aspect settings classes.</summary>
[Serializable]
public abstract class CommonCallProperties<T> : PropertiesBase<T> where T : CommonCallProperties<T>
{
}

/// <summary>Project-level settings edited by the project property panel.</summary>
[Serializable]
public class ProjectProperties
{
    public FSharpOption<string> IriPrefix { get; set; }
    public FSharpOption<string> GlobalAssetId { get; set; }
    public FSharpOption<string> Author { get; set; }
    public FSharpOption<string> Version { get; set; }
    public FSharpOption<string> Description { get; set; }
    public bool SplitDeviceAasx { get; set; }
    /// <summary>"preset:SYSTEMTYPE" entries separated by '\n' (see ProjectPropertiesHelper).</summary>
    public FSharpOption<string> PresetSystemTypesStorage { get; set; }
}

/// <summary>A token specification of a project; WorkId names the work that issues the token.</summary>
[Serializable]
public class TokenSpec
{
    public FSharpOption<Guid> WorkId { get; set; }
}

/// <summary>The project: its settings, token specs and the ids of its active and passive (device) systems.</summary>
[Serializable]
public class Project : DsChild
{
    public ProjectProperties Properties { get; set; } = new ProjectProperties();
    public List<TokenSpec> TokenSpecs { get; set; } = new List<TokenSpec>();
    public List<Guid> ActiveSystemIds { get; set; } = new List<Guid>();
    public List<Guid> PassiveSystemIds { get; set; } = new List<Guid>();
}

[Serializable]
public class SystemProperties
{
    public FSharpOption<string> SystemType { get; set; }
}

/// <summary>A system (active system or device). Aspect settings live in SubmodelDescriptors.</summary>
[Serializable]
public partial class DsSystem : DsChild
{
    public SystemProperties Properties { get; set; } = new SystemProperties();
    public List<SystemSubmodelProperty> SubmodelDescriptors { get; set; } = new List<SystemSubmodelProperty>();
}

/// <summary>A flow of a system (ParentId = system).</summary>
[Serializable]
public partial class Flow : DsChild
{
    public List<FlowSubmodelProperty> FlowsDescriptors { get; set; } = new List<FlowSubmodelProperty>();
}

[Flags]
public enum TokenRole
{
    None = 0,
    Source = 1,
    Sink = 2
}

[Serializable]
public class WorkProperties
{
    public FSharpOption<TimeSpan> Period { get; set; }
    public bool IsFinished { get; set; }
}

/// <summary>
/// A work of a flow (ParentId = flow). A work that is a copy names its original in OriginalId.
/// </summary>
[Serializable]
public partial class Work : DsChild
{
    public string LocalName { get; set; } = "";
    public WorkProperties Properties { get; set; } = new WorkProperties();
    public TokenRole TokenRole { get; set; }
    public FSharpOption<TimeSpan> MinDuration { get; set; }
    public FSharpOption<TimeSpan> MaxDuration { get; set; }
    public FSharpOption<TimeSpan> Duration { get; set; }
    public FSharpOption<Guid> OriginalId { get; set; }
    public List<WorkSubmodelProperty> WorksDescriptors { get; set; } = new List<WorkSubmodelProperty>();
}

[Serializable]
public class CallProperties
{
    public FSharpOption<TimeSpan> Timeout { get; set; }
}

/// <summary>
/// A call of a work (ParentId = work). Its ApiCalls are the same objects as in DsStore.ApiCalls.
/// A call that is a copy names its original in OriginalId.
/// </summary>
[Serializable]
public partial class Call : DsChild
{
    public List<ApiCall> ApiCalls { get; set; } = new List<ApiCall>();
    public List<CallCondition> Conditions { get; set; } = new List<CallCondition>();
    public CallProperties Properties { get; set; } = new CallProperties();
    public string DevicesAlias { get; set; } = "";
    public FSharpOption<Guid> OriginalId { get; set; }
    public List<CallSubmodelProperty> CallsDescriptors { get; set; } = new List<CallSubmodelProperty>();
}

/// <summary>An I/O tag bound to an ApiCall.</summary>
[Serializable]
public class IOTag
{
    public IOTag()
    {
    }

    public IOTag(string name, string address, string description)
    {
        Name = name;
        Address = address;
        Description = description;
    }

    public string Name { get; set; } = "";
    public string Address { get; set; } = "";
    public string Description { get; set; } = "";
    public IOTagDataType DataType { get; set; } = IOTagDataType.BOOL;
}

/// <summary>A use of an ApiDef by a call (ParentId = call), with its I/O tags and value specs.</summary>
[Serializable]
public class ApiCall : DsChild
{
    public FSharpOption<Guid> ApiDefId { get; set; }
    public FSharpOption<IOTag> InTag { get; set; }
    public FSharpOption<IOTag> OutTag { get; set; }
    public ValueSpec InputSpec { get; set; } = ValueSpec.UndefinedValue;
    public ValueSpec OutputSpec { get; set; } = ValueSpec.UndefinedValue;
}

public enum ArrowType
{
    Start = 0,
    Reset = 1,
    StartReset = 2,
    ResetReset = 3
}

/// <summary>The ends and type shared by both kinds of arrow.</summary>
[Serializable]
public abstract class ArrowBase : DsChild
{
    protected ArrowBase()
    {
    }

    protected ArrowBase(Guid parentId, Guid sourceId, Guid targetId, ArrowType arrowType)
    {
        ParentId = parentId;
        SourceId = sourceId;
        TargetId = targetId;
        ArrowType = arrowType;
    }

    public Guid SourceId { get; set; }
    public Guid TargetId { get; set; }
    public ArrowType ArrowType { get; set; }
}

/// <summary>An arrow between two works of one system (ParentId = system).</summary>
[Serializable]
public class ArrowBetweenWorks : ArrowBase
{
    public ArrowBetweenWorks()
    {
    }

    public ArrowBetweenWorks(Guid parentId, Guid sourceId, Guid targetId, ArrowType arrowType)
        : base(parentId, sourceId, targetId, arrowType)
    {
    }
}

/// <summary>An arrow between two calls of one work (ParentId = work).</summary>
[Serializable]
public class ArrowBetweenCalls : ArrowBase
{
    public ArrowBetweenCalls()
    {
    }

    public ArrowBetweenCalls(Guid parentId, Guid sourceId, Guid targetId, ArrowType arrowType)
        : base(parentId, sourceId, targetId, arrowType)
    {
    }
}

/// <summary>Call type for inter-node communication (Function, API, AsyncAPI).</summary>
public enum CallType
{
    Function = 0,
    API = 1,
    AsyncAPI = 2
}

public enum ConditionType
{
    Auto = 0,
    Common = 1,
    Active = 2
}

public enum CallConditionType
{
    Auto = 0,
    Common = 1,
    Active = 2
}

// The aspect settings classes that the submodel unions name and no file defines. No caller reads
// a member of them yet.
[Serializable] public class MonitoringSystemProperties : PropertiesBase<MonitoringSystemProperties> { }
[Serializable] public class MaintenanceSystemProperties : PropertiesBase<MaintenanceSystemProperties> { }
[Serializable] public class CostAnalysisSystemProperties : PropertiesBase<CostAnalysisSystemProperties> { }
[Serializable] public class QualitySystemProperties : PropertiesBase<QualitySystemProperties> { }
[Serializable] public class HMISystemProperties : PropertiesBase<HMISystemProperties> { }
[Serializable] public class ControlWorkProperties : CommonWorkProperties<ControlWorkProperties> { }
[Serializable] public class MaintenanceWorkProperties : CommonWorkProperties<MaintenanceWorkProperties> { }
[Serializable] public class CostAnalysisWorkProperties : CommonWorkProperties<CostAnalysisWorkProperties> { }
[Serializable] public class QualityWorkProperties : CommonWorkProperties<QualityWorkProperties> { }
[Serializable] public class LoggingCallProperties : CommonCallProperties<LoggingCallProperties> { }
[Serializable] public class CostAnalysisCallProperties : CommonCallProperties<CostAnalysisCallProperties> { }
