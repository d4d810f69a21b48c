/*
 * Reports the device's connectivity and checks whether a host or URL answers an HTTP HEAD request.
 * InternetConnectionStatus asks Android's ConnectivityManager and, on its first call, registers a
 * broadcast receiver for connectivity changes. Each broadcast recomputes the status and stores it
 * in the shared mCurrentStatus. NetworkStatusChanged is raised only when the new status differs
 * from the stored one. mCurrentStatus starts as Unknown and the status query never returns
 * Unknown, so the first broadcast always raises the event if there are subscribers.
 */
using System;
using System.IO;
using System.Net;
using Android.Content;
using Android.Net;

namespace TorsaBex.Classes.Utils
{
	public class NetworkManager
	{
		public static event EventHandler NetworkStatusChanged;
		private static NetworkStatus mCurrentStatus = NetworkStatus.Unknown;
		private static AndroidBroadcastReceiver androidBroadcastReceiver = null;

		public static bool IsHostReachable (string url)
		{
			try {
				Console.WriteLine ("IsHostReachable - URL: " + url);
				var uri = new System.Uri(url);
				Console.WriteLine ("IsHostReachable - Host: " + uri.Scheme + "://" + uri.Host);
				var request = WebRequest.Create(uri.Scheme + "://" + uri.Host) as HttpWebRequest;
				request.Method = "HEAD";
				request.Timeout = 3000;
				// Redirects are not followed, so a 3xx answer from the host itself counts as
				// reachable.
				request.AllowAutoRedirect = false;
				using (var response = request.GetResponse () as HttpWebResponse) {
					Console.WriteLine ("IsHostReachable - Response: " + response.StatusCode.ToString());

					// 200, 403 and any code from 300 to 399 count as reachable, while 204 or 404
					// give false.
					return ((int)response.StatusCode == 200 || (int)response.StatusCode == 403 || ((int)response.StatusCode >= 300 && (int)response.StatusCode <= 399));
				}
			} catch (Exception e) {
				Console.WriteLine ("IsHostReachable - Exception: " + e.Message);
				(e as WebException)?.Response?.Close ();
				// Error statuses can arrive as a WebException rather than a response, so a message
				// containing 403 still counts as reachable. Timeouts, DNS errors and other
				// statuses return false.
				if (e.Message.Contains ("403")) {
					return true;
				} else {
					return false;
				}
			}
		}

		/// <summary>
		/// Uses the same rules as IsHostReachable, but checks the full URL, including its path and
		/// query.
		/// </summary>
		public static bool IsURLReachable (string url)
		{
			try {
				Console.WriteLine ("IsURLReachable - URL: " + url);
				var request = WebRequest.Create(url) as HttpWebRequest;
				request.Method = "HEAD";
				request.Timeout = 3000;
				request.AllowAutoRedirect = false;
				using (var response = request.GetResponse () as HttpWebResponse) {
					Console.WriteLine ("IsURLReachable - Response: " + response.StatusCode.ToString());

					return ((int)response.StatusCode == 200 || (int)response.StatusCode == 403 || ((int)response.StatusCode >= 300 && (int)response.StatusCode <= 399));
				}
			} catch (Exception e) {
				Console.WriteLine ("IsURLReachable - Exception: " + e.Message);
				(e as WebException)?.Response?.Close ();
				if (e.Message.Contains ("403")) {
					return true;
				} else {
					return false;
				}
			}
		}

		public static NetworkStatus InternetConnectionStatus ()
		{
			return Android_InternetConnectionStatus ();
		}

		private static NetworkStatus Android_InternetConnectionStatus ()
		{
			try {
				// Registering here means any status query also starts change tracking, and the
				// null check inside makes later calls do nothing.
				Android_RegisterForNetworkStatusBroadcast ();

				var connectivityManager = (ConnectivityManager)Android.App.Application.Context.GetSystemService (Context.ConnectivityService);
				var activeConnection = connectivityManager.ActiveNetworkInfo;
				if ((activeConnection != null) && activeConnection.IsConnected) {
					// Any connected type other than Wifi is reported as
					// ConnectedViaCarrierDataNetwork.
					if (activeConnection.Type == ConnectivityType.Wifi) {
						Console.WriteLine ("Device Network Status: Connected via Wifi");
						return NetworkStatus.ConnectedViaWiFiNetwork;
					} else {
						Console.WriteLine ("Device Network Status: Connected via Mobile Data Network");
						return NetworkStatus.ConnectedViaCarrierDataNetwork;
					}
				} else {
					Console.WriteLine ("Device Network Status: Not Connected");
					return NetworkStatus.NotConnected;
				}
			} catch (Exception) {
				return NetworkStatus.NotConnected;
			}
		}

		private static void Android_RegisterForNetworkStatusBroadcast()
		{
			if (androidBroadcastReceiver == null) {
				androidBroadcastReceiver = new AndroidBroadcastReceiver ();
				androidBroadcastReceiver.BroadcastReceived += AndroidBroadcastReceiver_BroadcastReceived;

				Android.App.Application.Context.RegisterReceiver (androidBroadcastReceiver, new IntentFilter(ConnectivityManager.ConnectivityAction));
			}
		}

		private static void Android_UnregisterForNetworkStatusBroadcast()
		{
			if (androidBroadcastReceiver != null) {
				Android.App.Application.Context.UnregisterReceiver (androidBroadcastReceiver);
			}
		}

		private static void AndroidBroadcastReceiver_BroadcastReceived (object sender, EventArgs e)
		{
			Console.WriteLine ("NetworkManager (Android) received a 'network status changed' notification.");

			var previousStatus = mCurrentStatus;
			mCurrentStatus = Android_InternetConnectionStatus ();

			// The sender is null because the manager and its event are static.
			if ((NetworkStatusChanged != null) && (mCurrentStatus != previousStatus))
				NetworkStatusChanged (null, EventArgs.Empty);
		}
	}
}
