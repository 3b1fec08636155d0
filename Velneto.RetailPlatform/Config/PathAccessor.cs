using System;
using System.IO;

namespace Velneto.RetailPlatform.Config
{
    /// <summary>
    /// Makes the platform's relative file names (spec files, data stores) full paths, relative to the program's folder.
    /// </summary>
    public static class PathAccessor
    {
        public static string Qualify(string path)
        {
            return Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }
}
