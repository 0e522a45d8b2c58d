using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Peltemex.Editor
{
    /// <summary>
    /// Helper functions for project preset mappings.
    /// Presets are stored as "presetName:systemType" lines in PresetSystemTypesStorage.
    /// </summary>
    [RequireQualifiedAccess]
    public static class ProjectPropertiesHelper
    {
        /// <summary>
        /// Get all preset-to-systemType mappings from ProjectProperties.
        /// Returns the stored "presetName:systemType" entries, trimmed.
        /// </summary>
        public static string[] getPresetSystemTypes(Peltemex.Core.ProjectProperties props)
        {
            // A missing value and an empty string both yield an empty array.
            FSharpOption<string> stored = props.PresetSystemTypesStorage;
            if (stored == null || string.Equals(stored.Value, ""))
                return Array.Empty<string>();

            // Splits on '\n' only. Trim then removes a trailing '\r'. A line of only spaces
            // becomes "" and is kept, for example "a:X\n \nb:Y" gives ["a:X", "", "b:Y"].
            var entries = stored.Value.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            var result = new string[entries.Length];
            for (int i = 0; i < entries.Length; i++)
                result[i] = entries[i].Trim();
            return result;
        }

        /// <summary>
        /// Get system Type for a given preset.
        /// Returns None if preset not found.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1 })]
        public static FSharpOption<string> getSystemTypeForPreset(string presetName, Peltemex.Core.ProjectProperties props)
        {
            // The first entry that starts with "presetName:" wins. Entries are already trimmed, so
            // leading spaces do not block a match.
            var found = ArrayModule.TryFind<string>(new PresetEntryMatcher(presetName), getPresetSystemTypes(props));
            if (found == null) return null;
            var entry = found.Value;
            // The type is the text between the first and second ':'. For example, "p:A:B" gives
            // "A".
            var parts = entry.Split(':');
            return FSharpOption<string>.Some(parts.Length >= 2 ? parts[1] : "ROBOT");
        }

        /// <summary>
        /// Returns the mappings with the entry for the given preset replaced,
        /// or added first if it doesn't exist.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        public static string[] setSystemTypeForPreset(string presetName, string systemType, Peltemex.Core.ProjectProperties props)
        {
            // Drops every entry for this preset, including duplicates, and puts the new one first.
            // Nothing is written back to props, so the caller must store the result.
            var mappings = getPresetSystemTypes(props);
            var filtered = ArrayModule.Filter<string>(new ExcludesPresetEntry(presetName), mappings);
            return ArrayModule.Append<string>(new[] { presetName + ":" + systemType }, filtered);
        }

        /// <summary>
        /// Store the mappings back as "\n"-joined lines; an empty array stores None.
        /// </summary>
        public static void setPresetSystemTypes(Peltemex.Core.ProjectProperties props, string[] mappings)
        {
            props.PresetSystemTypesStorage = mappings == null || mappings.Length == 0 ? null : FSharpOption<string>.Some(string.Join("\n", mappings));
        }

        /// <summary>
        /// The ':' added to the prefix keeps "arm" from matching "arm2:X".
        /// </summary>
        [Serializable]
        internal sealed class PresetEntryMatcher : FSharpFunc<string, bool>
        {
            public string presetName;

            [System.Diagnostics.DebuggerNonUserCode]
            internal PresetEntryMatcher(string presetName)
            {
                this.presetName = presetName;
            }

            public override bool Invoke(string entry)
            {
                return entry.StartsWith(presetName + ":");
            }
        }

        /// <summary>
        /// The same prefix rule as PresetEntryMatcher, negated. The two must stay in step, or
        /// setSystemTypeForPreset leaves entries that getSystemTypeForPreset still finds.
        /// </summary>
        [Serializable]
        internal sealed class ExcludesPresetEntry : FSharpFunc<string, bool>
        {
            public string presetName;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ExcludesPresetEntry(string presetName)
            {
                this.presetName = presetName;
            }

            public override bool Invoke(string e)
            {
                return !e.StartsWith(presetName + ":");
            }
        }
    }
}
