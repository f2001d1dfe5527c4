// No assembly info is generated (AssemblyInformation.cs carries it), so the tests' access to the
// internal Strings and AssemblyInformation classes is granted here.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AeccWindows.Tests")]
