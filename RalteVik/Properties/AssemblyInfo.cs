using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("EML To PST Wizard")]
[assembly: AssemblyDescription("Converts mail files to PST or uploads them to Office 365")]
[assembly: AssemblyCompany("CyvaVex")]
[assembly: AssemblyProduct("RalteVik")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RalteVik.Tests")]
