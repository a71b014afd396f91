using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GARTATRO
{
    /// <summary>
    /// Usage figures the web console records for the installer and updater (for example the number
    /// of assets), kept as "name=value" lines in App_Data/UsageStatistics.txt.
    /// </summary>
    public static class UsageStatistics
    {
        private static readonly object FileLock = new object();

        /// <summary>
        /// Sets one figure, replacing an earlier value of the same name.
        /// </summary>
        public static void Store(string name, string value)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "App_Data/UsageStatistics.txt";
            lock (FileLock)
            {
                var lines = File.Exists(path) ? File.ReadAllLines(path).Where(l => !l.StartsWith(name + "=")).ToList() : new List<string>();
                lines.Add(name + "=" + value);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, lines);
            }
        }
    }
}
