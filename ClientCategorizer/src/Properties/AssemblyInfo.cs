using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("1.2.0.0")]
[assembly: InternalsVisibleTo("Tests")]
