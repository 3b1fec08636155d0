// Stand-in for ndisrd.sys, the WinPkFilter network filter driver: a file that only carries the
// driver's file version (OLD: 3.2.7.1, the build Windows may still have; else 3.2.8.0, NAT32's).
using System.Reflection;

#if OLD
[assembly: AssemblyFileVersion("3.2.7.1")]
#else
[assembly: AssemblyFileVersion("3.2.8.0")]
#endif
