/*
 * Flattens a local directory tree into one list of entries with absolute path, byte length and
 * timestamps, with ListDir recursing into each subdirectory as it meets it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace bitcasaViewer
{
    class LocalFileInfo
    {
        /// <summary>
        /// Absolute path taken from FullName, not a path relative to the walked root.
        /// </summary>
        public string name;
        public long size;
        public DateTime CreationTime;
        public DateTime LastWriteTime;

        /// <summary>
        /// Depth-first walk: each directory is listed before its own contents, and files come after
        /// all subdirectories. Files carry their length; directory entries keep size 0.
        /// </summary>
        public static List<LocalFileInfo> ListDir(string rootdir)
        {
            var result = new List<LocalFileInfo>();
            foreach (var path in Directory.GetDirectories(rootdir))
            {
                LocalFileInfo item = new LocalFileInfo();
                DirectoryInfo di = new DirectoryInfo(path);
                item.name = di.FullName;
                item.CreationTime = di.CreationTime;
                item.LastWriteTime = di.LastWriteTime;
                result.Add(item);
                // Recursion is given the absolute path just stored. The root passed in is never
                // added itself, and an exception from listing any subdirectory ends the whole
                // walk.
                result.AddRange(ListDir(item.name));
            }
            foreach (var path in Directory.GetFiles(rootdir))
            {
                LocalFileInfo item = new LocalFileInfo();
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                item.name = fi.FullName;
                item.size = fi.Length;
                item.CreationTime = fi.CreationTime;
                item.LastWriteTime = fi.LastWriteTime;
                result.Add(item);
            }
            return result;
        }
    }
}
