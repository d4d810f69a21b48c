/*
 * Android UI helpers that read the screen size in pixels, queue actions on the main thread, show
 * non-cancelable alert dialogs with one or two buttons, and start a ZXing barcode scan. The scan
 * callback is kept in the static sQRCodeAction, so a new LaunchQrReader call replaces the callback
 * of any scan still running. ProcessQrReader runs as a task continuation with no scheduler given,
 * so the callback is not guaranteed to run on the UI thread.
 */
using System;
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ZXing.Mobile;

namespace TorsaBex.Classes.Utils
{
	public class UIManager
	{
		public static Size GetScreenSize (Activity activity)
		{
			Size size = new Size();
			int sdkVersion = (int) Build.VERSION.SdkInt;

			// Below API 13, Display.GetSize is unavailable, so the older Width and Height
			// properties are read instead.
			if (sdkVersion < (int)BuildVersionCodes.HoneycombMr2) {
				size.Width = activity.WindowManager.DefaultDisplay.Width;
				size.Height = activity.WindowManager.DefaultDisplay.Height;
			} else {
				var iSize = new Android.Graphics.Point();
				activity.WindowManager.DefaultDisplay.GetSize(iSize);

				size.Width = iSize.X;
				size.Height = iSize.Y;
			}

			return size;
		}

		public static void RunOnUIThread (Action action)
		{
			// Post always queues the action on the main Looper, so it runs later even when this is
			// called from the UI thread.
			var uiThreadHandler = new Handler (Looper.MainLooper);
			uiThreadHandler.Post (action);
		}

		public static void DisplayOKPopup (string title, string message, Action okAction, object androidContext)
		{
			AlertDialog.Builder Builder = new AlertDialog.Builder((Context)androidContext);
			AlertDialog AlertDialog = Builder.Create();

			// Not cancelable, so Back or a tap outside cannot close the dialog and only a button
			// can.
			AlertDialog.SetCancelable (false);
			AlertDialog.SetTitle (title);
			AlertDialog.SetMessage (message);

			if (okAction != null) {
				AlertDialog.SetButton("OK", (s, ev) =>
					{
						okAction();
					});
			} else {
				AlertDialog.SetButton("OK", (s, ev) =>
					{
						//Do nothing
					});
			}

			// This code is inconsistent when called before Android 4.0 without a delay
			int sdkVersion = (int) Build.VERSION.SdkInt;
			if (sdkVersion < (int)BuildVersionCodes.IceCreamSandwich)
				System.Threading.Thread.Sleep (500);
		
			AlertDialog.Show();
		}

		public static int Display2ButtonPopup (string title, string message, string button1Text, Action button1Action, string button2Text, Action button2Action, object androidContext = null)
		{
			int ret = 0;
			AlertDialog.Builder Builder = new AlertDialog.Builder((Context)androidContext);
			AlertDialog AlertDialog = Builder.Create();

			AlertDialog.SetCancelable (false);
			AlertDialog.SetTitle (title);
			AlertDialog.SetMessage (message);

			AlertDialog.SetButton (button1Text, (s, ev) =>
				{
					ret = 1;
					if (button1Action != null) {
						button1Action();
					}
				});
			AlertDialog.SetButton2 (button2Text, (s, ev) =>
				{
					ret = 2;
					if (button2Action != null) {
						button2Action();
					}
				});
		
			AlertDialog.Show();
			return ret;
		}

		public static void LaunchQrReader (Action<string> returnAction, object parentViewController)
		{
			sQRCodeAction = returnAction;
			MobileBarcodeScanner scanner = new MobileBarcodeScanner ((Context)parentViewController);
			scanner.Scan ().ContinueWith (ProcessQrReader);
		}

		private static Action<string> sQRCodeAction;
		private static void ProcessQrReader (System.Threading.Tasks.Task<ZXing.Result> result)
		{
			if (sQRCodeAction != null) {
				// A null scan result is passed on as null; otherwise the callback gets the decoded
				// text.
				if (result.Result == null)
					sQRCodeAction (null);
				else
					sQRCodeAction (result.Result.Text);
			}
		}
	}
}
