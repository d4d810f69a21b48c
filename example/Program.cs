// Plays the phone's part: launches MainActivity on the stand-in phone and prints the screen, then
// takes one user action a line and prints the screen after it. Actions: tap ADDRESS, press BUTTON,
// click VIEWID, scan TEXT, scan (back out of the scanner), network wifi|mobile|none,
// facebook FIRST LAST EMAIL MM/dd/yyyy, back.
using System;
using System.IO;
using Android;
using Android.Net;
using TorsaBex;

static class Program
{
	static void Main()
	{
		Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		Run(() => Phone.Launch<MainActivity>());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Trim().Split(new[] { ' ' }, 2);
			var rest = words.Length > 1 ? words[1] : null;
			Console.WriteLine("> " + line.Trim());
			Run(() =>
			{
				switch (words[0])
				{
					case "tap": Phone.Tap(rest); break;
					case "press": Phone.Press(rest); break;
					case "click": Phone.Click(rest); break;
					case "scan": ZXing.Mobile.MobileBarcodeScanner.UserScans(rest); break;
					case "back": Phone.Back(); break;
					case "network":
						Phone.SetNetwork(rest == "wifi" ? ConnectivityType.Wifi : rest == "mobile" ? ConnectivityType.Mobile : (ConnectivityType?)null);
						break;
					case "facebook":
						var a = rest.Split(' ');
						Xamarin.Facebook.Account.OnPhone = new Xamarin.Facebook.Account(a[0], a[1], a[2], a[3]);
						break;
					default: throw new ArgumentException("unknown action: " + words[0]);
				}
			});
		}
	}

	static void Run(Action action)
	{
		try
		{
			action();
		}
		catch (Exception ex)
		{
			Console.WriteLine("! " + ex.Message);
		}
		Console.WriteLine(Phone.Screen());
	}
}
