using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyCompany ("")]
[assembly: AssemblyProduct ("")]
[assembly: AssemblyVersion ("0.0.0.0")]
[assembly: AssemblyCopyright ("")]
[assembly: AssemblyTrademark ("")]
