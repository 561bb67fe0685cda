namespace CentralServer.Utils
{
    public static class Path
    {
        /// <summary>
        /// Get a random temp directory for the current user,
        /// and create the directory.
        /// </summary>
        /// <returns></returns>
        public static string GetTempDirectory()
        {
            string rndName = System.IO.Path.GetRandomFileName();
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), rndName));
            return rndName;
        }
    }
}
