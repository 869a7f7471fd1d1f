namespace System.Runtime.CompilerServices;

/// <summary>
/// Support type required by the C# compiler for init-only properties
/// when targeting .NET Standard 2.0.
/// </summary>
internal record IsExternalInit;
