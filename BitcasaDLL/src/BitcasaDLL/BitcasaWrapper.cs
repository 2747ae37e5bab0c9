/*
 * Calls a file-storage HTTP service and returns either the parsed JSON reply or a success flag.
 * Url builds each address, Send turns alternating name and value strings into a form body, and
 * Answer sends the request synchronously on one static HttpClient and hands the reply text to
 * jsonitemWrapper.Parse. The boolean methods succeed when that reply's IsError is false. Downloads
 * and uploads stream in 64 KiB chunks and report progress through a filetrans callback, and each
 * instance owns a native BitcasaAPI object that Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace BitcasaDLL
{
	public class BitcasaWrapper : IDisposable
	{
		/// <summary>
		/// Null when allocation failed or after ReleaseObj, so a repeated Dispose frees nothing
		/// twice.
		/// </summary>
		unsafe BitcasaAPI* obj;

		unsafe public BitcasaWrapper()
		{
			BitcasaAPI* objTemp = (BitcasaAPI*)Module1.@new(400);
			// The 400 bytes match BitcasaAPI's declared Size; a null block skips Module1.aax and
			// leaves obj null.
			obj = objTemp == null ? null : Module1.aax(objTemp);
		}

		unsafe void ReleaseObj()
		{
			if (obj != null)
			{
				Module1.aaz(obj);
				Module1.delete(obj);
				obj = null;
			}
		}

		/// <summary>
		/// Shared by every instance, so connections are pooled across calls instead of being opened
		/// per wrapper.
		/// </summary>
		static readonly HttpClient client = new HttpClient();

		/// <summary>
		/// The service's URL for a call: BITCASA_API_URL (or the service's own) and the relative
		/// path, with access_token from BITCASA_ACCESS_TOKEN on every request.
		/// </summary>
		static string Url(string relative, string query)
		{
			string baseurl = Environment.GetEnvironmentVariable("BITCASA_API_URL");
			// The variable is read on every call, so a change applies to the next request; an
			// unset or empty value uses the built-in base.
			if (string.IsNullOrEmpty(baseurl))
			{
				baseurl = "https://developer.api.bitcasa.com/v1";
			}
			string token = Environment.GetEnvironmentVariable("BITCASA_ACCESS_TOKEN") ?? "";
			// relative and query are inserted unescaped. Example: base "api/v1/", relative
			// "/folders/a", query "depth=0" and token "t k" give
			// "api/v1/folders/a?depth=0&access_token=t%20k".
			return baseurl.TrimEnd('/') + relative + "?" + (query == null ? "" : query + "&") + "access_token=" + Uri.EscapeDataString(token);
		}

		/// <summary>
		/// Sends a call whose form is given as name, value pairs, and parses the answer.
		/// </summary>
		static jsonitemWrapper Send(HttpMethod method, string relative, string query, params string[] form)
		{
			HttpRequestMessage request = new HttpRequestMessage(method, Url(relative, query));
			if (form.Length > 0)
			{
				List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
				// Pairs are read two at a time: ("from", p, "to", t) becomes from=p and to=t, and
				// an odd count throws IndexOutOfRangeException.
				for (int i = 0; i < form.Length; i += 2)
				{
					fields.Add(new KeyValuePair<string, string>(form[i], form[i + 1]));
				}
				request.Content = new FormUrlEncodedContent(fields);
			}
			return Answer(request);
		}

		static jsonitemWrapper Answer(HttpRequestMessage request)
		{
			// The status code is not inspected; callers judge failure from the body's error
			// member, and network failures throw from client.Send.
			using (HttpResponseMessage response = client.Send(request))
			{
				return jsonitemWrapper.Parse(response.Content.ReadAsStringAsync().Result);
			}
		}

		public bool prepare()
		{
			return !GetUserProfile().IsError;
		}

		public jsonitemWrapper GetUserProfile()
		{
			return Send(HttpMethod.Get, "/user/profile", null);
		}

		/// <summary>
		/// The folder's children, or with recursive its whole subtree, each folder before its contents.
		/// </summary>
		public jsonitemWrapper ListFolder(string path, bool recursive = false)
		{
			// path is appended to /folders as given, so it starts with / or is empty for the root.
			return Send(HttpMethod.Get, "/folders" + path, recursive ? "depth=0" : null);
		}

		public bool AddFolder(string path, string name)
		{
			return !Send(HttpMethod.Post, "/folders" + path, null, "folder_name", name).IsError;
		}

		public bool DeleteFolder(string path)
		{
			return !Send(HttpMethod.Delete, "/folders", null, "path", path).IsError;
		}

		public bool _DeleteFile(string path)
		{
			return !Send(HttpMethod.Delete, "/files", null, "path", path).IsError;
		}

		public bool RenameFolder(string path, string newname)
		{
			// The operation name goes in the query and the paths go in form fields; move and copy
			// below add a to field.
			return !Send(HttpMethod.Post, "/folders", "operation=rename", "from", path, "filename", newname).IsError;
		}

		public bool RenameFile(string path, string newname)
		{
			return !Send(HttpMethod.Post, "/files", "operation=rename", "from", path, "filename", newname).IsError;
		}

		public bool MoveFolder(string path, string topath, string name)
		{
			return !Send(HttpMethod.Post, "/folders", "operation=move", "from", path, "to", topath, "filename", name).IsError;
		}

		public bool MoveFile(string path, string topath, string name)
		{
			return !Send(HttpMethod.Post, "/files", "operation=move", "from", path, "to", topath, "filename", name).IsError;
		}

		public bool CopyFolder(string path, string topath, string name)
		{
			return !Send(HttpMethod.Post, "/folders", "operation=copy", "from", path, "to", topath, "filename", name).IsError;
		}

		public bool CopyFile(string path, string topath, string name)
		{
			return !Send(HttpMethod.Post, "/files", "operation=copy", "from", path, "to", topath, "filename", name).IsError;
		}

		/// <summary>
		/// Writes the file's bytes to localfile, reporting the bytes written so far after each chunk.
		/// </summary>
		public bool DownloadFile(string id, string localfile, Int64 size, filetrans progress)
		{
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, Url("/files/" + Uri.EscapeDataString(id), null));
			using (HttpResponseMessage response = client.Send(request, HttpCompletionOption.ResponseHeadersRead))
			{
				// Returns false before localfile is created, which leaves any existing file
				// untouched.
				if (!response.IsSuccessStatusCode)
				{
					return false;
				}
				// File.Create truncates an existing file; a failure mid-copy throws and leaves the
				// partial file behind.
				using (Stream body = response.Content.ReadAsStream())
				using (FileStream file = File.Create(localfile))
				{
					byte[] buffer = new byte[65536];
					int read;
					while ((read = body.Read(buffer, 0, buffer.Length)) > 0)
					{
						file.Write(buffer, 0, read);
						// Reports the running total: for a 150000-byte body with full reads, the
						// calls receive 65536, 131072 and 150000.
						progress(file.Position);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Sends localfile into the folder, reporting the bytes still to send: first the whole size,
		/// then after each chunk what is left, ending at 0.
		/// </summary>
		public bool UploadFile(string folderpath, string localfile, filetrans progress)
		{
			MultipartFormDataContent form = new MultipartFormDataContent();
			form.Add(new UploadContent(localfile, progress), "file", Path.GetFileName(localfile));
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Url("/files" + folderpath, null));
			request.Content = form;
			return !Answer(request).IsError;
		}

		/// <summary>
		/// Reads the file only while the request is being sent, so the file is never held in memory
		/// all at once.
		/// </summary>
		class UploadContent : HttpContent
		{
			readonly string localfile;
			readonly filetrans progress;

			public UploadContent(string localfile, filetrans progress)
			{
				this.localfile = localfile;
				this.progress = progress;
			}

			protected override void SerializeToStream(Stream stream, TransportContext context, CancellationToken cancellationToken)
			{
				using (FileStream file = File.OpenRead(localfile))
				{
					long left = file.Length;
					progress(left);
					byte[] buffer = new byte[65536];
					int read;
					while ((read = file.Read(buffer, 0, buffer.Length)) > 0)
					{
						stream.Write(buffer, 0, read);
						left -= read;
						// For 150000 bytes with full reads, the reports run 150000, 84464, 18928,
						// 0.
						progress(left);
					}
				}
			}

			protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
			{
				SerializeToStream(stream, context, CancellationToken.None);
				return Task.CompletedTask;
			}

			protected override bool TryComputeLength(out long length)
			{
				// The declared length is taken from the file now, so the bytes streamed later must
				// add up to the same number.
				length = new FileInfo(localfile).Length;
				return true;
			}
		}

		 protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				ReleaseObj();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	};
}
