// Stand-in for the game's table server: a small HTTP server on this machine that serves the shipped tables (the files of a folder) under one path.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace TableServer
{
	public static class TableServer
	{
		static HttpListener listener;
		static string root;

		// Serves folder's files at prefix + name (prefix such as "http://127.0.0.1:18920/tables/"); 404 for any other path.
		public static void Start(string prefix, string folder)
		{
			Stop();
			root = folder;
			listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			HttpListener current = listener;
			string basePath = new Uri(prefix).AbsolutePath;
			new Thread(() => Serve(current, basePath)) { IsBackground = true }.Start();
		}

		public static void Stop()
		{
			if (listener != null)
			{
				listener.Close();
				listener = null;
			}
		}

		static void Serve(HttpListener server, string basePath)
		{
			while (server.IsListening)
			{
				HttpListenerContext context;
				try { context = server.GetContext(); }
				catch (Exception) { return; }
				string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring(basePath.Length));
				string path = Path.Combine(root, name);
				if (name.Contains("..") || !File.Exists(path))
				{
					context.Response.StatusCode = 404;
				}
				else
				{
					byte[] body = Encoding.UTF8.GetBytes(File.ReadAllText(path));
					context.Response.OutputStream.Write(body, 0, body.Length);
				}
				context.Response.Close();
			}
		}
	}
}
