/*
 * Landscape activity that plays the current scavenger hunt task's video from the app's raw
 * resources. The video file name is reduced to a resource name, looked up in Resource.Raw, and
 * played through an android.resource URI. The replay and answer buttons stay hidden until playback
 * completes. Answering, or any playback error, stops and disposes the player and opens
 * MainActivity at "hybrid:GoToQuestion".
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Interop;
using TorsaBex.Classes.Utils;

namespace TorsaBex {
    [Activity(Label = "TorsaBex", Icon = "@drawable/icon", Theme = "@style/Theme.NoTitleBar",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class VideoActivity : Activity {
        private Button btnViewReplay;
        private Button btnAnswerQuestion;
        private TextView lblCheckpointFound;
        private VideoView videoPlayer;

        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Video);
            // Controls must be looked up first, because the font step and PlayVideo both use the
            // fields this fills.
            InitializeControls();
            InitializeFonts();
            PlayVideo(Global.GameManager.CurrentScavengerHunt.CurrentTask.VideoFileName);
        }

        /// <summary>
        /// Empty override, so the back key does nothing while the video screen is shown.
        /// </summary>
        public override void OnBackPressed() {
        }

        private void InitializeControls() {
            videoPlayer = FindViewById<VideoView>(Resource.Id.VideoPlayer);
            videoPlayer.Completion += VideoPlayer_Completion;
            videoPlayer.Error += VideoPlayer_Error;

            lblCheckpointFound = FindViewById<TextView>(Resource.Id.lblCheckpointFound);
            btnViewReplay = FindViewById<Button>(Resource.Id.btnViewReplay);
            btnAnswerQuestion = FindViewById<Button>(Resource.Id.btnAnswerQuestion);
            // Invisible rather than gone, so the layout keeps their space until Completion shows
            // them.
            btnViewReplay.Visibility = ViewStates.Invisible;
            btnAnswerQuestion.Visibility = ViewStates.Invisible;
        }

        private void InitializeFonts() {
            Typeface typefaceLight = Typeface.CreateFromAsset(Assets, "html/fonts/AVENIRLTPRO-BLACK.OTF");
            Typeface typefaceMedium = Typeface.CreateFromAsset(Assets, "html/fonts/AVENIRNEXTCONDENSED-REGULAR.TTF");

            // Null-checked because FindViewById returns null when the layout lacks that id.
            if (lblCheckpointFound != null) {
                lblCheckpointFound.SetTypeface(typefaceMedium, TypefaceStyle.Normal);
            }

            if (btnViewReplay != null) {
                btnViewReplay.SetTypeface(typefaceLight, TypefaceStyle.Normal);
            }

            if (btnAnswerQuestion != null) {
                btnAnswerQuestion.SetTypeface(typefaceLight, TypefaceStyle.Normal);
            }
        }

        private void CleanupControls() {
            if (videoPlayer != null) {
                videoPlayer.StopPlayback();
                // The field still references the disposed view afterwards, so nothing may use
                // videoPlayer after this call.
                videoPlayer.Dispose();
            }
        }

        private void PlayVideo(string videofilename) {
            string resourceName = System.IO.Path.GetFileNameWithoutExtension(videofilename);
            // A name with no matching Resource.Raw field makes GetField return null, so
            // FindResource throws.
            int resource = AndroidResourceHelper.FindResource<Resource.Raw>(resourceName);

            var path = "android.resource://" + PackageName + "/" + resource;
            var uri = Android.Net.Uri.Parse(path);
            videoPlayer.SetVideoURI(uri);
            videoPlayer.Start();
        }

        private void VideoPlayer_Completion(object sender, EventArgs e) {
            btnViewReplay.Visibility = ViewStates.Visible;
            btnAnswerQuestion.Visibility = ViewStates.Visible;
        }

        private void VideoPlayer_Error(object sender, MediaPlayer.ErrorEventArgs e) {
            CleanupControls();

            var intent = new Intent(this, typeof (MainActivity));
            intent.PutExtra("url", "hybrid:GoToQuestion");
            StartActivity(intent);
        }

        #region Exported Methods

        /// <summary>
        /// Export exposes the method to Java under this name, which lets a layout onClick attribute
        /// reach it.
        /// </summary>
        [Export]
        public void btnViewReplay_onclick(View view) {
            // Replays from the start on the same player without reloading the URI.
            videoPlayer.SeekTo(0);
            videoPlayer.Start();
        }

        [Export]
        public void btnAnswerQuestion_onclick(View view) {
            // Releases the player before handing control to MainActivity; this activity is not
            // finished here.
            CleanupControls();
            var intent = new Intent(this, typeof (MainActivity));
            intent.PutExtra("url", "hybrid:GoToQuestion");
            StartActivity(intent);
        }

        #endregion
    }
}
