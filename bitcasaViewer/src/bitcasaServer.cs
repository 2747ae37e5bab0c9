/*
 * Wraps a BitcasaWrapper client and keeps BitcasaFileInfo's static cache in step with server
 * operations. The cache is filled either one folder at a time by loadDir, guarded by dirLoaded, or
 * all at once by loadALL from a recursive listing. listChild then reads a folder's direct children
 * back out of dirTree. Rename, move, copy, mkdir and delete call the server, drop affected keys
 * from dirTree, and mostly reload a folder so entries return from fresh listings. Progress is
 * reported through the delegate as percentages.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

using BitcasaDLL;

namespace bitcasaViewer
{
    class BitcasaServer
    {
        /// <summary>
        /// Set to true only by loadALL, after the full listing is cached; nothing in this class
        /// clears it.
        /// </summary>
        public bool loadall_flag { get; protected set; }

        public jsonitemWrapper GetUserProfile
        {
            get
            {
                return bitcasa.GetUserProfile();
            }
        }

        BitcasaWrapper bitcasa = new BitcasaWrapper();

        public bool login()
        {
            return bitcasa.prepare();
        }

        /// <summary>
        /// Receives a percentage; upload can also pass a negative value through unchanged.
        /// </summary>
        public delegate void delegateProgressBar(int v);

        /// <summary>
        /// 指定されたパスのデータを更新する
        /// </summary>
        /// <param name="fullpath"></param>
        /// <returns></returns>
        public BitcasaFileInfo reloadDir(string fullpath, delegateProgressBar callback)
        {
            // Monitor locks are reentrant, so taking this lock here, again in loadDir and again in
            // GetItem on the same thread does not block.
            lock (typeof(BitcasaFileInfo))
            {
                // Trimming matches pathtoparent's output to dirTree keys: "\Docs\" becomes
                // "\Docs", and the root's "\" becomes "", which is why clearDictionary registers
                // "".
                fullpath = fullpath.TrimEnd('\\');
                // Only the flag is reset; existing child keys are not removed, so callers delete
                // stale keys from dirTree themselves.
                BitcasaFileInfo.dirLoaded[fullpath] = false;
                return loadDir(fullpath, callback);
            }
        }
        /// <summary>
        /// 指定されたパスのデータを取得する
        /// </summary>
        /// <param name="fullpath"></param>
        /// <returns></returns>
        public BitcasaFileInfo loadDir(string fullpath, delegateProgressBar callback)
        {
            lock (typeof(BitcasaFileInfo))
            {
                fullpath = fullpath.TrimEnd('\\');
                // The folder must already be cached by GetItem or be the root, otherwise the
                // dictionary lookup throws.
                BitcasaFileInfo target = BitcasaFileInfo.dirTree[fullpath];

                if (!BitcasaFileInfo.dirLoaded[fullpath])
                {
                    if (callback != null) callback(50);
                    var responceinfo = bitcasa.ListFolder(target.path);
                    if (callback != null) callback(75);

                    // Marked loaded only after ListFolder has returned, so a failed request leaves
                    // the folder to be fetched again.
                    BitcasaFileInfo.dirLoaded[fullpath] = true;

                    var itemlist = responceinfo["result"]["items"];
                    for (ulong i = 0; i < itemlist.size; i++)
                    {
                        var item = itemlist.Items(i);
                        // With an empty parent, GetItem resolves each child's parent through
                        // PathDirMap, which works because this folder was registered when it was
                        // itself listed.
                        BitcasaFileInfo.GetItem(item as json_objectWrapper, "");
                    }
                }
                if (callback != null) callback(100);
                return target;
            }
        }

        public void loadALL(delegateProgressBar callback)
        {
            lock (typeof(BitcasaFileInfo))
            {
                BitcasaFileInfo.clearDictionary();

                if (callback != null) callback(25);
                var responceinfo = bitcasa.ListFolder("/", true);
                var itemlist = responceinfo["result"]["items"];
                if (callback != null) callback(75);

                // The root is marked loaded under both keys it is cached under.
                BitcasaFileInfo.dirLoaded[""] = true;
                BitcasaFileInfo.dirLoaded["\\"] = true;

                // Every item is marked loaded because the recursive listing already includes its
                // children. GetItem resolves parents through PathDirMap, so an item met before its
                // parent comes back as GetItem's blank object.
                for (ulong i = 0; i < itemlist.size; i++)
                {
                    var item = itemlist.Items(i);

                    var target = BitcasaFileInfo.GetItem(item as json_objectWrapper, "");

                    BitcasaFileInfo.dirLoaded[target.fullpath] = true;
                }
                loadall_flag = true;
                if (callback != null) callback(100);
            }
        }

        /// <summary>
        /// 指定されたパス直下のデータを取得する
        /// </summary>
        /// <param name="parentpath"></param>
        /// <returns></returns>
        public BitcasaFileInfo[] listChild(string parentpath)
        {
            ArrayList list = new ArrayList();
            lock (typeof(BitcasaFileInfo))
            {
                // dirTree keys are ordinal-sorted, so all keys that start with parentpath and its
                // separator form one run; SkipWhile and TakeWhile read only that run.
                string prefix = parentpath.TrimEnd('\\') + "\\";
                var items = BitcasaFileInfo.dirTree
                    .SkipWhile(x => !x.Key.StartsWith(prefix, StringComparison.Ordinal))
                    .TakeWhile(x => x.Key.StartsWith(prefix, StringComparison.Ordinal));
                foreach (var item in items)
                {
                    // Example: for "\Docs" the prefix is "\Docs\". The key "\Docs\a" is kept,
                    // while "\Docs\a\b" still holds a backslash after the prefix and is a
                    // grandchild.
                    if (item.Key != parentpath && item.Key.Substring(prefix.Length).IndexOf('\\') < 0)
                    {
                        list.Add(item.Value);
                    }
                }
            }
            // Order follows dirTree's ordinal key order.
            return (BitcasaFileInfo[])list.ToArray(typeof(BitcasaFileInfo));
        }

        public bool download(BitcasaFileInfo target, string localfilename, delegateProgressBar callback)
        {
            // An entry without an id, such as the root or a blank one, is refused without
            // contacting the server.
            if (target.id == "")
            {
                return false;
            }
            var filesize = target.size;

            var result = bitcasa.DownloadFile(target.id, localfilename, filesize,
                pos =>
                {
                    if (callback != null)
                    {
                        Console.Error.WriteLine("pos:" + pos);
                        Console.Error.WriteLine("size:" + filesize);
                        // Bytes so far against the cached size: 512 of 1024 reports 50.
                        callback((int)(100.0 * pos / filesize));
                    }
                }
                );
            return result;
        }

        public bool upload(BitcasaFileInfo targetdir, string localfilename, delegateProgressBar callback)
        {
            if (callback != null) callback(0);
            if (targetdir.path == "")
            {
                return false;
            }

            // Starts at 1 and grows to the largest position seen, so the first report counts as
            // the total and later ones as bytes remaining. First pos 1000 gives 0%; pos 250 then
            // gives 75%.
            long filesize = 1;
            var result = bitcasa.UploadFile(targetdir.path, localfilename,
                pos =>
                {
                    if (callback != null)
                    {
                        if (pos >= 0 && filesize < pos)
                        {
                            filesize = pos;
                        }
                        // Negative values skip the percentage math.
                        if (pos < 0)
                        {
                            callback((int)pos);
                        }
                        else
                        {
                            callback((int)(100.0 * (filesize - pos) / filesize));
                        }
                    }
                }
                );

            return result;
        }

        public bool rename(BitcasaFileInfo target, string newname, delegateProgressBar callback)
        {
            bool bResult = true;
            if (callback != null) callback(0);
            if (newname == "")
            {
                return false;
            }
            if (callback != null) callback(25);
            // Folders and files use different server calls, chosen by category.
            if (target.category == "folders")
            {
                bResult = bitcasa.RenameFolder(target.path, newname);
            }
            else
            {
                bResult = bitcasa.RenameFile(target.path, newname);
            }
            // The old name's key is removed because a reload adds the new name but never deletes
            // the old one.
            lock (typeof(BitcasaFileInfo))
            {
                BitcasaFileInfo.dirTree.Remove(target.fullpath);
            }
            if (callback != null) callback(50);
            // Reloads the parent found from the old server path; this happens whether or not the
            // rename succeeded.
            reloadDir(BitcasaFileInfo.pathtoparent(target.path), null);
            if (callback != null) callback(100);
            return bResult;
        }

        public bool moveitem(BitcasaFileInfo[] oldpaths, BitcasaFileInfo newpath, delegateProgressBar callback)
        {
            bool bResult = true;
            // Starts at 25, and each item adds 50 divided by the item count with integer division.
            // For 3 items that is 16 each, reaching 73 before the final 100; an empty array never
            // reaches the division.
            int totalv = 25;
            if (callback != null) callback(totalv);
            if (newpath.path == "")
            {
                return false;
            }
            foreach (var oldpath in oldpaths)
            {
                if (oldpath.category == "folders")
                {
                    bResult = bitcasa.MoveFolder(oldpath.path, newpath.path, oldpath.name);
                }
                else
                {
                    bResult = bitcasa.MoveFile(oldpath.path, newpath.path, oldpath.name);
                }
                // Stops at the first failure: earlier items stay moved and false is returned.
                if (!bResult) break;
                lock (typeof(BitcasaFileInfo))
                {
                    BitcasaFileInfo.dirTree.Remove(oldpath.fullpath);
                }
                if (callback != null) callback(totalv += (50 / oldpaths.Length));
            }
            // Only the destination is reloaded; the sources' folders just lose the moved keys.
            reloadDir(newpath.fullpath, null);
            if (callback != null) callback(100);
            return bResult;
        }
        public bool copyitem(BitcasaFileInfo[] oldpaths, BitcasaFileInfo newpath, delegateProgressBar callback)
        {
            bool bResult = true;
            int totalv = 25;
            if (callback != null) callback(totalv);
            if (newpath.path == "")
            {
                return false;
            }
            foreach (var oldpath in oldpaths)
            {
                if (oldpath.category == "folders")
                {
                    bResult = bitcasa.CopyFolder(oldpath.path, newpath.path, oldpath.name);
                }
                else
                {
                    bResult = bitcasa.CopyFile(oldpath.path, newpath.path, oldpath.name);
                }
                if (!bResult) break;
                lock (typeof(BitcasaFileInfo))
                {
                    // The source stays on the server after a copy; its cache entry is dropped here
                    // and comes back when its folder is reloaded below.
                    BitcasaFileInfo.dirTree.Remove(oldpath.fullpath);
                }
                reloadDir(BitcasaFileInfo.pathtoparent(oldpath.path), null);
                if (callback != null) callback(totalv += (50 / oldpaths.Length));
            }
            reloadDir(newpath.fullpath, null);
            if (callback != null) callback(100);
            return bResult;
        }

        public bool mkDir(BitcasaFileInfo targetdir, string newname, delegateProgressBar callback)
        {
            if (callback != null) callback(0);
            bool bResult = true;
            if (newname == "")
            {
                return false;
            }
            // Only entries with category "folders" can take a new folder, so the root built by
            // clearDictionary, whose category is null, is refused.
            if (targetdir.category != "folders")
            {
                return false;
            }
            if (callback != null) callback(25);
            bResult = bitcasa.AddFolder(targetdir.path, newname);
            if (callback != null) callback(50);
            lock (typeof(BitcasaFileInfo))
            {
                reloadDir(BitcasaFileInfo.pathtoparent(targetdir.path), null);
            }
            if (callback != null) callback(100);
            return bResult;
        }

        public bool deleteitem(BitcasaFileInfo[] targets, delegateProgressBar callback)
        {
            bool bResult = true;
            int totalv = 25;
            if (callback != null) callback(totalv);
            foreach (var target in targets)
            {
                if (target.category == "folders")
                {
                    bResult = bitcasa.DeleteFolder(target.path);
                }
                else
                {
                    bResult = bitcasa._DeleteFile(target.path);
                }
                // Stops at the first failure, leaving earlier deletions in effect.
                if (!bResult) break;
                lock (typeof(BitcasaFileInfo))
                {
                    // Only the item's own key is removed, and no folder is reloaded afterward.
                    BitcasaFileInfo.dirTree.Remove(target.fullpath);
                }
                if (callback != null) callback(totalv += (50 / targets.Length));
            }
            if (callback != null) callback(100);
            return bResult;
        }
    }
}
