// Stand-in for the phone that runs the app: its main-thread queue, activity stack, dialogs, network
// and the text of its screen. The example and the tests play the user through it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Webkit;

namespace Android
{
	public static class Phone
	{
		internal static readonly List<Activity> Activities = new List<Activity>();
		internal static readonly List<AlertDialog> Dialogs = new List<AlertDialog>();
		internal static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> Receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

		/// <summary>Other stand-ins add what they show on the screen (scanner, Facebook uploads).</summary>
		public static readonly List<Func<string>> ScreenParts = new List<Func<string>>();

		public static ConnectivityType? Network { get; private set; } = ConnectivityType.Wifi;
		internal static Assembly App;
		internal static string AppFolder;
		internal static string PackageName;

		public static Activity Top => Activities.LastOrDefault();

		/// <summary>Installs the app of the activity's assembly and launches the activity.</summary>
		public static T Launch<T>() where T : Activity, new()
		{
			App = typeof(T).Assembly;
			AppFolder = Path.GetDirectoryName(new System.Uri(App.CodeBase).LocalPath);
			PackageName = (string)XDocument.Load(Path.Combine(AppFolder, "Properties", "AndroidManifest.xml")).Root.Attribute("package");
			Application.Context = new Application();
			Activities.Clear();
			Dialogs.Clear();
			Do(() => Start(new Intent(Application.Context, typeof(T))));
			return (T)Activities.First();
		}

		/// <summary>Runs one user action on the main thread; returns when the queue is empty.</summary>
		public static void Do(Action action)
		{
			var task = Looper.MainLooper.Run(action);
			if (task.IsFaulted) throw task.Exception.InnerException;
		}

		/// <summary>A tap on an address: a link or a page script that navigates.</summary>
		public static void Tap(string url)
		{
			Do(() =>
			{
				var web = Views(Top).OfType<WebView>().FirstOrDefault(v => v.Visibility == ViewStates.Visible);
				if (web == null) throw new InvalidOperationException("no web page on the screen");
				if (web.Client == null || !web.Client.ShouldOverrideUrlLoading(web, url)) web.LoadUrl(url);
			});
		}

		public static void Press(string button)
		{
			var dialog = Dialogs.LastOrDefault(d => d.Buttons.Any(b => b.Key == button));
			if (dialog == null) throw new InvalidOperationException("no dialog button " + button);
			Dialogs.Remove(dialog);
			Do(() => dialog.Buttons.First(b => b.Key == button).Value?.Invoke(dialog, new DialogClickEventArgs()));
		}

		public static void Click(string viewId)
		{
			var view = Views(Top).FirstOrDefault(v => IdName(v.Id) == viewId && v.Visibility == ViewStates.Visible);
			if (view == null) throw new InvalidOperationException("no visible view " + viewId);
			var method = Top.GetType().GetMethod(view.OnClick ?? "", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null || !method.IsDefined(typeof(Java.Interop.ExportAttribute))) throw new InvalidOperationException("no exported method for " + viewId);
			Do(() => method.Invoke(Top, new object[] { view }));
		}

		public static void Back() => Do(() => Top.OnBackPressed());

		/// <summary>Wi-Fi, mobile data or none (null); a change is broadcast to the registered receivers.</summary>
		public static void SetNetwork(ConnectivityType? network)
		{
			Network = network;
			Do(() =>
			{
				foreach (var receiver in Receivers.Where(r => r.Value.Action == ConnectivityManager.ConnectivityAction).ToList())
					receiver.Key.OnReceive(Application.Context, new Intent(ConnectivityManager.ConnectivityAction));
			});
		}

		public static string Screen()
		{
			var text = new StringBuilder();
			text.AppendLine("== " + (Top == null ? "(no app)" : Top.GetType().Name) + " ==");
			foreach (var view in Views(Top).Where(v => v.Visibility == ViewStates.Visible))
			{
				var shown = view.Describe();
				if (shown != null) text.AppendLine((view.Id != 0 ? "[" + IdName(view.Id) + "] " : "") + shown);
			}
			foreach (var part in ScreenParts.Select(p => p()).Where(p => p != null)) text.AppendLine(part);
			foreach (var dialog in Dialogs)
				text.AppendLine("+-- dialog: " + dialog.Title + "\n| " + dialog.Message + "\n+-- buttons: " + string.Join(" | ", dialog.Buttons.Select(b => b.Key)));
			return text.ToString();
		}

		internal static IEnumerable<View> Views(Activity activity)
		{
			var stack = new Stack<View>(activity?.Content == null ? new View[0] : new[] { activity.Content });
			while (stack.Count > 0)
			{
				var view = stack.Pop();
				yield return view;
				if (view is ViewGroup group) foreach (var child in Enumerable.Reverse(group.Children)) stack.Push(child);
			}
		}

