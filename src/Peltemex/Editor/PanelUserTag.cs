using System;
using System.Collections.Generic;
using Peltemex.Core;
using static Peltemex.Core.LoggingHelpers;
using Peltemex.Store;
using Queries = Peltemex.Store.DsQuery;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Peltemex.Editor.StoreAuthoring;

namespace Peltemex.Editor;

/// <summary>The UI projection of one structured UserTag: owning system, its position in the system's
/// <c>UserTags</c> list, and the tag's name, log level, address and value type as strings
/// (see <see cref="UserTagHelpers.valueTypeToString"/>).</summary>
public sealed record ProjectUserTagRow(
    Guid SystemId, string SystemName, int Index,
    string Name, string LogLevel, string Address, string ValueType);

/// <summary>PanelUserTag operations.</summary>
public static class PanelUserTagOps
{
    public static FSharpList<ProjectUserTagRow> projectUserTagRows(Project project, DsStore store) =>
        ListModule.Collect<DsSystem, ProjectUserTagRow>(
            FuncConvert.FromFunc<DsSystem, FSharpList<ProjectUserTagRow>>(s => userTagRowsOf(s)),
            Queries.projectSystemsOf(project.Id, store));

    /// <summary>All UserTag rows of one system. <c>Index</c> is the row's position in the system's
    /// <c>UserTags</c> list — the address to mutate by.</summary>
    public static FSharpList<ProjectUserTagRow> userTagRowsOf(DsSystem sys)
    {
        var props = sys.GetLoggingProperties();
        // Reading never creates LoggingProperties. A system without them contributes no rows.
        if (props == null) return FSharpList<ProjectUserTagRow>.Empty;
        var p = props.Value;
        // MapIndexed numbers entries before Choose drops the unparseable ones. Index therefore
        // stays the raw position in UserTags, and row indices can have gaps.
        return SeqModule.ToList(SeqModule.Choose<FSharpOption<ProjectUserTagRow>, ProjectUserTagRow>(
            FuncConvert.FromFunc<FSharpOption<ProjectUserTagRow>, FSharpOption<ProjectUserTagRow>>(x => x),
            SeqModule.MapIndexed<string, FSharpOption<ProjectUserTagRow>>(
                FuncConvert.FromFunc<int, string, FSharpOption<ProjectUserTagRow>>((i, encoded) =>
            {
                var parsed = UserTagHelpers.parse(encoded);
                // A null option is None, so this entry yields no row.
                if (parsed == null) return null;          // unparseable row
                var tag = parsed.Value;
                return FSharpOption<ProjectUserTagRow>.Some(new ProjectUserTagRow(
                    sys.Id, sys.Name, i, tag.Name, UserTagHelpers.logLevelToString(tag.LogLevel),
                    tag.TagAddress, UserTagHelpers.valueTypeToString(tag.ValueType)));
            }), p.UserTags)));
    }

    // --- Mutations (all edits in tracked mutations) ----------------------------

    // Create the LoggingProperties on the system if absent and return them.
    public static LoggingSystemProperties ensureLoggingProps(DsSystem s)
    {
        // Only addUserTag calls this. Edit, remove and the wizard path leave a system without
        // LoggingProperties unchanged.
        return UserTagStore.ensureLoggingProps(s);
    }

    /// <summary>Append a UserTag. Returns the 0-based index of the appended row.</summary>
    public static int addUserTag(DsStore store, Guid systemId, string name, string logLevel, string tagAddress, string valueType)
    {
        // Stays -1 if the mutation action never runs.
        var newIndex = -1;
        trackMutate<DsSystem>(store, store.Systems, systemId, FuncConvert.FromAction<DsSystem>(sys =>
        {
            var props = ensureLoggingProps(sys);
            var tag = new UserTag(
                name, UserTagHelpers.parseLogLevel(logLevel), tagAddress, UserTagHelpers.parseValueType(valueType), UserTagMatchOp.Changed, "");
            props.UserTags.Add(UserTagHelpers.format(tag));
            // Read right after Add, so this is the new entry's position, e.g. 3 existing tags give
            // index 3.
            newIndex = props.UserTags.Count - 1;
        }));
        return newIndex;
    }

    /// <summary>Replace the UserTag at <c>index</c> with the given fields. Returns false when the system
    /// has no logging properties or the index is out of range.</summary>
    public static bool editUserTag(DsStore store, Guid systemId, int index,
                                   string name, string logLevel, string tagAddress, string valueType)
    {
        var ok = false;
        trackMutate<DsSystem>(store, store.Systems, systemId, FuncConvert.FromAction<DsSystem>(sys =>
        {
            var props = sys.GetLoggingProperties();
            // The bound is the raw UserTags count, including unparseable entries, matching the
            // Index carried by rows.
            if (props != null && index >= 0 && index < props.Value.UserTags.Count)
            {
                var tag = new UserTag(
                    name, UserTagHelpers.parseLogLevel(logLevel), tagAddress, UserTagHelpers.parseValueType(valueType), UserTagMatchOp.Changed, "");
                props.Value.UserTags[index] = UserTagHelpers.format(tag);
                ok = true;
            }
        }));
        return ok;
    }

    // Remove one UserTag in its own tracked mutation; an out-of-range index is ignored.
    public static bool removeUserTag(DsStore store, Guid systemId, int index)
    {
        var ok = false;
        trackMutate<DsSystem>(store, store.Systems, systemId, FuncConvert.FromAction<DsSystem>(sys =>
        {
            var props = sys.GetLoggingProperties();
            if (props != null && index >= 0 && index < props.Value.UserTags.Count)
            {
                // Later entries shift down by one, so indices from rows read earlier are stale
                // after this.
                props.Value.UserTags.RemoveAt(index); ok = true;
            }
        }));
        return ok;
    }

    /// <summary>NewProject wizard entry: append the collected tag entries to the system's
    /// <c>UserTags</c> in ONE tracked mutation. Returns the appended count.</summary>
    public static int addWizardUserTags(DsStore store, Guid systemId,
        IReadOnlyList<(string Name, string LogLevel, string TagAddress, string ValueType)> entries)
    {
        var added = 0;
        // All entries are added inside one tracked mutation, so the whole batch is one undoable
        // change. An empty list still returns 0.
        trackMutate<DsSystem>(store, store.Systems, systemId, FuncConvert.FromAction<DsSystem>(sys =>
        {
            var props = sys.GetLoggingProperties();
            // Unlike addUserTag, this does not create LoggingProperties; nothing is appended.
            if (props == null) { added = 0; return; }
            foreach (var (name, logLevel, tagAddress, valueType) in entries)
            {
                var tag = new UserTag(name, UserTagHelpers.parseLogLevel(logLevel), tagAddress,
                                      UserTagHelpers.parseValueType(valueType), UserTagMatchOp.Changed, "");
                props.Value.UserTags.Add(UserTagHelpers.format(tag));
                added++;
            }
        }));
        return added;
    }
}
