/*
 * Keeps a process-wide cache of remote Bitcasa listings in static sorted dictionaries, each
 * touched under a lock on the type. GetItem turns one JSON listing entry into an object, builds
 * its display path from its parent's display path, and registers it in all four maps. When no
 * parent is given, the parent is found by looking up the entry's server path in PathDirMap.
 * clearDictionary, also run by the static constructor, resets the maps to just the root entry.
 * Helpers convert display paths to drive paths and millisecond Unix times to and from DateTime.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BitcasaDLL;

namespace bitcasaViewer
{
    public class BitcasaFileInfo
    {
        /// <summary>
        /// Keyed by display path (parentpath + name). The ordinal comparer keeps every key that
        /// shares a prefix in one contiguous run, which listChild relies on.
        /// </summary>
        public static System.Collections.Generic.SortedDictionary<
            string, BitcasaFileInfo> dirTree;
        /// <summary>
        /// Maps a server path such as "/abc" to that entry's display path, so pathtoparent can turn
        /// a child's server path into its parent's display path.
        /// </summary>
        public static System.Collections.Generic.SortedDictionary<
            string, string> PathDirMap;
        /// <summary>
        /// True once a folder's children have been fetched, letting loadDir skip the server.
        /// </summary>
        public static System.Collections.Generic.SortedDictionary<
            string, bool> dirLoaded;
        /// <summary>
        /// Keyed by fullpathToBitcasaPath of each entry, so a re-read entry can inherit localinfo
        /// from the one it replaces.
        /// </summary>
        public static System.Collections.Generic.SortedDictionary<
            string, BitcasaFileInfo> BitcasaDrive;

        /// <summary>
        /// Ends with a backslash, so fullpath is a plain concatenation, e.g. "\Docs\" + "a.txt".
        /// </summary>
        public string parentpath;
        public ListLocalBitcasa localinfo;
        //==================
        // json parameters
        //==================
        public string category;
        public string name;
        /// <summary>
        /// Milliseconds since the Unix epoch, as mtimeToString reads it.
        /// </summary>
        public double mtime;
        public double ctime;
        public double birth_time;
        public string path;
        public int type;
        public string mount_point;
        public bool mirrored;
        public string origin_device;
        public string origin_device_id;
        public string sync_type;
        public string manifest_name;
        public string id;
        public bool incomplete;
        public long size;
        //===================

        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static void clearDictionary()
        {
            dirTree.Clear();
            PathDirMap.Clear();
            dirLoaded.Clear();
            BitcasaDrive.Clear();
            //
            // Bitcasaドライブのルート
            //
            BitcasaFileInfo drive = new BitcasaFileInfo();
            // With parentpath null, the root's fullpath is just "\". It is also stored under "",
            // the key reloadDir produces after trimming "\".
            drive.name = @"\";
            drive.path = @"/";
            dirTree[drive.fullpath] = drive;
            dirTree[""] = drive;
            // Top-level server paths like "/abc" cut to "" at their last slash, so these entries
            // make pathtoparent return "\" for them.
            PathDirMap[""] = "";
            PathDirMap["/"] = "";
            dirLoaded[""] = false;
            dirLoaded[@"\"] = false;
        }

        public string fullpath
        {
            get
            {
                return parentpath + name;
            }
        }
        static BitcasaFileInfo()
        {
            dirTree = new System.Collections.Generic.SortedDictionary<
                string, BitcasaFileInfo>(StringComparer.Ordinal);
            PathDirMap = new System.Collections.Generic.SortedDictionary<
                string, string>();
            dirLoaded = new System.Collections.Generic.SortedDictionary<
                string, bool>();
            BitcasaDrive = new System.Collections.Generic.SortedDictionary<
                string, BitcasaFileInfo>();
            clearDictionary();
        }
        /// <summary>
        /// 親ディレクトリのRootからパスを計算
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string pathtoparent(string path)
        {
            string result;
            lock (typeof(BitcasaFileInfo))
            {
                // Example: "/abc/def" cuts to "/abc", which maps to e.g. "\abc" and gives "\abc\".
                // The path must contain '/' and its parent must already be mapped, otherwise an
                // exception propagates.
                var bitcasapath = path.Substring(0, path.LastIndexOf('/'));
                result = PathDirMap[bitcasapath] + "\\";
            }
            return result;
        }
        /// <summary>
        /// BitcasaNetDriveのファイルへのパスに変換
        /// </summary>
        /// <param name="fullpath"></param>
        /// <returns></returns>
        public static string fullpathToBitcasaPath(string fullpath)
        {
            lock (typeof(BitcasaFileInfo))
            {
                // Splits off the top-level segment: "\Drive\a\b" gives root "\Drive" and remainder
                // "\a\b". A bare "\Drive" has no later backslash, so it becomes the root with an
                // empty remainder.
                var rootindex = fullpath.IndexOf(@"\", 1);
                string root = fullpath.Substring(0, rootindex < 0 ? 0 : rootindex);
                string relativepath = fullpath.Substring(root.Length);
                if (root == "")
                {
                    root = relativepath;
                    relativepath = "";
                }
                BitcasaFileInfo drive;
                // The top-level entry decides the mapping for everything below it; an unknown one
                // yields "", as does an empty mount_point.
                if (!dirTree.TryGetValue(root, out drive))
                {
                    return "";
                }
                if (drive.name == "Bitcasa Infinite Drive")
                {
                    return relativepath == "" ? @"\Bitcasa Infinite Drive" : @"\Bitcasa Infinite Drive" + relativepath;
                }
                    
                if (drive.mount_point.IndexOf("%%%HOME%%%/Bitcasa") == 0)
                {
                    // Mount points under the home Bitcasa marker are rebased onto the Infinite
                    // Drive, with '/' turned into '\'.
                    return @"\Bitcasa Infinite Drive" + drive.mount_point.Substring("%%%HOME%%%/Bitcasa".Length).Replace('/', '\\') + relativepath;
                }
                if (drive.mount_point != "")
                {
                    return @"\" + drive.name + relativepath;
                }
                return "";
            }
        }
        /// <summary>
        /// JSONデータからBitcasaFileInfoの情報を取得する
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public static BitcasaFileInfo GetItem(json_objectWrapper Item, string parent)
        {
            try
            { 
                BitcasaFileInfo target = new BitcasaFileInfo();
                // An empty parent means deriving it from the server path; the one-argument
                // overload passes "\" for top-level entries.
                target.parentpath = parent == "" ? pathtoparent(Item["path"].GetString()) : parent;
                target.category = Item["category"].GetString();
                target.name = Item["name"].GetString();
                target.mtime = Item["mtime"].GetDouble();
                target.ctime = Item["ctime"].GetDouble();
                target.birth_time = Item["birth_time"].GetDouble();
                target.path = Item["path"].GetString();
                target.type = (int)Item["type"].GetDouble();
                target.mount_point = Item["mount_point"].GetString();
                target.mirrored = Item["mirrored"].GetBool();
                target.origin_device = Item["origin_device"].GetString();
                target.origin_device_id = Item["origin_device_id"].GetString();
                target.sync_type = Item["sync_type"].GetString();
                target.manifest_name = Item["manifest_name"].GetString();
                target.id = Item["id"].GetString();
                target.incomplete = Item["incomplete"].GetBool();
                target.size = Item["size"].GetInteger();
                lock (typeof(BitcasaFileInfo))
                {
                    dirTree[target.fullpath] = target;
                    PathDirMap[target.path] = target.fullpath;
                    dirLoaded[target.fullpath] = false;
                    BitcasaFileInfo sameitem;
                    // The entry already under the same drive key is read before being overwritten,
                    // so its localinfo carries over on reload.
                    if (BitcasaDrive.TryGetValue(fullpathToBitcasaPath(target.fullpath), out sameitem))
                    {
                        target.localinfo = sameitem.localinfo;
                    }
                    BitcasaDrive[fullpathToBitcasaPath(target.fullpath)] = target;
                }
                return target;
            }
            catch
            {
                // Any failure, such as a missing JSON field or an unmapped parent, yields a blank
                // object instead of an exception.
                return new BitcasaFileInfo();
            }
        }

        public static BitcasaFileInfo GetItem(json_objectWrapper Item)
        {
            return GetItem(Item, @"\");
        }

        public static string mtimeToString(double mtime)
        {
            return UnixEpoch.AddMilliseconds(mtime).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
        }

        public static double DateTimeTomtime(DateTime t)
        {
            // Inverse of mtimeToString: the local time is converted to UTC before measuring from
            // the epoch.
            return t.ToUniversalTime().Subtract(UnixEpoch).TotalMilliseconds;
        }
    }
}