		internal static void Start(Intent intent)
		{
			var activity = (Activity)Activator.CreateInstance(intent.Component);
			activity.Intent = intent;
			Activities.Add(activity);
			activity.Create();
		}

		internal static void Finish(Activity activity) => Activities.Remove(activity);

		/// <summary>The camera: writes a blank picture to the asked file and reports Ok.</summary>
		internal static void StartForResult(Activity activity, Intent intent, int requestCode)
		{
			if (intent.Action != Android.Provider.MediaStore.ActionImageCapture) throw new NotSupportedException(intent.Action);
			var file = new System.Uri(intent.Extras[Android.Provider.MediaStore.ExtraOutput].ToString()).LocalPath;
			File.WriteAllBytes(file, new byte[0]);
			new Handler(Looper.MainLooper).Post(() => activity.DeliverResult(requestCode, Result.Ok, null));
		}

		/// <summary>The value of the app's generated resource constant Resource.KIND.name.</summary>
		internal static int ResourceId(string kind, string name) =>
			(int)ResourceClass(kind).GetField(name).GetRawConstantValue();

		internal static string ResourceName(string kind, int id) =>
			ResourceClass(kind).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id)?.Name;

		static string IdName(int id) => ResourceName("Id", id) ?? id.ToString();

		static Type ResourceClass(string kind) =>
			App.GetTypes().First(t => t.Name == kind && t.DeclaringType != null && t.DeclaringType.Name == "Resource");

		/// <summary>Creates the views of Resources/layout/NAME.axml.</summary>
		internal static View Inflate(Context context, int layout)
		{
			var file = Path.Combine(AppFolder, "Resources", "layout", ResourceName("Layout", layout) + ".axml");
			return Inflate(context, XDocument.Load(file).Root);
		}

		static View Inflate(Context context, XElement element)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t)) ?? typeof(View);
			var view = (View)Activator.CreateInstance(type, context);
			var id = (string)element.Attribute(android + "id");
			if (id != null) view.Id = ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
			view.OnClick = (string)element.Attribute(android + "onClick");
			if (view is Android.Widget.TextView label) label.Text = (string)element.Attribute(android + "text");
			foreach (var child in element.Elements()) ((ViewGroup)view).AddView(Inflate(context, child));
			return view;
		}

		/// <summary>Text of a page: title, text with tags stripped, and the hybrid: addresses on it.</summary>
		internal static string DescribePage(string html)
		{
			var title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value;
			var body = Regex.Replace(html, "<(script|style|title)[^>]*>.*?</\\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			body = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(body, "<[^>]*>", " "), "\\s+", " ").Trim());
			var links = Regex.Matches(html, "hybrid:[A-Za-z0-9]+").Cast<Match>().Select(m => m.Value).Distinct();
			return "title: " + title + "\ntext: " + body + "\nlinks: " + string.Join(" ", links);
		}
	}
}

namespace Android.OS
{
	public class Looper
	{
		public static Looper MainLooper { get; } = new Looper();
		readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
		internal readonly TaskScheduler Scheduler;

		Looper() { Scheduler = new QueueScheduler(this); }

		internal void Post(Action action) => queue.Enqueue(action);

		Thread thread;

		/// <summary>Runs the action as a task on this thread's queue, then all it posts.</summary>
		internal Task Run(Action action)
		{
			thread = Thread.CurrentThread;
			var task = Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, Scheduler);
			while (queue.TryDequeue(out var next)) next();
			return task;
		}

		/// <summary>
		/// Runs tasks, and their continuations, on the main-thread queue. Tasks queued from another
		/// thread (the runtime's own I/O completions, which pick up the current scheduler) run on
		/// the thread pool, so a blocking call on the main thread can't wait on itself.
		/// </summary>
		class QueueScheduler : TaskScheduler
		{
			readonly Looper looper;
			public QueueScheduler(Looper looper) { this.looper = looper; }

			protected override void QueueTask(Task task)
			{
				if (Thread.CurrentThread == looper.thread) looper.Post(() => TryExecuteTask(task));
				else ThreadPool.QueueUserWorkItem(_ => TryExecuteTask(task));
			}

			protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => false;
			protected override IEnumerable<Task> GetScheduledTasks() => new Task[0];
		}
	}

	public class Handler
	{
		readonly Looper looper;
		public Handler(Looper looper) { this.looper = looper; }
		public bool Post(Action action) { looper.Post(action); return true; }
	}

	public class Bundle
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public void PutString(string key, string value) => values[key] = value;
		public string GetString(string key) => values.TryGetValue(key, out var value) ? value : null;
	}

	public enum BuildVersionCodes { HoneycombMr2 = 13, IceCreamSandwich = 14, Kitkat = 19 }

	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Kitkat;
		}
	}

	public static class Environment
	{
		/// <summary>External storage is a folder in the app data folder.</summary>
		public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
			new Java.IO.File(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "external", type));
	}
}
