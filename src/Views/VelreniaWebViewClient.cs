/*
 * Forwards WebView events to optional callbacks assigned by its owner: load errors, finished
 * pages, and any URL starting with "hybrid". An unset callback makes the matching event a no-op.
 */
using System;
using Android.Graphics;
using Android.Webkit;

namespace TorsaBex.Views {
    internal class VelreniaWebViewClient : WebViewClient {
        public Action<string> HybridAction { get; set; }
        public Action LoadErrorAction { get; set; }
        public Action PageFinishedAction { get; set; }

        public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) {
            if (LoadErrorAction != null) {
                LoadErrorAction();
            }
        }

        public override void OnPageFinished(WebView view, string url) {
            // Perform whatever action the WebViewController wants to execute when the WebView is done loading
            if (PageFinishedAction != null) {
                PageFinishedAction();
            }
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url) {
            // Matches "hybrid" case-insensitively without requiring a colon. Such URLs are always
            // consumed, even with no HybridAction, while all others return false and load
            // normally.
            if (url.StartsWith("hybrid", StringComparison.OrdinalIgnoreCase)) {
                // Call whatever WebViewController wants to execute
                if (HybridAction != null) {
                    HybridAction(url);
                }

                return true;
            }

            return false;
        }
    }
}
