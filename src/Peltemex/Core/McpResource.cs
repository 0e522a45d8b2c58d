/*
 * Describes what AI assistants are offered over MCP: resources addressed by URI that each expose
 * one spec type, and prompt templates whose placeholders are filled from a list of typed
 * parameters. A prompt parameter is a plain class held inside a prompt spec, not a spec itself.
 */
using System;

namespace Peltemex.Core
{
    [Serializable]
    public class McpResourceSpec : SpecBase<McpResourceSpec>
    {
        /// <summary>MCP resource URI (e.g. 'peltemex://equipment/{id}'). Required.</summary>
        public string Uri { get; set; }
        public string DisplayName { get; set; }
        public string MimeType { get; set; }
        /// <summary>Name of the spec type this resource exposes.</summary>
        public string TargetSpecType { get; set; }
        public string Description { get; set; }
    }

    [Serializable]
    public class McpPromptParameter
    {
        public string Name { get; set; }
        /// <summary>'string', 'int', 'bool', 'enum:Value1|Value2'.</summary>
        public string DataType { get; set; }
        public bool Required { get; set; }
        public string Description { get; set; }
    }

    [Serializable]
    public class McpPromptSpec : SpecBase<McpPromptSpec>
    {
        /// <summary>MCP prompt name (e.g. 'troubleshoot-equipment'). Required.</summary>
        public string PromptName { get; set; }
        public string DisplayName { get; set; }
        /// <summary>Template body with parameter placeholders like '{equipmentId}'.</summary>
        public string Template { get; set; }
        /// <summary>
        /// Each entry declares one parameter the template can take, and carries its own Required
        /// flag.
        /// </summary>
        public McpPromptParameter[] Parameters { get; set; }
        public string Description { get; set; }
    }
}
