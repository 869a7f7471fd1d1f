namespace System.Runtime.CompilerServices;

/// <summary>Lets the compiler emit init-only setters on net48 (the Contracts assembly keeps its own copy internal).</summary>
internal static class IsExternalInit
{
}
