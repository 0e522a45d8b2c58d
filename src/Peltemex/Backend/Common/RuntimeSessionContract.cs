/*
 * Checks a runtime command against the current session identity and returns an F# option that
 * holds a reject reason, or None when the command is accepted. The checks run in a fixed order,
 * and the first failing field sets the reason: session present, session id, model hash,
 * generation, then mode.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

public static class RuntimeCommandRejectReason
{
    public const string MissingSession = "missing-session";
    public const string SessionMismatch = "session-mismatch";
    public const string ModelHashMismatch = "model-hash-mismatch";
    public const string GenerationMismatch = "generation-mismatch";
    public const string ModeMismatch = "mode-mismatch";
}

public static class RuntimeSessionContract
{
    public static FSharpOption<string> tryRejectCommand(RuntimeSessionIdentity current, RuntimeCommandEnvelope command)
    {
        // A null or blank current session rejects every command, even one whose fields match.
        if (current is null || string.IsNullOrWhiteSpace(current.SessionId))
        {
            return FSharpOption<string>.Some(RuntimeCommandRejectReason.MissingSession);
        }

        if (command is null || !string.Equals(command.SessionId, current.SessionId, StringComparison.Ordinal))
        {
            return FSharpOption<string>.Some(RuntimeCommandRejectReason.SessionMismatch);
        }

        if (!string.Equals(command.ModelHash, current.ModelHash, StringComparison.Ordinal))
        {
            return FSharpOption<string>.Some(RuntimeCommandRejectReason.ModelHashMismatch);
        }

        if (command.Generation != current.Generation)
        {
            return FSharpOption<string>.Some(RuntimeCommandRejectReason.GenerationMismatch);
        }

        // Only the mode is compared ignoring case, so "Live" matches "live"; session ids and model
        // hashes must match case-sensitively.
        if (!string.Equals(command.Mode, current.Mode, StringComparison.OrdinalIgnoreCase))
        {
            return FSharpOption<string>.Some(RuntimeCommandRejectReason.ModeMismatch);
        }

        // Null is F# None, which means the command is accepted.
        return null;
    }
}
