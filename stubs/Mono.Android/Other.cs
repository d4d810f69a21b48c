// Stand-in for the rest of Mono.Android that the app calls: Android.Graphics, .Media, .Net,
// .Provider, .Runtime and Java.Lang, Java.IO, Java.Net, Java.Interop. See Phone.cs.
using System;
using System.IO;

namespace Android.Graphics
{
	public struct Color
	{
		public static Color Transparent => new Color();
	}

	public class Point
	{
		public int X { get; set; }
		public int Y { get; set; }
	}

	public enum TypefaceStyle { Normal, Bold, Italic, BoldItalic }

	public class Typeface : Java.Lang.Object
	{
		/// <summary>Fails on a missing asset, as on a phone.</summary>
		public static Typeface CreateFromAsset(Android.Content.Res.AssetManager assets, string path)
		{
			assets.Open(path).Dispose();
			return new Typeface();
		}
	}
}

namespace Android.Media
{
	public class MediaPlayer
	{
		public class ErrorEventArgs : EventArgs { }
	}
}

namespace Android.Net
{
	public class Uri
	{
		readonly string text;
		Uri(string text) { this.text = text; }
		public static Uri Parse(string uriString) => new Uri(uriString);
		public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(file.AbsolutePath).AbsoluteUri);
		public override string ToString() => text;
	}

	public enum ConnectivityType { Mobile = 0, Wifi = 1 }

	public class NetworkInfo
	{
		/// <summary>
		/// Always true in this stub, whereas Android reports whether the network really has a
		/// connection.
		/// </summary>
		public bool IsConnected => true;
		public ConnectivityType Type { get; internal set; }
	}

	public class ConnectivityManager
	{
		public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";
		public NetworkInfo ActiveNetworkInfo => Phone.Network == null ? null : new NetworkInfo { Type = Phone.Network.Value };
	}
}

namespace Android.Provider
{
	public static class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues() { }
	}
}

namespace Java.Lang
{
	public class Object : IDisposable
	{
		public void Dispose() { }
	}

	public class Exception : System.Exception { }
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File(string path) { AbsolutePath = Path.GetFullPath(path); }
		public File(File parent, string child) : this(Path.Combine(parent.AbsolutePath, child)) { }
		public File(Java.Net.URI uri) : this(uri.Uri.LocalPath) { }

		public string AbsolutePath { get; }
		public bool Exists() => System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);
		/// <summary>
		/// Directory.CreateDirectory never returns null, so this gives true even when the folder
		/// already exists, unlike Java's mkdirs, which then returns false.
		/// </summary>
		public bool Mkdirs() => Directory.CreateDirectory(AbsolutePath) != null;
	}
}

namespace Java.Net
{
	public class URI : Java.Lang.Object
	{
		internal readonly System.Uri Uri;
		public URI(string str) { Uri = new System.Uri(str); }
	}
}

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ExportAttribute : Attribute { }
}
