// Stand-in for Android.App (Mono.Android): activities on the stand-in phone's stack, the
// application context and dialogs. See Phone.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}

	public enum Result { Canceled = 0, Ok = -1 }

	public class Application : Context
	{
		public static Context Context { get; internal set; }
	}

	public class Activity : Context
	{
		internal View Content;

		public Intent Intent { get; set; }

		public IWindowManager WindowManager { get; } = new IWindowManager();

		protected virtual void OnCreate(Bundle savedInstanceState) { }

		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

		internal void Create() => OnCreate(null);

		internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

		public virtual void OnBackPressed() => Finish();

		public void Finish() => Phone.Finish(this);

		public void SetContentView(int layoutResId) => Content = Phone.Inflate(this, layoutResId);

		public T FindViewById<T>(int id) where T : View => (T)Phone.Views(this).FirstOrDefault(v => v.Id == id);

		public void StartActivityForResult(Intent intent, int requestCode) => Phone.StartForResult(this, intent, requestCode);
	}

	public class AlertDialog
	{
		internal string Title, Message;
		internal readonly List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> Buttons = new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();

		public class Builder
		{
			public Builder(Context context) { }
			public AlertDialog Create() => new AlertDialog();
		}

		/// <summary>
		/// The flag is ignored in this stub; on Android, passing false keeps the back key and
		/// touches outside the dialog from dismissing it.
		/// </summary>
		public void SetCancelable(bool cancelable) { }
		public void SetTitle(string title) => Title = title;
		public void SetMessage(string message) => Message = message;
		public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => Buttons.Insert(0, new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
		public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => Buttons.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
		public void Show() => Phone.Dialogs.Add(this);
	}
}

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";

		public Android.Content.Res.AssetManager Assets => new Android.Content.Res.AssetManager();

		public string PackageName => Phone.PackageName;

		public object GetSystemService(string name)
		{
			if (name == ConnectivityService) return new Android.Net.ConnectivityManager();
			if (name == InputMethodService) return new Android.Views.InputMethods.InputMethodManager();
			// Any name but these two gives null in this stub, while Android returns the matching
			// service, e.g. one for "location".
			return null;
		}

		public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			Phone.Receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
			// Always null in this stub; Android returns the last sticky broadcast matching the
			// filter when there is one.
			return null;
		}

		public void UnregisterReceiver(BroadcastReceiver receiver) => Phone.Receivers.RemoveAll(r => r.Key == receiver);

		public void StartActivity(Intent intent) => Phone.Start(intent);
	}

	public class Intent
	{
		internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();
		internal readonly Type Component;
		public string Action { get; }

		public Intent(Context context, Type type) { Component = type; }
		public Intent(string action) { Action = action; }

		public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
		public Intent PutExtra(string name, Android.Net.Uri value) { Extras[name] = value; return this; }
		public string GetStringExtra(string name) => Extras.TryGetValue(name, out var value) ? value as string : null;
	}

	public class IntentFilter
	{
		public string Action { get; }
		public IntentFilter(string action) { Action = action; }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	public class BroadcastReceiverAttribute : Attribute { }

	public class DialogClickEventArgs : EventArgs { }
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.Content.Res
{
	/// <summary>Reads the app's Assets/ folder.</summary>
	public class AssetManager
	{
		public System.IO.Stream Open(string fileName) => System.IO.File.OpenRead(System.IO.Path.Combine(Phone.AppFolder, "Assets", fileName));
	}
}
