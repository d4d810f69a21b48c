// Stand-in for the camera QR scanner (ZXing.Net.Mobile): Scan() shows the scanner on the stand-in
// phone's screen and completes when the user scans a code's text, or with null when they back out.
using System.Threading.Tasks;
using Android;
using Android.Content;

namespace ZXing.Mobile
{
	public class MobileBarcodeScanner
	{
		static TaskCompletionSource<Result> open;

		static MobileBarcodeScanner()
		{
			Phone.ScreenParts.Add(() => open == null ? null : "QR scanner: point the camera at a code");
		}

		public MobileBarcodeScanner(Context context) { }

		public Task<Result> Scan()
		{
			open = new TaskCompletionSource<Result>();
			return open.Task;
		}

		/// <summary>The user scans a code with this text, or backs out (null).</summary>
		public static void UserScans(string text)
		{
			var scan = open;
			open = null;
			Phone.Do(() => scan?.SetResult(text == null ? null : new Result(text, null, null, BarcodeFormat.QR_CODE)));
		}
	}

	/// <summary>The scanner's own resource ids, which the app's Resource.UpdateIdValues sets.</summary>
	public class Resource
	{
		public class Id
		{
			public static int contentFrame;
		}

		public class Layout
		{
			public static int zxingscanneractivitylayout;
			public static int zxingscannerfragmentlayout;
		}
	}
}
