/*
 * Portrait launcher activity that shows a web view controller inside a layout container. It sends
 * activity results either back to that page or to the Facebook session. Its nested client
 * intercepts "hybrid:" URLs and answers through JavaScript.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using System;
using System.Linq;
using System.Web;
using Xamarin.Facebook;

namespace TorsaBex {
    [Activity(Label = "TorsaBex", MainLauncher = true, Icon = "@drawable/Icon", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Loading")]
    public class MainActivity : Activity {
        private WebViewController wvController;

        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.Main);

            // Callers may pass the start page in the "url" extra, as VideoActivity does; otherwise
            // the start command is loaded.
            string url = Intent.GetStringExtra("url") ?? "hybrid:GoToStart";
            var webviewHolder = base.FindViewById<RelativeLayout>(2131296294);
            wvController = new WebViewController(this, webviewHolder, url, false);
        }

        /// <summary>
        /// Swallows back presses, so the back key cannot leave this screen.
        /// </summary>
        public override void OnBackPressed() {
            // do nothing
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data) {
            base.OnActivityResult(requestCode, resultCode, data);

            // Request code 100 reloads the photo share page; every other code goes to the active
            // Facebook session.
            if (requestCode == 100) {
                wvController.LoadURL("hybrid:" + "GoToPhotoShare2", false);
            } else {
                Session.ActiveSession.OnActivityResult(this, requestCode, (int) resultCode, data);
            }
        }

        private class HybridWebViewClient : WebViewClient {
            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView webView, string url) {
                string prefix = "hybrid:";

                if (!url.StartsWith(prefix)) {
                    return false;
                }

                // Example: "hybrid:UpdateLabel?textbox=hi" gives command "UpdateLabel" and query
                // "textbox=hi"; without '?' the query is empty.
                var pieces = url.Substring(prefix.Length).Split('?');
                string command = pieces[0];

                var querystring = HttpUtility.ParseQueryString(pieces.Length > 1 ? pieces[1] : String.Empty);

                // Handle all commands here
                if (command == "UpdateLabel") {
                    string textbox = querystring["textbox"];
                    string displayText = String.Format("C# says \"{0}\"", textbox);
                    // Backslashes are escaped before quotes so the added escapes are not doubled,
                    // which keeps the text inside the quoted script argument.
                    string javascript = String.Format("SetLabelText('{0}');", displayText.Replace("\\", "\\\\").Replace("'", "\\'"));

                    webView.LoadUrl("javascript:" + javascript);
                }

                // True for every hybrid URL, unknown commands included, so the WebView never
                // navigates to one.
                return true;
            }
        }
    }
}
