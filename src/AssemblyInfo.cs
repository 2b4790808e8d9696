[assembly: System.Reflection.AssemblyVersion("1.1.411.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Program.Tests")]
