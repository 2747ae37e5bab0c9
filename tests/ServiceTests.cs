using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BitcasaDLL;
using bitcasaViewer;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace bitcasaViewer.Tests
{
    /// <summary>
    /// BitcasaServer's service operations, against a fresh stand-in of the service on a free port.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        readonly WebApplication service;
        /// <summary>
        /// A new empty folder for each test; it holds the local files to upload and the downloads,
        /// and Dispose deletes it along with its contents.
        /// </summary>
        readonly string tempdir = Directory.CreateTempSubdirectory().FullName;
        readonly BitcasaWrapper wrapper = new BitcasaWrapper();
        readonly BitcasaServer server;
        readonly BitcasaFileInfo drive;

        public ServiceTests()
        {
            Environment.SetEnvironmentVariable("BITCASA_ACCESS_TOKEN", "test-token");
            // Port 0 makes the host choose a free port, so the real address is known only after
            // StartAsync, from service.Urls.
            service = StorageService.Program.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            service.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("BITCASA_API_URL", service.Urls.First());
            // The maps are static and survive between tests, so they are cleared before the root
            // is loaded again.
            BitcasaFileInfo.clearDictionary();
            server = new BitcasaServer();
            server.loadDir(@"\", null);
            drive = BitcasaFileInfo.dirTree[@"\Bitcasa Infinite Drive"];
        }

        public void Dispose()
        {
            service.StopAsync().GetAwaiter().GetResult();
            wrapper.Dispose();
            Directory.Delete(tempdir, true);
        }

        /// <summary>
        /// The names that the service lists in a folder, sorted.
        /// </summary>
        string[] Names(string path)
        {
            // Asks the service directly through the wrapper, not the cache, so the result shows
            // what is stored and not what BitcasaFileInfo remembers.
            var items = wrapper.ListFolder(path)["result"]["items"];
            return Enumerable.Range(0, (int)items.size).Select(i => items.Items((ulong)i)["name"].GetString()).OrderBy(n => n).ToArray();
        }

        string LocalFile(string name, string text)
        {
            string path = Path.Combine(tempdir, name);
            File.WriteAllText(path, text);
            return path;
        }

        BitcasaFileInfo Folder(BitcasaFileInfo parent, string name)
        {
            wrapper.AddFolder(parent.path, name);
            // Without this reload the parent would stay cached as already loaded, and the dirTree
            // lookup below would not find the new folder.
            server.reloadDir(parent.fullpath, null);
            return BitcasaFileInfo.dirTree[parent.fullpath + @"\" + name];
        }

        BitcasaFileInfo Uploaded(BitcasaFileInfo parent, string name, string text)
        {
            wrapper.UploadFile(parent.path, LocalFile(name, text), pos => { });
            server.reloadDir(parent.fullpath, null);
            return BitcasaFileInfo.dirTree[parent.fullpath + @"\" + name];
        }

        [Fact]
        public void LoginTakesOnlyTheServiceToken()
        {
            // The service captured "test-token" when it was built, so changing the variable now
            // only changes the token a new client sends. The empty token fails the service's
            // IsNullOrEmpty check, and "wrong" fails the comparison; the next test's constructor
            // sets "test-token" again.
            Assert.True(server.login());
            foreach (string token in new[] { "wrong", "" })
            {
                Environment.SetEnvironmentVariable("BITCASA_ACCESS_TOKEN", token);
                Assert.False(new BitcasaServer().login());
            }
        }

        [Fact]
        public void ProfileShowsTheNameAndTheBytesStored()
        {
            Uploaded(drive, "a.txt", "12345");
            var result = server.GetUserProfile["result"];
            Assert.Equal(Environment.UserName, result["display_name"].GetString());
            // Used bytes are the sum of the data lengths in the tree: "12345" is 5 bytes, and the
            // folders add 0.
            Assert.Equal(5, result["storage"]["used"].GetInteger());
        }

        [Fact]
        public void LoadDirCachesChildrenUntilReloadDir()
        {
            wrapper.AddFolder(drive.path, "A");
            var progress = new List<int>();
            // A is added on the service before the first load of the drive, so this load must
            // fetch it; the test expects progress reports of 50, 75 and 100.
            Assert.Same(drive, server.loadDir(drive.fullpath, progress.Add));
            Assert.Equal(new[] { 50, 75, 100 }, progress);
            var a = BitcasaFileInfo.dirTree[@"\Bitcasa Infinite Drive\A"];
            Assert.Equal(a.fullpath, BitcasaFileInfo.PathDirMap[a.path]);
            Assert.True(BitcasaFileInfo.dirLoaded[drive.fullpath]);
            Assert.Same(a, BitcasaFileInfo.BitcasaDrive[@"\Bitcasa Infinite Drive\A"]);

            wrapper.AddFolder(drive.path, "B");
            // The trailing backslash must still match the cached drive, so B stays unseen until
            // reloadDir fetches the folder again.
            server.loadDir(drive.fullpath + @"\", null);
            Assert.False(BitcasaFileInfo.dirTree.ContainsKey(@"\Bitcasa Infinite Drive\B"));
            server.reloadDir(drive.fullpath, null);
            Assert.True(BitcasaFileInfo.dirTree.ContainsKey(@"\Bitcasa Infinite Drive\B"));
        }

        [Fact]
        public void ListChildGivesTheDirectChildrenOnly()
        {
            var a = Folder(drive, "A");
            Folder(a, "B");
            Uploaded(drive, "c.txt", "c");
            Assert.Equal(new[] { "A", "c.txt" }, server.listChild(drive.fullpath).Select(x => x.name).OrderBy(n => n));
            // A sibling whose name starts with the folder's, and one that differs only in case.
            Uploaded(Folder(drive, "A2"), "x.txt", "x");
            Uploaded(Folder(drive, "a"), "b2.txt", "b");
            Uploaded(a, "c.txt", "c");
            // Ordinal order puts the upper-case "B" before "c.txt".
            Assert.Equal(new[] { "B", "c.txt" }, server.listChild(a.fullpath).Select(x => x.name).OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void LoadAllCachesEveryDepth()
        {
            Uploaded(Folder(Folder(drive, "A"), "B"), "deep.txt", "d");
            server.loadALL(null);
            Assert.True(server.loadall_flag);
            foreach (string key in new[] { @"\Bitcasa Infinite Drive", @"\Bitcasa Infinite Drive\A", @"\Bitcasa Infinite Drive\A\B", @"\Bitcasa Infinite Drive\A\B\deep.txt" })
            {
                // All depths are expected in dirLoaded after loadALL, down to the file deep.txt
                // itself.
                Assert.True(BitcasaFileInfo.dirLoaded[key]);
            }
        }

        [Fact]
        public void UploadPutsTheFileOnTheService()
        {
            var progress = new List<int>();
            // 300000 bytes, so that the upload can report progress more than once.
            Assert.True(server.upload(drive, LocalFile("up.bin", new string('u', 300000)), progress.Add));
            Assert.Equal(100, progress.Last());
            // OrderBy is stable, so the list equals its sorted copy only if the progress values
            // never go down.
            Assert.Equal(progress.OrderBy(v => v), progress);
            Assert.Equal(new[] { "up.bin" }, Names(drive.path));
        }

        [Fact]
        public void DownloadWritesTheServiceBytes()
        {
            var file = Uploaded(drive, "down.bin", new string('d', 200000));
            string local = Path.Combine(tempdir, "back.bin");
            var progress = new List<int>();
            Assert.True(server.download(file, local, progress.Add));
            Assert.Equal(File.ReadAllBytes(Path.Combine(tempdir, "down.bin")), File.ReadAllBytes(local));
            Assert.Equal(100, progress.Last());
            // The drive is a folder, so a download of it is expected to fail.
            Assert.False(server.download(drive, local, null));
        }

        [Fact]
        public void RenameRenamesOnTheServiceAndInTheCache()
        {
            var file = Uploaded(drive, "old.txt", "o");
            Assert.True(server.rename(file, "new.txt", null));
            Assert.Equal(new[] { "new.txt" }, Names(drive.path));
            Assert.True(BitcasaFileInfo.dirTree.ContainsKey(@"\Bitcasa Infinite Drive\new.txt"));
            Assert.False(BitcasaFileInfo.dirTree.ContainsKey(@"\Bitcasa Infinite Drive\old.txt"));
            // The service refuses an empty filename with 400, so rename must return false.
            Assert.False(server.rename(file, "", null));
        }

        [Fact]
        public void MoveItemPutsFoldersAndFilesUnderTheTarget()
        {
            var target = Folder(drive, "target");
            var folder = Folder(drive, "sub");
            var file = Uploaded(drive, "m.txt", "m");
            Assert.True(server.moveitem(new[] { folder, file }, target, null));
            Assert.Equal(new[] { "target" }, Names(drive.path));
            Assert.Equal(new[] { "m.txt", "sub" }, Names(target.path));
            Assert.True(BitcasaFileInfo.dirTree.ContainsKey(@"\Bitcasa Infinite Drive\target\sub"));
            // After the move, the cache must hold sub only at its new path.
            Assert.False(BitcasaFileInfo.dirTree.ContainsKey(@"\Bitcasa Infinite Drive\sub"));
        }

        [Fact]
        public void CopyItemCopiesTheSubtreeAndKeepsTheOriginal()
        {
            var target = Folder(drive, "target");
            var folder = Folder(drive, "sub");
            Uploaded(folder, "inner.txt", "i");
            Assert.True(server.copyitem(new[] { folder }, target, null));
            Assert.Equal(new[] { "sub", "target" }, Names(drive.path));
            var copy = BitcasaFileInfo.dirTree[@"\Bitcasa Infinite Drive\target\sub"];
            // The service's copy gives every copied node a new key, so the copy has its own
            // service path, and its listing below comes from the copied subtree.
            Assert.NotEqual(folder.path, copy.path);
            Assert.Equal(new[] { "inner.txt" }, Names(copy.path));
            Assert.Contains(folder.name, server.listChild(drive.fullpath).Select(x => x.name));
        }

        [Fact]
        public void MkDirMakesAFolderAndRefusesBadInput()
        {
            Assert.True(server.mkDir(drive, "made", null));
            Assert.Equal(new[] { "made" }, Names(drive.path));
            Assert.False(server.mkDir(drive, "", null));
            // The service looks up the parent only as a folder, so a file as parent gives 404 and
            // mkDir returns false.
            Assert.False(server.mkDir(Uploaded(drive, "f.txt", "f"), "x", null));
        }

        [Fact]
        public void DeleteItemRemovesFromTheServiceAndTheCache()
        {
            var folder = Folder(drive, "gone");
            var file = Uploaded(drive, "gone.txt", "g");
            Assert.True(server.deleteitem(new[] { folder, file }, null));
            Assert.Empty(Names(drive.path));
            Assert.False(BitcasaFileInfo.dirTree.ContainsKey(folder.fullpath));
            Assert.False(BitcasaFileInfo.dirTree.ContainsKey(file.fullpath));
            // The file is already gone from the service, which answers 404, so a second delete
            // must return false.
            Assert.False(server.deleteitem(new[] { file }, null));
        }
    }
}
