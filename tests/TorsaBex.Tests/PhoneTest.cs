using System;
using System.IO;
using System.Net;
using Android;
using Android.Net;
using TorsaBex.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorsaBex.Tests
{
	/// <summary>
	/// Drives the app as the example does: MainActivity on the stand-in phone, from clean app data.
	/// </summary>
	public abstract class PhoneTest : IDisposable
	{
		protected static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

		protected PhoneTest()
		{
			Assert.EndsWith("phone-home", Home);
			if (Directory.Exists(Home)) Directory.Delete(Home, true);
			Directory.CreateDirectory(Home);
			WebRequest.DefaultWebProxy = null;
			Xamarin.Facebook.Account.OnPhone = null;
			Global.GameType = GameType.None;
			Global.GameManager = null;
		}

		public virtual void Dispose()
		{
			if (Phone.Network != ConnectivityType.Wifi) Phone.SetNetwork(ConnectivityType.Wifi);
		}

		protected static string Screen => Phone.Screen();

		internal static VelreniaGameManager Game => Global.GameManager;

		/// <summary>Launches the app and lets the start page run ProcessStart.</summary>
		protected static void Start()
		{
			Phone.Launch<MainActivity>();
			Phone.Tap("hybrid:ProcessStart");
		}

		protected static void Scan(string code)
		{
			Phone.Tap("hybrid:ScanQRCode");
			ZXing.Mobile.MobileBarcodeScanner.UserScans(code);
		}

		/// <summary>Plays only, as a new player, up to the first clue.</summary>
		protected static void PlayOnly()
		{
			Start();
			Phone.Tap("hybrid:ProcessPlayOnly");
		}
	}
}
