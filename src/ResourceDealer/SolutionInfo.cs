using System.Reflection;

[assembly: AssemblyCompany("ALSATO")]
[assembly: AssemblyTrademark("1.0")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.2.0.2560")]
[assembly: AssemblyFileVersion("1.2.0.0")]
