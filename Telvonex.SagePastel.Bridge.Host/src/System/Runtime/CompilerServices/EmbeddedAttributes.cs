// The target framework doesn't expose these attributes publicly, so they are
// declared here for the compiler to recognise.

using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declared locally because the target framework lacks it; only the compiler reads it, so keep
    /// one per module.
    /// </summary>
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;

        public RefSafetyRulesAttribute(int version) { Version = version; }
    }
}

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Lets the compiler recognise embedded attribute types.
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute { }
}
