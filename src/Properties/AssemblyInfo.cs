using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("JalmeRia")]
[assembly: AssemblyDescription("Speicher und Timer für das Lauflicht MT4007")]
[assembly: AssemblyCompany("Ixbevo")]
[assembly: AssemblyProduct("JalmeRia")]
[assembly: AssemblyCopyright("Copyright © Ixbevo")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
