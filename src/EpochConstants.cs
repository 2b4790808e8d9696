using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
[GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.9.50.28654")]
internal static class EpochConstants
{
    internal static readonly DateTime BuildTimestamp = new DateTime(639209941290000000L, DateTimeKind.Utc);

    internal static readonly DateTime CommitTimestamp = BuildTimestamp;
}
