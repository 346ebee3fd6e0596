/*
 * Small static helpers that dispose and clear a reference and that locate the folder of the
 * assembly holding this code.
 */
using System;
using System.IO;
using System.Reflection;

namespace Groovefish.Common
{
    public static class Utilities
    {
        public static void SafeDispose<T>(ref T obj) where T : class, IDisposable
        {
            if (obj != null)
            {
                obj.Dispose();
                // Nulls the caller's variable through ref, so a second call does nothing.
                obj = null;
            }
        }

        public static string GetAppPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static string GetImagePath()
        {
            return Path.Combine(GetAppPath(), "Images");
        }
    }
}
