/*
 * Starts a new process whose file name is the given path, without keeping the Process object.
 */
using System.Diagnostics;

namespace BravoNor.Utilities
{
    public static class OpenDirectory
    {
        public static void AtPath(string path)
        {
            new Process
            {
                StartInfo = { FileName = path }
            }.Start();
        }
    }
}
