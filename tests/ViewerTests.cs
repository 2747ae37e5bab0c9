/*
 * Checks the viewer's pieces without a service: JSON answers read through jsonitemWrapper, the
 * display trees that BitcasaFileInfo and the older FileInfo build from service items, mount-point
 * path mapping, the local ListDir order, millisecond times and disposal of BitcasaWrapper. Each
 * tree test clears the static maps first and feeds the drive before its children, because a
 * child's full path is found through its parent's entry.
 */
using System;
using System.IO;
using System.Linq;
using BitcasaDLL;
using bitcasaViewer;
using Xunit;
using ViewerFileInfo = bitcasaViewer.FileInfo;

// The item maps of BitcasaFileInfo and FileInfo are static: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace bitcasaViewer.Tests
{
    public class ViewerTests
    {
        static json_objectWrapper Item(string name, string path, string mount = null)
        {
            // The strings are pasted in without escaping, so names and paths given here must not
            // contain quotes or backslashes; a null mount is written as JSON null.
            return (json_objectWrapper)jsonitemWrapper.Parse("{\"category\":\"folders\",\"name\":\"" + name + "\",\"path\":\"" + path
                + "\",\"id\":null,\"size\":0,\"mount_point\":" + (mount == null ? "null" : "\"" + mount + "\"") + "}");
        }

        [Fact]
        public void JsonItemsReadAServiceAnswer()
        {
            // 9007199254740993 is 2^53 + 1, which a double can't hold (it rounds to 2^53), so the
            // check below passes only if GetInteger does not read the double that Build stores.
            var answer = jsonitemWrapper.Parse("{\"result\":{\"items\":[{\"name\":\"a.txt\",\"size\":9007199254740993,"
                + "\"mtime\":1500.5,\"mirrored\":true,\"incomplete\":false,\"id\":null}]},\"error\":null}");
            Assert.False(answer.IsError);
            var items = answer["result"]["items"];
            Assert.Equal(1UL, items.size);
            var item = items.Items(0);
            Assert.Equal("a.txt", item["name"].GetString());
            Assert.Equal(9007199254740993L, item["size"].GetInteger());
            Assert.Equal(1500.5, item["mtime"].GetDouble());
            Assert.True(item["mirrored"].GetBool());
            Assert.False(item["incomplete"].GetBool());
            // A JSON null id reads as the empty string.
            Assert.Equal("", item["id"].GetString());
            Assert.Equal(jsonitem.itemtype.item_null, item["missing"].type);
            // A string has no members and an object has no elements, so both fall to the base
            // accessors, which answer a null item.
            Assert.Equal(jsonitem.itemtype.item_null, item["name"]["x"].type);
            Assert.Equal(jsonitem.itemtype.item_null, item.Items(0).type);

            Assert.True(jsonitemWrapper.Parse("{\"result\":null,\"error\":{\"code\":404,\"message\":\"no such path\"}}").IsError);
        }

        [Fact]
        public void GetItemBuildsTheDisplayTree()
        {
            BitcasaFileInfo.clearDictionary();
            // Mount point "" marks the Infinite Drive, which takes its name under the root.
            var drive = BitcasaFileInfo.GetItem(Item("Bitcasa Infinite Drive", "/d1", ""), "");
            var docs = BitcasaFileInfo.GetItem(Item("docs", "/d1/f2"), "");
            // An explicit parent path with a trailing backslash is used in place of the PathDirMap
            // lookup.
            var named = BitcasaFileInfo.GetItem(Item("x", "/d1/f2/g3"), @"\Bitcasa Infinite Drive\docs\");
            Assert.Equal(@"\Bitcasa Infinite Drive", drive.fullpath);
            Assert.Equal(@"\Bitcasa Infinite Drive\docs", docs.fullpath);
            Assert.Same(named, BitcasaFileInfo.dirTree[@"\Bitcasa Infinite Drive\docs\x"]);
            Assert.Equal(docs.fullpath, BitcasaFileInfo.PathDirMap["/d1/f2"]);
            // A folder fed in from a listing counts as not yet loaded until its own contents are
            // fetched.
            Assert.False(BitcasaFileInfo.dirLoaded[docs.fullpath]);
            // An item whose parent was never cached comes back blank.
            Assert.Null(BitcasaFileInfo.GetItem(Item("lost", "/nowhere/h4"), "").name);
        }

        [Fact]
        public void OlderFileInfoBuildsTheSameTree()
        {
            ViewerFileInfo.clearDictionary();
            ViewerFileInfo.GetItem(Item("Bitcasa Infinite Drive", "/d1", ""), "");
            var docs = ViewerFileInfo.GetItem(Item("docs", "/d1/f2"), "");
            Assert.Equal(@"\Bitcasa Infinite Drive\docs", docs.fullpath);
            Assert.Same(docs, ViewerFileInfo.dirTree[docs.fullpath]);
            // The parent of "/d1/f2/g3" is "/d1/f2", returned as its full path with a trailing
            // backslash.
            Assert.Equal(@"\Bitcasa Infinite Drive\docs\", ViewerFileInfo.pathtoparent("/d1/f2/g3"));
            Assert.Equal(@"\top", ViewerFileInfo.GetItem(Item("top", "/t5")).fullpath);
        }

        [Fact]
        public void DrivePathForEachKindOfRootAndLocalInfoKept()
        {
            BitcasaFileInfo.clearDictionary();
            var drive = BitcasaFileInfo.GetItem(Item("Bitcasa Infinite Drive", "/d1", ""), "");
            BitcasaFileInfo.GetItem(Item("Docs", "/m2", "%%%HOME%%%/Bitcasa/Work/Docs"), "");
            BitcasaFileInfo.GetItem(Item("Photos", "/m3", "C:/Users/me/Photos"), "");
            Assert.Equal(@"\Bitcasa Infinite Drive", BitcasaFileInfo.fullpathToBitcasaPath(@"\Bitcasa Infinite Drive"));
            Assert.Equal(@"\Bitcasa Infinite Drive\a\b", BitcasaFileInfo.fullpathToBitcasaPath(@"\Bitcasa Infinite Drive\a\b"));
            // The Docs mount maps below the Infinite Drive by the part of its mount point after
            // "Bitcasa", giving \Work\Docs.
            Assert.Equal(@"\Bitcasa Infinite Drive\Work\Docs\a", BitcasaFileInfo.fullpathToBitcasaPath(@"\Docs\a"));
            Assert.Equal(@"\Photos\a", BitcasaFileInfo.fullpathToBitcasaPath(@"\Photos\a"));
            // A root that no cached item names maps to the empty string.
            Assert.Equal("", BitcasaFileInfo.fullpathToBitcasaPath(@"\Unknown\a"));

            drive.localinfo = new ListLocalBitcasa();
            var reloaded = BitcasaFileInfo.GetItem(Item("Bitcasa Infinite Drive", "/d1", ""), "");
            // Feeding the same item again keeps the local info already attached to the cached
            // item.
            Assert.Same(drive.localinfo, reloaded.localinfo);
        }

        [Fact]
        public void ListDirPutsFoldersBeforeTheirContentsAndFilesLast()
        {
            string root = Directory.CreateTempSubdirectory().FullName;
            try
            {
                Directory.CreateDirectory(Path.Combine(root, "b"));
                File.WriteAllText(Path.Combine(root, "b", "inner.txt"), "abc");
                File.WriteAllText(Path.Combine(root, "a.txt"), "hello");
                var list = LocalFileInfo.ListDir(root);
                Assert.Equal(new[] { Path.Combine(root, "b"), Path.Combine(root, "b", "inner.txt"), Path.Combine(root, "a.txt") },
                    list.Select(x => x.name));
                // Folders count 0 bytes; "abc" and "hello" are 3 and 5 bytes.
                Assert.Equal(new long[] { 0, 3, 5 }, list.Select(x => x.size));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void TimesAreMillisecondsSinceTheUnixEpoch()
        {
            var day = new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc);
            string shown = day.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
            // One day after the epoch: 86400 s × 1000 = 86400000 ms.
            Assert.Equal(86400000, BitcasaFileInfo.DateTimeTomtime(day));
            Assert.Equal(86400000, ViewerFileInfo.DateTimeTomtime(day));
            Assert.Equal(shown, BitcasaFileInfo.mtimeToString(86400000));
            Assert.Equal(shown, ViewerFileInfo.mtimeToString(86400000));
        }

        [Fact]
        public void WrapperAllocatesAndReleasesItsNativeObject()
        {
            var wrapper = new BitcasaWrapper();
            wrapper.Dispose();
            // A second Dispose must be harmless.
            wrapper.Dispose();
        }
    }
}
