/*
 * Converts per-tag system ids between strings, where blank means unset, and optional Guids.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

// Empty-string convention: "" means the writing tag has no per-tag system.
public static class TagWriteSystem
{
    public static bool isUnset(string? systemId)
    {
        return string.IsNullOrWhiteSpace(systemId);
    }

    public static FSharpOption<Guid> toGuid(string? systemId)
    {
        if (string.IsNullOrWhiteSpace(systemId)) return null;
        // Non-blank text that doesn't parse also yields None, the same as unset.
        return Guid.TryParse(systemId, out var g) ? FSharpOption<Guid>.Some(g) : null;
    }

    public static string ofGuid(FSharpOption<Guid> systemId)
    {
        // None becomes "", which isUnset treats as unset.
        return systemId is { } g ? g.Value.ToString() : "";
    }
}
