/*
 * File-system facts about this computer that the licensing entry points hand to the central server.
 */
using System;
using System.IO;

namespace CentralServer.Utils.ComputerInfo
{
    public class Folder
    {
        /// <summary>
        /// Creation date of the file or folder at the given path.
        /// </summary>
        public DateTime GetCreationDate(string path)
        {
            return Directory.Exists(path) ? Directory.GetCreationTime(path) : File.GetCreationTime(path);
        }
    }
}
