// Small working replacement of the game service, not the real one: an HTTP server on a port of
// 127.0.0.1 serving a folder, reached through an HTTP proxy setting that points at it. Users and
// submissions are kept in memory; every request and response is read and written through the
// app's own TorsaBex.Net classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using TorsaBex.Classes.Utils;
using TorsaBex.Data;
using TorsaBex.Net;

namespace GameService
{
	public class GameServer
	{
		readonly TcpListener listener;
		readonly string folder;
		readonly int contestId;
		readonly object gate = new object();
		readonly Dictionary<int, KeyValuePair<User, DateTime>> users = new Dictionary<int, KeyValuePair<User, DateTime>>();
		readonly HashSet<string> submissions = new HashSet<string>();

		public GameServer(int port, string folder, int contestId = 2)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			this.folder = folder;
			this.contestId = contestId;
		}

		public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

		/// <summary>The users registered so far, by id.</summary>
		public Dictionary<int, User> Users
		{
			get { lock (gate) return users.ToDictionary(u => u.Key, u => u.Value.Key); }
		}

		public static void Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("usage: GameService.exe PORT FOLDER [CONTEST_ID]");
				return;
			}
			var server = new GameServer(int.Parse(args[0]), args[1], args.Length > 2 ? int.Parse(args[2]) : 2);
			server.Start();
			Console.WriteLine("Game service on 127.0.0.1:" + server.Port + ", serving " + Path.GetFullPath(args[1]));
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						var client = listener.AcceptTcpClient();
						new Thread(() => Serve(client)) { IsBackground = true }.Start();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		public void Stop() => listener.Stop();

		void Serve(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream())
			{
				var head = new StringBuilder();
				while (!head.ToString().EndsWith("\r\n\r\n"))
				{
					var b = stream.ReadByte();
					if (b < 0) return;
					head.Append((char)b);
				}
				var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				var headers = lines.Skip(1).Select(l => l.Split(new[] { ':' }, 2)).ToDictionary(h => h[0].Trim().ToLowerInvariant(), h => h[1].Trim());
				if (headers.TryGetValue("expect", out var expect) && expect.StartsWith("100"))
					Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
				var body = new byte[headers.TryGetValue("content-length", out var length) ? int.Parse(length) : 0];
				for (int read = 0, count = 1; read < body.Length && count > 0; read += count) count = stream.Read(body, read, body.Length - read);

				var target = lines[0].Split(' ')[1];
				var path = target.StartsWith("/") ? target : new Uri(target).AbsolutePath;
				string status = "200 OK", type = "text/xml", reply;
				try
				{
					reply = Handle(path.TrimEnd('/'), body, ref type);
				}
				catch (FileNotFoundException)
				{
					status = "404 Not Found";
					type = "text/plain";
					reply = "Not found: " + path;
				}
				var bytes = Encoding.UTF8.GetBytes(reply);
				Write(stream, "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(bytes, 0, bytes.Length);
			}
		}

		static void Write(Stream stream, string text)
		{
			var bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		string Handle(string path, byte[] body, ref string type)
		{
			if (path.EndsWith("users/create")) return CreateUser(UserCreateRequest.Deserialize(body).User).SerializeToString();
			if (path.EndsWith("submissions/create")) return CreateSubmission(SubmissionCreateRequest.Deserialize(body).Submission).SerializeToString();
			if (path.EndsWith("content/get/settings")) return GetSettings().SerializeToString();
			if (path.EndsWith("content/get/about"))
				return new ContentResponse(RequestResult.Success, File.ReadAllText(Path.Combine(folder, "about.txt"))).SerializeToString();

			// Any other path is a page of the folder, by its last segment.
			var page = Path.Combine(folder, path.Substring(path.LastIndexOf('/') + 1));
			type = "text/html";
			return File.ReadAllText(File.Exists(page) ? page : page + ".html");
		}

		UserCreateResponse CreateUser(User user)
		{
			if (user.ContestId != contestId) return new UserCreateResponse(RequestResult.ContestUnavailable);
			lock (gate)
			{
				if (users.Values.Any(u => string.Equals(u.Key.EmailAddress, user.EmailAddress, StringComparison.OrdinalIgnoreCase) && DateTime.Now - u.Value < TimeSpan.FromHours(24)))
					return new UserCreateResponse(RequestResult.Duplicate);
				var id = users.Count + 1;
				users[id] = new KeyValuePair<User, DateTime>(user, DateTime.Now);
				return new UserCreateResponse(RequestResult.Success, id);
			}
		}

		SubmissionCreateResponse CreateSubmission(Submission submission)
		{
			lock (gate)
			{
				if (!users.ContainsKey(submission.UserId)) return new SubmissionCreateResponse(RequestResult.Error);
				if (!submissions.Add(submission.UserId + "\n" + submission.Question)) return new SubmissionCreateResponse(RequestResult.Duplicate);
				return new SubmissionCreateResponse(RequestResult.Success);
			}
		}

		/// <summary>The folder's plain GameData.xml, encrypted as the app's own files are.</summary>
		SettingsResponse GetSettings()
		{
			var file = Path.Combine(folder, "GameData.xml");
			if (!File.Exists(file)) return new SettingsResponse(RequestResult.UpToDate);
			var key = (string)typeof(FileManager).GetField("EncryptionKey", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
			var xml = XDocument.Load(file).Root.ToString(SaveOptions.DisableFormatting);
			return new SettingsResponse(RequestResult.Success, new Settings { GameData = new Encryptor(EncryptionAlgorithm.Rc2, key).Encrypt(xml) });
		}
	}
}
