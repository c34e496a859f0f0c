using System.Reflection;

[assembly: AssemblyTitle("BELVINOR.00")]
[assembly: AssemblyProduct("BELVINOR.00")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
