// Stand-in for Android.Views, Android.Views.InputMethods and Android.Widget (Mono.Android): views
// created from the app's layouts, with the few properties the app sets. See Phone.cs.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.OS;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public class View : Java.Lang.Object
	{
		internal string OnClick;

		public View(Context context) { }

		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public bool LongClickable { get; set; }
		public bool HapticFeedbackEnabled { get; set; }
		/// <summary>
		/// The view itself serves as the token here, whereas Android gives the window's binder
		/// token, or null when the view is not attached.
		/// </summary>
		public object WindowToken => this;

		/// <summary>
		/// The listener is dropped in this stub, while Android stores it and calls it on a long
		/// press.
		/// </summary>
		public void SetOnLongClickListener(IOnLongClickListener listener) { }
		public void SetBackgroundColor(Color color) { }

		/// <summary>What the screen shows of this view, or null for nothing.</summary>
		internal virtual string Describe() => null;

		public interface IOnLongClickListener
		{
			bool OnLongClick(View v);
		}
	}

	public class ViewGroup : View
	{
		internal readonly List<View> Children = new List<View>();

		public ViewGroup(Context context) : base(context) { }

		public void AddView(View child) => Children.Add(child);
		/// <summary>
		/// The layout parameters are ignored here, whereas Android applies them to the added child.
		/// </summary>
		public void AddView(View child, LayoutParams layoutParams) => Children.Add(child);
		public void RemoveView(View child) => Children.Remove(child);

		public class LayoutParams
		{
			public LayoutParams(int width, int height) { }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
			public int LeftMargin { get; set; }
			public int RightMargin { get; set; }
			public int TopMargin { get; set; }
			public int BottomMargin { get; set; }
		}
	}

	public class IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display();
	}

	/// <summary>A portrait 1080x1920 screen.</summary>
	public class Display
	{
		public int Width => 1080;
		public int Height => 1920;
		public void GetSize(Point size) { size.X = Width; size.Y = Height; }
	}
}

namespace Android.Views.InputMethods
{
	public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

	public class InputMethodManager
	{
		public bool HideSoftInputFromWindow(object windowToken, HideSoftInputFlags flags) => true;
	}
}

namespace Android.Widget
{
	using Android.Views;

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context) { }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
		}
	}

	public class TextView : View
	{
		public TextView(Context context) : base(context) { }
		public string Text { get; set; }
		public void SetTypeface(Typeface typeface, TypefaceStyle style) { }
		internal override string Describe() => GetType().Name + ": " + Text;
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { }
	}

	/// <summary>Plays android.resource://PACKAGE/ID from Resources/raw/ to its end at once.</summary>
	public class VideoView : View
	{
		string playing, state = "idle";

		public VideoView(Context context) : base(context) { }

		public event EventHandler Completion;
		public event EventHandler<Android.Media.MediaPlayer.ErrorEventArgs> Error;

		public void SetVideoURI(Android.Net.Uri uri) => playing = uri.ToString();

		public void SeekTo(int msec) { }

		public void Start()
		{
			var name = Phone.ResourceName("Raw", int.Parse(playing.Substring(playing.LastIndexOf('/') + 1)));
			var folder = Path.Combine(Phone.AppFolder, "Resources", "raw");
			var found = name != null && Directory.Exists(folder) && Directory.GetFiles(folder, name + ".*").Length > 0;
			state = found ? "played " + name + " to the end" : "could not play " + playing;
			new Handler(Looper.MainLooper).Post(() =>
			{
				if (found) Completion?.Invoke(this, EventArgs.Empty);
				else Error?.Invoke(this, new Android.Media.MediaPlayer.ErrorEventArgs());
			});
		}

		public void StopPlayback() => state = "stopped";

		internal override string Describe() => "VideoView: " + state;
	}
}
