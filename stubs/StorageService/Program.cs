// A stand-in for the storage service that BitcasaWrapper talks to: the service's v1 REST API
// (../shared/protocol.md) on an in-memory tree, for runs and tests on this machine. It accepts only
// the token that BITCASA_ACCESS_TOKEN held when it started.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StorageService
{
    /// <summary>
    /// A folder or file of the tree; its service path is its ancestors' keys and its own.
    /// </summary>
    public class Node
    {
        public string Key = Guid.NewGuid().ToString("N").Substring(0, 12);
        public string Name;
        public string Category;
        public string MountPoint;
        public Node Parent;
        public List<Node> Children = new List<Node>();
        public byte[] Data = new byte[0];
        public long Ctime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public long Mtime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public bool IsFolder { get { return Category == "folders"; } }

        public string Path
        {
            get
            {
                if (Parent == null) return "/";
                return (Parent.Parent == null ? "" : Parent.Path) + "/" + Key;
            }
        }

        public IEnumerable<Node> Subtree()
        {
            foreach (Node child in Children)
            {
                yield return child;
                foreach (Node below in child.Subtree()) yield return below;
            }
        }

        public Node Copy()
        {
            Node copy = new Node { Name = Name, Category = Category, MountPoint = MountPoint, Data = Data };
            foreach (Node child in Children) copy.Attach(child.Copy());
            return copy;
        }

        public void Attach(Node child)
        {
            child.Parent?.Children.Remove(child);
            child.Parent = this;
            Children.Add(child);
        }

        public object Item()
        {
            return new
            {
                category = Category,
                name = Name,
                path = Path,
                id = IsFolder ? null : Key,
                type = IsFolder ? 1 : 0,
                size = (long)Data.Length,
                mtime = Mtime,
                ctime = Ctime,
                birth_time = Ctime,
                mount_point = MountPoint,
                mirrored = false,
                origin_device = (string)null,
                origin_device_id = (string)null,
                sync_type = (string)null,
                manifest_name = (string)null,
                incomplete = false
            };
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        public static WebApplication Build(string[] args)
        {
            string token = Environment.GetEnvironmentVariable("BITCASA_ACCESS_TOKEN") ?? "";
            Node root = new Node { Category = "folders" };
            root.Attach(new Node { Name = "Bitcasa Infinite Drive", Category = "folders", MountPoint = "" });

            WebApplication app = WebApplication.CreateBuilder(args).Build();
            app.Use(async (context, next) =>
            {
                string given = context.Request.Query["access_token"];
                if (string.IsNullOrEmpty(given) || given != token)
                {
                    await Error(401, "invalid access token").ExecuteAsync(context);
                    return;
                }
                await next(context);
            });

            app.MapGet("/user/profile", () =>
            {
                lock (root) return Answer(new { display_name = Environment.UserName, storage = new { used = root.Subtree().Sum(n => (long)n.Data.Length) } });
            });

            app.MapGet("/folders/{**path}", (string path, string depth) =>
            {
                lock (root)
                {
                    Node folder = Find(root, path, true);
                    if (folder == null) return Error(404, "folder not found");
                    IEnumerable<Node> items = depth == "0" ? folder.Subtree() : folder.Children;
                    return Answer(new { items = items.Select(n => n.Item()).ToArray() });
                }
            });

            app.MapGet("/files/{id}", (string id) =>
            {
                lock (root)
                {
                    Node file = root.Subtree().FirstOrDefault(n => !n.IsFolder && n.Key == id);
                    if (file == null) return Error(404, "file not found");
                    return Results.Bytes(file.Data, "application/octet-stream", file.Name);
                }
            });

            foreach (string kind in new[] { "folders", "files" })
            {
                app.MapPost("/" + kind + "/{**path}", async (HttpRequest request, string path) =>
                {
                    IFormCollection form = request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
                    string operation = request.Query["operation"];
                    if (!string.IsNullOrEmpty(operation)) lock (root) return Operate(root, operation, form);
                    byte[] data = null;
                    IFormFile upload = form.Files["file"];
                    if (kind == "files" && upload != null)
                    {
                        using (MemoryStream bytes = new MemoryStream())
                        {
                            await upload.CopyToAsync(bytes);
                            data = bytes.ToArray();
                        }
                    }
                    lock (root)
                    {
                        Node folder = Find(root, path, true);
                        if (folder == null) return Error(404, "folder not found");
                        Node added;
                        if (kind == "folders")
                        {
                            if (string.IsNullOrEmpty(form["folder_name"])) return Error(400, "folder_name is missing");
                            added = new Node { Name = form["folder_name"], Category = "folders" };
                        }
                        else
                        {
                            if (data == null) return Error(400, "file is missing");
                            added = new Node { Name = upload.FileName, Category = "other", Data = data };
                        }
                        folder.Attach(added);
                        return Answer(new { items = new[] { added.Item() } });
                    }
                });

                app.MapDelete("/" + kind, async (HttpRequest request) =>
                {
                    IFormCollection form = request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
                    lock (root)
                    {
                        if (string.IsNullOrEmpty(form["path"])) return Error(400, "path is missing");
                        Node target = Find(root, form["path"], false);
                        if (target == null || target == root) return Error(404, "item not found");
                        target.Parent.Children.Remove(target);
                        return Answer(new { items = new[] { target.Item() } });
                    }
                });
            }
            return app;
        }

        /// <summary>
        /// rename, move or copy of the item at form "from"; move and copy put it under "to".
        /// </summary>
        static IResult Operate(Node root, string operation, IFormCollection form)
        {
            string from = form["from"], to = form["to"], name = form["filename"];
            if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(name) || (operation != "rename" && string.IsNullOrEmpty(to)))
            {
                return Error(400, "a form field is missing");
            }
            Node target = Find(root, from, false);
            if (target == null || target == root) return Error(404, "item not found");
            if (operation == "rename")
            {
                target.Name = name;
                target.Mtime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                return Answer(new { items = new[] { target.Item() } });
            }
            Node folder = Find(root, to, true);
            if (folder == null) return Error(404, "folder not found");
            if (operation == "copy") target = target.Copy();
            else if (operation != "move") return Error(400, "unknown operation");
            target.Name = name;
            folder.Attach(target);
            return Answer(new { items = new[] { target.Item() } });
        }

        /// <summary>
        /// The node at a service path ("/", "/a1", "/a1/b2"), or null; with folder, only a folder.
        /// </summary>
        static Node Find(Node root, string path, bool folder)
        {
            Node node = root;
            foreach (string key in (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                node = node.Children.FirstOrDefault(n => n.Key == key);
                if (node == null) return null;
            }
            return folder && !node.IsFolder ? null : node;
        }

        static IResult Answer(object result)
        {
            return Results.Json(new { result = result, error = (object)null });
        }

        static IResult Error(int code, string message)
        {
            return Results.Json(new { result = (object)null, error = new { code = code, message = message } }, statusCode: code);
        }
    }
}
