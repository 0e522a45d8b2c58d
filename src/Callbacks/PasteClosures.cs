/*
 * Holds F# function objects for pasting copied entities into a DsStore and for reading selection
 * keys. The two Unit actions capture a store and the paste arguments. When invoked, they call
 * DirectPasteOps.pasteFlowToSystem or DirectPasteOps.dispatchPaste and write the new id or ids
 * into an FSharpRef cell that the caller reads afterward. The remaining classes map or test a
 * SelectionKey: they return its id and kind, check that its kind is copyable, or look up its
 * parent id in the store.
 */
namespace Callbacks
{
  using System;
  using Peltemex.Core;
  using Peltemex.Editor;
  using Peltemex.Store;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;

  internal static class PasteClosures
  {
    /// <summary>
    /// Pastes one flow into a target system under a new name when invoked; the name is always
    /// wrapped in Some, so pasteFlowToSystem never gets None from here.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PasteFlowAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      public global::System.Guid targetSystemId;

      public string newFlowName;

      public global::Peltemex.Core.Flow sourceFlow;

      /// <summary>
      /// Overwritten on each invoke with the id pasteFlowToSystem returns; the caller reads it
      /// after the action runs.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpRef<global::System.Guid> pastedId;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PasteFlowAction(global::Peltemex.Store.DsStore store, global::System.Guid targetSystemId, string newFlowName, global::Peltemex.Core.Flow sourceFlow, global::Microsoft.FSharp.Core.FSharpRef<global::System.Guid> pastedId)
      {
        this.store = store;
        this.targetSystemId = targetSystemId;
        this.newFlowName = newFlowName;
        this.sourceFlow = sourceFlow;
        this.pastedId = pastedId;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        pastedId.contents = global::Peltemex.Editor.DirectPasteOps.pasteFlowToSystem(store, sourceFlow, targetSystemId, global::Microsoft.FSharp.Core.FSharpOption<string>.Some(newFlowName));
        return null;
      }
    }

    /// <summary>
    /// Pastes the copied ids into a target entity when invoked, by forwarding everything to
    /// dispatchPaste. The call order differs from the field order: copied kind, ids, then target
    /// kind, target id and pasteIndex.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DispatchPasteAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      public global::Peltemex.Store.EntityKind copiedEntityKind;

      public global::Peltemex.Store.EntityKind targetEntityKind;

      public global::System.Guid targetEntityId;

      /// <summary>
      /// Passed unchanged to dispatchPaste; no range check happens here.
      /// </summary>
      public int pasteIndex;

      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid> ids;

      /// <summary>
      /// Receives the id list dispatchPaste returns, replacing any earlier contents.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid>> pastedIds;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DispatchPasteAction(global::Peltemex.Store.DsStore store, global::Peltemex.Store.EntityKind copiedEntityKind, global::Peltemex.Store.EntityKind targetEntityKind, global::System.Guid targetEntityId, int pasteIndex, global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid> ids, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid>> pastedIds)
      {
        this.store = store;
        this.copiedEntityKind = copiedEntityKind;
        this.targetEntityKind = targetEntityKind;
        this.targetEntityId = targetEntityId;
        this.pasteIndex = pasteIndex;
        this.ids = ids;
        this.pastedIds = pastedIds;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        pastedIds.contents = global::Peltemex.Editor.DirectPasteOps.dispatchPaste(store, copiedEntityKind, ids, targetEntityKind, targetEntityId, pasteIndex);
        return null;
      }
    }

    /// <summary>
    /// Maps a selection key to (id, entityKind), id first.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SelectionKeyToIdAndKind : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Editor.SelectionKey, global::System.Tuple<global::System.Guid, global::Peltemex.Store.EntityKind>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SelectionKeyToIdAndKind()
      {
      }

      public override global::System.Tuple<global::System.Guid, global::Peltemex.Store.EntityKind> Invoke(global::Peltemex.Editor.SelectionKey k)
      {
        return new global::System.Tuple<global::System.Guid, global::Peltemex.Store.EntityKind>(k.id, k.entityKind);
      }

      internal static readonly global::Callbacks.PasteClosures.SelectionKeyToIdAndKind Instance = new global::Callbacks.PasteClosures.SelectionKeyToIdAndKind();
    }

    /// <summary>
    /// True for selection keys whose entity kind PasteResolvers.isCopyableEntityKind accepts; the
    /// key's id is not looked at.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IsCopyableSelection : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Editor.SelectionKey, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IsCopyableSelection()
      {
      }

      public override bool Invoke(global::Peltemex.Editor.SelectionKey k)
      {
        return global::Peltemex.Editor.PasteResolvers.isCopyableEntityKind(k.entityKind);
      }

      internal static readonly global::Callbacks.PasteClosures.IsCopyableSelection Instance = new global::Callbacks.PasteClosures.IsCopyableSelection();
    }

    /// <summary>
    /// Maps a selection key to its entity kind alone.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SelectionKeyEntityKind : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Editor.SelectionKey, global::Peltemex.Store.EntityKind>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SelectionKeyEntityKind()
      {
      }

      public override global::Peltemex.Store.EntityKind Invoke(global::Peltemex.Editor.SelectionKey k)
      {
        return k.entityKind;
      }

      internal static readonly global::Callbacks.PasteClosures.SelectionKeyEntityKind Instance = new global::Callbacks.PasteClosures.SelectionKeyEntityKind();
    }

    /// <summary>
    /// Looks up the parent of the selected entity with StoreHierarchyQueries.parentIdOf, using the
    /// key's kind and id, and returns that option as is, None included.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SelectionParentLookup : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Editor.SelectionKey, global::Microsoft.FSharp.Core.FSharpOption<global::System.Guid>>
    {
      public global::Peltemex.Store.DsStore store;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SelectionParentLookup(global::Peltemex.Store.DsStore store)
      {
        this.store = store;
      }

      public override global::Microsoft.FSharp.Core.FSharpOption<global::System.Guid> Invoke(global::Peltemex.Editor.SelectionKey k)
      {
        return global::Peltemex.Store.StoreHierarchyQueries.parentIdOf(store, k.entityKind, k.id);
      }
    }
  }
}
