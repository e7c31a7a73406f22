using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("timaya")]
[assembly: AssemblyDescription("Programs astronomical time-switch devices")]
[assembly: AssemblyCompany("Timer")]
[assembly: AssemblyProduct("Astro Timer")]
[assembly: AssemblyCopyright("Copyright (c) Timer")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Timer.Tests")]
