/*
 * Creates a randomly named folder under the temp path and returns only the folder name, not the
 * full path, so callers must combine it with the temp path again.
 */
using System;
using System.IO;

namespace CentralServer.Utils
{
    public static class Path
    {
        /// <summary>
        /// Retorna um diretorio temporario randomico
        /// </summary>
        /// <returns></returns>
        public static String GetTempDirectory()
        {
            String tmpDirectory = System.IO.Path.GetRandomFileName();
            Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), tmpDirectory));
            return tmpDirectory;
        }

    }
}
