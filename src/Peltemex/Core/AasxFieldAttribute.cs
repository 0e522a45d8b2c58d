using System;

namespace Peltemex.Core
{
    /// <summary>
    /// Names the AASX property a member is exported under. The name is fixed text, independent of
    /// the member's own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AasxFieldAttribute : Attribute
    {
        public AasxFieldAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
