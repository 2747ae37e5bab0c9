/*
 * Keeps a process-wide index of remote entries parsed from JSON items. Each entry is stored under
 * a display path (parent path plus name, backslash-separated), its remote slash path is mapped to
 * that display path, and it is marked not loaded. When no parent is given, the parent is found
 * through the remote path, so a parent's entry must be added before its children. Times are
 * milliseconds since the Unix epoch.
 */
using System;
using System.Collections.Generic;

using BitcasaDLL;

namespace bitcasaViewer
{
    class FileInfo
    {
        public static SortedDictionary<String,FileInfo> dirTree;//реализация дерева
        public static SortedDictionary<String, String> PathDirMap;//соответствует достижимости через родителя
        public static SortedDictionary<String, bool> dirLoaded;//загружен ли
        public String parentpath;
        public String fullpath
        {
            get { return parentpath + name; }
        }
		
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        static FileInfo()
        {
            dirTree = new SortedDictionary<String, FileInfo>();
            PathDirMap = new SortedDictionary<String, String>();
            dirLoaded = new SortedDictionary<String, bool>();
            clearDictionary();
        }

        /// <summary>
        /// Resets the maps to a root entry that can be reached by both "\\" and "", and marks both
        /// keys not loaded.
        /// </summary>
        public static void clearDictionary() {
            dirTree.Clear();
            PathDirMap.Clear();
            FileInfo rootdir = new FileInfo();
            rootdir.name = "\\";
            rootdir.path = "/";
            dirTree[rootdir.fullpath] = rootdir;
            dirTree[""] = rootdir;
            PathDirMap[""] = "";
            PathDirMap["/"] = "";
            dirLoaded[""] = false;
            dirLoaded["\\"] = false;
        }

        /// <summary>
        /// For "/a/b", the prefix "/a" is looked up and a backslash is appended. For "/b", the
        /// empty prefix maps to "", which gives "\\". A path without '/' makes Substring throw.
        /// </summary>
        public static String pathtoparent(String path) { //из /qqq?pass=w/e вычленяем пару дир: / /qqq   а (через мапу) выдаем         / \qqq
            String path2 = path.Substring(0, path.LastIndexOf('/'));
            return PathDirMap[path2] + "\\";
        }

        public String category;
        public String name;
        public double mtime;
        public String path;
        public int type;
        public String mount_point;
        public bool mirrored;
        public String origin_device;
        public String origin_device_id;
        public String sync_type;
        public String manifest_name;
        public String id;
        public bool incomplete;
        public Int64 size;

    
        public static FileInfo GetItem(json_objectWrapper Item, String parent)
        {
            FileInfo fi = new FileInfo();
            // An empty parent means the parent is derived from the item's remote path.
            fi.parentpath = parent == "" ? pathtoparent(Item["path"].GetString()) : parent ;
            fi.category = Item["category"].GetString();
            fi.name = Item["name"].GetString();
            fi.mtime = Item["mtime"].GetDouble();
            fi.path = Item["path"].GetString();
            fi.type = (int)Item["type"].GetDouble();
            fi.mount_point = Item["mount_point"].GetString();
            fi.mirrored = Item["mirrored"].GetBool();
            fi.origin_device = Item["origin_device"].GetString();
            fi.origin_device_id = Item["origin_device_id"].GetString();
            fi.sync_type = Item["sync_type"].GetString();
            fi.manifest_name = Item["manifest_name"].GetString();
            fi.id = Item["id"].GetString();
            fi.incomplete = Item["incomplete"].GetBool();
            fi.size = Item["size"].GetInteger();
            // A second item with the same display path replaces the first in all three maps.
            dirTree[fi.fullpath] = fi;
            PathDirMap[fi.path] = fi.fullpath;
            dirLoaded[fi.fullpath] = false;
            return fi;
        }

        public static FileInfo GetItem(json_objectWrapper Item)
        {
	    return GetItem(Item, "\\"); // root dir
        }

        /// <summary>
        /// The value 0 gives 1970/01/01 00:00:00 UTC, shown in local time.
        /// </summary>
        public static String mtimeToString(double mtime)
        {
            return UnixEpoch.AddMilliseconds(mtime).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
        }

        public static double DateTimeTomtime(DateTime t)
        {
            // Inverse of mtimeToString: converts to UTC, then counts milliseconds from the epoch.
            return t.ToUniversalTime().Subtract(UnixEpoch).TotalMilliseconds;
        }
    }
}
