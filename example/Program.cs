using System;
using System.IO;
using System.Linq;
using bitcasaViewer;

namespace example
{
    /// <summary>
    /// Uses the back end as the viewer does: logs in, shows the profile, lists the Infinite Drive,
    /// uploads the file named by the first argument into it, lists it again and downloads the
    /// file back to the path named by the second argument.
    /// </summary>
    static class Program
    {
        const string drivepath = @"\Bitcasa Infinite Drive";

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: example <local file to upload> <path to download it to>");
                return 2;
            }
            var server = new BitcasaServer();
            bool loggedin = server.login();
            Console.WriteLine("login: " + (loggedin ? "ok" : "refused"));
            if (!loggedin) return 1;
            Console.WriteLine("display name: " + server.GetUserProfile["result"]["display_name"].GetString());

            server.loadDir(@"\", null);
            var drive = server.loadDir(drivepath, null);
            List(server);

            Console.WriteLine("upload " + args[0]);
            bool uploaded = server.upload(drive, args[0], v => Console.WriteLine("  " + v + "%"));
            Console.WriteLine("upload: " + (uploaded ? "ok" : "failed"));
            server.reloadDir(drivepath, null);
            List(server);

            var file = server.listChild(drivepath).First(x => x.name == Path.GetFileName(args[0]));
            bool downloaded = server.download(file, args[1], null);
            Console.WriteLine("download to " + args[1] + ": " + (downloaded ? "ok" : "failed"));
            return uploaded && downloaded ? 0 : 1;
        }

        static void List(BitcasaServer server)
        {
            Console.WriteLine(drivepath + ":");
            foreach (var item in server.listChild(drivepath))
            {
                Console.WriteLine("  " + item.name + (item.category == "folders" ? @"\" : "  " + item.size + " bytes"));
            }
        }
    }
}
