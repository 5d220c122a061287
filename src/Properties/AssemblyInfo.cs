// Assembly attributes: the version the login window shows (V1.6.6) and the copyright that the about page reads.
using System.Reflection;

[assembly: AssemblyTitle("SoldeMex")]
[assembly: AssemblyProduct("SoldeMex")]
[assembly: AssemblyCopyright("Copyright © SoldeMex")]
[assembly: AssemblyVersion("1.6.6.0")]
[assembly: AssemblyFileVersion("1.6.6.0")]
