using System;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Store;

namespace Peltemex.Editor;

/// <summary>One selected entity of the editor: its id and its kind.</summary>
public sealed record SelectionKey(Guid id, EntityKind entityKind);

/// <summary>One ApiDef of a device system, offered in a dropdown as "device.apiDef".</summary>
public sealed record DeviceApiDefOption(Guid apiDefId, string deviceName, string apiDefName);

/// <summary>One work offered in a dropdown.</summary>
public sealed record WorkDropdownItem(Guid Id, string Name, FSharpOption<string> FlowName);

/// <summary>One row of the bulk work-duration table.</summary>
public sealed record WorkDurationBatchRow(Guid WorkId, string SystemName, string FlowName, string WorkName, int PeriodMs, bool HasApiCalls);

/// <summary>One row of the bulk ApiCall IO table; DeviceName is the ApiDef name, as the find-by-names search matches it.</summary>
public sealed record ApiCallIOBatchRow(Guid CallId, Guid ApiCallId, string FlowName, string WorkName, string CallName, string DeviceName,
                                       string InAddress, string InSymbol, string OutAddress, string OutSymbol);

/// <summary>The panel view of one ApiDef: the fields its edit sets.</summary>
public sealed record ApiDefPanelItem(Guid Id, string Name, ApiDefActionType ActionType, FSharpOption<Guid> TxGuid, FSharpOption<Guid> RxGuid);

/// <summary>The panel view of one ApiCall of a Call, with its ApiDef as "device.apiDef" ("" when it has none).</summary>
public sealed record CallApiCallPanelItem(Guid ApiCallId, string Name, FSharpOption<Guid> ApiDefId, string ApiDefLabel,
                                          FSharpOption<IOTag> InTag, FSharpOption<IOTag> OutTag);

/// <summary>What an Authoring setter changed.</summary>
public abstract record EditorEvent
{
    public static EditorEvent NewWorkPropsChanged(Guid item) => new WorkPropsChanged(item);
    public static EditorEvent NewCallPropsChanged(Guid item) => new CallPropsChanged(item);

    public sealed record WorkPropsChanged(Guid Item) : EditorEvent;
    public sealed record CallPropsChanged(Guid Item) : EditorEvent;
}

/// <summary>The contact a condition leaf stands for in the ladder: normally open/closed or an edge.</summary>
public enum ContactKind
{
    NormallyOpen = 0,
    NormallyClosed = 1,
    RisingEdge = 2,
    FallingEdge = 3
}
