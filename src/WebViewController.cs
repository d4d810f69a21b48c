/*
 * Hosts a WebView inside the given layout that shows bundled HTML assets, generated HTML and
 * remote pages. Pages drive the app through "hybrid:" URLs, which HandleHybridURL turns into
 * commands. Those commands move the scavenger hunt held in Global.GameManager, and also run
 * registration, QR scanning, the camera and Facebook. The Facebook steps are chained through
 * callbacks: a login or upload method sets facebookRequestType and opens a session, Call branches
 * on that field, and the two OnCompleted overloads finish the work. Server submissions run
 * synchronously through ServiceClient, and each result is reported in a popup.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Web.Services.Protocols;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;

using ZXing.Mobile;

using Xamarin.Facebook;

using TorsaBex.Classes;
using TorsaBex.Classes.Utils;
using TorsaBex.Data;
using TorsaBex.Net;
using TorsaBex.Views;

using JavaFile = Java.IO.File;
using JavaNetURI = Java.Net.URI;

using DataUser = TorsaBex.Data.User;
using User = TorsaBex.Classes.User;

namespace TorsaBex
{
	public class WebViewController : Java.Lang.Object, Session.IStatusCallback, Request.IGraphUserCallback, Request.ICallback
	{
		/// <summary>
		/// TakePicture passes this request code to StartActivityForResult, so the camera result
		/// reaches the activity tagged with this value.
		/// </summary>
		public const int CameraRequestCode = 100;
		Activity uiActivity;
		ViewGroup uiLayout;
		WebView uiWebView;
		VelreniaWebViewClient uiWebViewClient;

		/// <summary>
		/// If we get a permission denied error, we can re-ask for permission once it is given.
		/// </summary>
		bool facebookCanRequestPermission = false;

		/// <summary>
		/// What is the request we are waiting for (session open or permission given)?
		/// </summary>
		FacebookRequestType facebookRequestType;

		/// <summary>
		/// Holds the last address given to the constructor or LoadURL. LoadCurrentURL and
		/// LoadCurrentURLWithTest read this field instead of taking a parameter.
		/// </summary>
		protected string url = string.Empty;
		protected bool testReachability;
		/// <summary>
		/// Set to false when building the view threw, in which case nothing was loaded.
		/// </summary>
		protected bool webViewCreated;

		string photoFilePath = string.Empty;
		/// <summary>
		/// Filled from the UploadPhoto command's query string, then sent as the "name" parameter of
		/// the Facebook upload request in Call.
		/// </summary>
		string photoMessage = string.Empty;

		/// <summary>
		/// The view is built and the first URL is loaded during construction, so the activity and
		/// layout must already be usable.
		/// </summary>
		public WebViewController(Activity activity, ViewGroup viewgroup, string url, bool testReachability = false)
		{
			uiActivity = activity;
			uiLayout = viewgroup;

			this.url = url;
			this.testReachability = testReachability;

			CreateWebView();
		}

		void CreateWebView()
		{
			try
			{
				// Sizes the view from the screen; see CalculateWebViewRect.
				Rectangle viewBounds = CalculateWebViewRect();

				uiWebViewClient = new VelreniaWebViewClient();
				// The client is given the handlers for hybrid URLs and load errors, which ties
				// page navigation back to this controller.
				uiWebViewClient.HybridAction = HandleHybridURL;
				uiWebViewClient.LoadErrorAction = HandleLoadError;

				uiWebView = new WebView(uiActivity);
				uiWebView.SetWebViewClient(uiWebViewClient);

				WebSettings settings = uiWebView.Settings;
				settings.JavaScriptEnabled = true;
				settings.SaveFormData = false;

				// Long presses are consumed and haptic feedback is turned off, so pressing and
				// holding on a page does nothing.
				uiWebView.SetOnLongClickListener(new MyLongClickListener());
				uiWebView.LongClickable = false;
				uiWebView.HapticFeedbackEnabled = false;
				uiWebView.SetBackgroundColor(Android.Graphics.Color.Transparent);

				// Equal left and right margins keep a narrowed view centred horizontally.
				var layoutParams = new RelativeLayout.LayoutParams(viewBounds.Width, viewBounds.Height)
				{
					LeftMargin = viewBounds.X,
					RightMargin = viewBounds.X,
					TopMargin = 0,
					BottomMargin = 0
				};

				uiLayout.AddView((View)uiWebView, layoutParams);
				webViewCreated = true;
			}
			catch (Exception)
			{
				// On any failure, no URL is loaded and the network-problem popup is shown instead.
				webViewCreated = false;
				HandleLoadError();

				return;
			}

			// This prefix test ignores case, but HandleHybridURL searches for the lower-case
			// "hybrid:" prefix. A command therefore runs only when that exact prefix is present.
			if (url != null && url.StartsWith("hybrid", StringComparison.OrdinalIgnoreCase))
			{
				HandleHybridURL(url);
			}
			else if (testReachability)
			{
				LoadCurrentURLWithTest();
			}
			else
			{
				LoadCurrentURL();
			}
		}

		void ShowWebView()
		{
			uiWebView.Visibility = ViewStates.Visible;
		}

		void HideWebView()
		{
			uiWebView.Visibility = ViewStates.Gone;
		}

		void RemoveWebView()
		{
			// The keyboard is hidden first because HideKeyboard needs the WebView's window token.
			HideKeyboard();
			uiLayout.RemoveView(uiWebView);
		}

		void HideKeyboard()
		{
			var imm = (InputMethodManager)uiActivity.GetSystemService(Context.InputMethodService);
			imm.HideSoftInputFromWindow(uiWebView.WindowToken, HideSoftInputFlags.NotAlways);
		}

		/// <summary>
		/// Used to stop long clicking web pages.
		/// </summary>
		public class MyLongClickListener : Java.Lang.Object, View.IOnLongClickListener
		{
			public bool OnLongClick(View v)
			{
				// Returning true marks the long click as handled, so the WebView's default
				// long-press behaviour does not run.
				return true;
			}
		}

		protected void HandleHybridURL(string url)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(url))
				{
					return;
				}

				// All hybrid links start with "hybrid:".
				var hybridPrefix = "hybrid:";
				// For example, "hybrid:GoToMain" gives startIndex 0, and 7 < 15, so the command is
				// "GoToMain". A bare "hybrid:" returns here because nothing follows the prefix.
				var startIndex = url.IndexOf(hybridPrefix);
				if (startIndex < 0 || (startIndex + hybridPrefix.Length) >= url.Length)
				{
					return;
				}

				var hybridEvent = url.Substring(startIndex + hybridPrefix.Length);

				// Check for URL variables.
				var urlSections = hybridEvent.Split(new char[] { '?' });
				var command = urlSections[0];
				NameValueCollection queryString = new NameValueCollection();

				// If there are URL variables, get the name/value pairs.
				if (urlSections.Length > 1)
				{
					queryString = System.Web.HttpUtility.ParseQueryString(urlSections[1]);
				}

				// Command names are matched case-sensitively, and a name with no matching case
				// does nothing.
				switch (command)
				{
					case "GoToClue":
						DisplayCluePage();
						break;

					case "GoToMain":
						LoadLocalHTML("main.html");
						break;

					case "GoToPhotoShare2":
						LoadLocalHTML("photoshare2.html");
						break;

					case "GoToRulesMain":
						LoadLocalHTML("rules-main.html");
						break;

					case "GoToRulesContest":
						LoadURL(Global.GameManager.ServiceURL + "/contest-rules", false);
						break;

					case "GoToRulesEULA":
						LoadURL(Global.GameManager.ServiceURL + "/eula", false);
						break;

					case "GoToRulesPrivacy":
						LoadURL(Global.GameManager.ServiceURL + "/privacy-policy", false);
						break;

					case "GoToRulesThirdParty":
						LoadURL(Global.GameManager.ServiceURL + "/third-party-licenses", false);
						break;

					case "GoToQuestion":
						DisplayQuestionPage();
						break;

					case "GoToStart":
						LoadLocalHTML("start.html");
						break;

					case "GoToVideo":
						DisplayVideoPage();
						break;

					case "LoginToFacebook":
						LoginToFacebook();
						break;

					case "ProcessEnterSweepstakes":
						Global.GameType = GameType.SweepstakesOnly;
						LoadLocalHTML("registration.html");
						break;

					case "ProcessPlayAndReg":
						Global.GameType = GameType.GameAndSweepstakes;
						LoadLocalHTML("registration.html");
						break;

					case "ProcessPlayOnly":
						Global.GameType = GameType.GameOnly;
						// Clearing CurrentUser makes later answers and photo shares skip the
						// server submission and record progress only locally.
						Global.GameManager.CurrentUser = null;
						StartGame();
						break;

					case "ProcessRegistration":
						// Absent parameters arrive as null. ProcessRegistration treats an age that
						// cannot be parsed as 0.
						ProcessRegistration(queryString["firstName"], queryString["lastName"], queryString["email"],
								queryString["postalCode"], queryString["age"]);
						break;

					case "ProcessRightAnswer":
						ProcessRightAnswer();
						break;

					// Start page started.
					case "ProcessStart":
						ProcessStart();
						break;

					case "ResumeScavengerHunt":
						ResumeScavengerHunt();
						break;

					case "ScanQRCode":
						UIManager.LaunchQrReader(QRReaderCompleted, uiActivity);
						break;

					case "SkipForever":
						SkipTask(true);
						break;

					case "SkipForNow":
						SkipTask(false);
						break;

					case "TakePhoto":
						TakePicture();
						break;

					case "UploadPhoto":
						photoMessage = queryString["message"];
						UploadPhotoToFacebook();
						break;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("WebViewController.HandleHybridURL Error: " + ex.Message);
			}
		}

		protected void HandleLoadError()
		{
			UIManager.DisplayOKPopup("Network Problem", "It appears there is a network problem. This App requires a connection to the Internet. Please ensure your device is connected and then try again.", null, uiActivity);
		}

		protected void LoadCurrentURLWithTest()
		{
			// A status of Unknown is treated the same as no connection.
			if (NetworkManager.InternetConnectionStatus() == NetworkStatus.NotConnected || NetworkManager.InternetConnectionStatus() == NetworkStatus.Unknown)
			{
				HandleLoadError();
				return;
			}
			else
			{
				// Only called when a reachability test was asked for, by the field or by LoadURL.
				if (!NetworkManager.IsURLReachable(url))
				{
					HandleLoadError();
					return;
				}
			}

			ShowWebView();

			try
			{
				uiWebView.LoadUrl(url);
			}
			catch (Exception)
			{
				HandleLoadError();
			}
		}


		protected void LoadCurrentURL()
		{
			if (NetworkManager.InternetConnectionStatus() == NetworkStatus.NotConnected || NetworkManager.InternetConnectionStatus() == NetworkStatus.Unknown)
			{
				HandleLoadError();
				return;
			}

			ShowWebView();

			try
			{
				uiWebView.LoadUrl(url);
			}
			catch (Exception)
			{
				HandleLoadError();
			}
		}

		/// <summary>
		/// The asset folder is used as the base URL so relative links, scripts and images in the
		/// generated HTML resolve against the bundled html files.
		/// </summary>
		protected void LoadHTML(string html)
		{
			uiWebView.LoadDataWithBaseURL("file:///android_asset/html/", html, "text/html", "UTF-8", null);
		}

		protected void LoadLocalHTML(string filename)
		{
			uiWebView.LoadUrl("file:///android_asset/html/" + filename);
		}

		public void LoadURL(string url, bool testReachability)
		{
			this.url = url;

			if (this.url != null && this.url.StartsWith("hybrid", StringComparison.OrdinalIgnoreCase))
			{
				HandleHybridURL(url);
			}
			else if (testReachability)
			{
				LoadCurrentURLWithTest();
			}
			else
			{
				LoadCurrentURL();
			}
		}

		/// <summary>
		/// Runs script in the page currently loaded by loading a javascript: URL. The named
		/// functions, such as hideAllPopups, must be defined by that page. Errors are only logged.
		/// </summary>
		protected void ExecuteJavascript(string js)
		{
			try
			{
				uiWebView.LoadUrl("javascript:" + js);
			}
			catch (Exception ex)
			{
				Console.WriteLine("WebViewController.ExecuteJavascript Error: " + ex.Message);
			}
		}

		protected void QRReaderCompleted(string qrCode)
		{
			// Work is posted to the UI thread because it touches the WebView. A null code does
			// nothing.
			UIManager.RunOnUIThread(() =>
			{
				if (qrCode != null)
				{
					bool success;

					Global.GameManager.CurrentScavengerHunt.SubmitQRCode(qrCode, out success);

					// On a match, progress is saved before routing. A trivia task with a video
					// opens the video activity, a trivia task without one opens the question page,
					// and a photo-share task opens photoshare.html. Any other task type leaves the
					// page as it is.
					if (success == true)
					{
						Global.GameManager.SaveGame();
						if (Global.GameManager.CurrentScavengerHunt.CurrentTask.Type == TaskType.TriviaQuestion)
						{
							if (!string.IsNullOrWhiteSpace(Global.GameManager.CurrentScavengerHunt.CurrentTask.VideoFileName))
							{
								DisplayVideoPage();
							}
							else
							{
								DisplayQuestionPage();
							}
						}
						else if (Global.GameManager.CurrentScavengerHunt.CurrentTask.Type == TaskType.PhotoShare)
						{
							LoadLocalHTML("photoshare.html");
						}
					}
					else
					{
						UIManager.DisplayOKPopup("", "The QR code scanned does not match.  Please try again.", null, uiActivity);
					}
				}
			});
		}

		protected Rectangle CalculateWebViewRect()
		{
			// Calculate the aspect ratio.
			var sizeBefore = new Size(750, 1125);

			// The design size is 750x1125, a ratio of about 0.667.
			float aspectRatioBefore = (float)sizeBefore.Width / sizeBefore.Height;

			// Calculate the aspect ratio.
			var uiSize = UIManager.GetScreenSize(uiActivity);

			float aspectRatioAfter = (float)uiSize.Width / uiSize.Height;

			// On a wide screen, the view keeps the design ratio at full height and is centred. For
			// example, 1920x1200 (ratio 1.6) gives width 800 and x = 560. A 1080x1920 screen
			// (ratio 0.5625) fails the ratio test and gets the full screen.
			if (uiSize.Width > sizeBefore.Width && aspectRatioAfter > aspectRatioBefore)
			{
				var height = uiSize.Height;
				var width = (int)(height * aspectRatioBefore);
				var x = (uiSize.Width - width) / 2;
				var y = 0;

				return new Rectangle(x, y, width, height);
			}

			return new Rectangle(0, 0, uiSize.Width, uiSize.Height);
		}

		/// <summary>
		/// Renders the current task's clue through the Clue view and loads it as HTML. This
		/// requires CurrentScavengerHunt to be set.
		/// </summary>
		protected void DisplayCluePage()
		{
			// Get the clue information.
			var model = Global.GameManager.CurrentScavengerHunt.CurrentTask.Clue;

			// Load the appropriate HTML.
			var questionView = new Clue();
			questionView.Model = model;

			var html = questionView.GenerateString();
			LoadHTML(html);
		}

		/// <summary>
		/// Renders the current task through the Question view. This requires CurrentScavengerHunt
		/// to be set.
		/// </summary>
		protected void DisplayQuestionPage()
		{
			// Get the question information.
			var model = Global.GameManager.CurrentScavengerHunt.CurrentTask;

			// Load the quesion HTML.
			var questionView = new Question();
			questionView.Model = model;

			var html = questionView.GenerateString();
			LoadHTML(html);
		}

		protected void DisplayVideoPage()
		{
			var videoIntent = new Intent(uiActivity, typeof(VideoActivity));
			uiActivity.StartActivity(videoIntent);
		}

		protected void DisplayPleaseWait(string message)
		{
			HideAllPopups();

			ExecuteJavascript(@"displayPleaseWait('" + message + "');");
		}

		protected void DisplayContinueExistingBrush()
		{
			HideAllPopups();

			ExecuteJavascript(@"displayContinueExistingBrush();");
		}

		protected void HideAllPopups()
		{
			ExecuteJavascript(@"hideAllPopups();");
		}

		/// <summary>
		/// A finished hunt runs completion processing and shows the congratulations page. Otherwise
		/// the hunt advances, and if GoToNextTask returns false the page stays unchanged.
		/// </summary>
		protected void NextTask()
		{
			if (Global.GameManager.CurrentScavengerHunt.IsScavengerHuntCompleted)
			{
				Global.GameManager.ProcessScavengerHuntCompletion();
				LoadLocalHTML("congratulations.html");
			}
			else
			{
				if (Global.GameManager.CurrentScavengerHunt.GoToNextTask())
				{
					DisplayCluePage();
				}
			}
		}

		/// <summary>
		/// For a registered user, the photo share is recorded locally only after the server reports
		/// Success, so any other result leaves the task unsubmitted. A user who is not registered
		/// is recorded locally at once.
		/// </summary>
		protected void ProcessPhotoSubmitted()
		{
			if (Global.GameManager.CurrentUser != null)
			{
				SubmitQuestion("photoShare", () =>
				{
					Global.GameManager.CurrentScavengerHunt.SubmitPhotoShare();
					Global.GameManager.SaveGame();
					NextTask();
				});
			}
			else
			{
				Global.GameManager.CurrentScavengerHunt.SubmitPhotoShare();
				Global.GameManager.SaveGame();
				NextTask();
			}
		}

		/// <summary>
		/// The entered age only chooses a birth date. An age of 18 or more gives DateTime.MinValue,
		/// which the data user's Birthdate setter turns into a very large age, so IsAgeOfMajority
		/// is true. Anything lower, including text that is not a number (read as 0), gives
		/// DateTime.Now, which makes the age 0 and the flag false.
		/// </summary>
		protected void ProcessRegistration(string firstName, string lastName, string email, string postalCode, string ageEntered)
		{
			// Check age.
			int ageEnteredAsInt;
			if (!Int32.TryParse(ageEntered, out ageEnteredAsInt))
			{
				ageEnteredAsInt = 0;
			}

			// Submit the user.
			var user = new User()
			{
				BirthDate = ageEnteredAsInt >= 18 ? DateTime.MinValue : DateTime.Now,
				Email = email,
				FirstName = firstName,
				LastName = lastName,
				PostalCode = postalCode
			};

			SubmitUser(user);
		}

		/// <summary>
		/// The current task's QR code is sent as the question text. The correct answer index is
		/// then recorded as the player's answer, only after Success for registered users and
		/// directly otherwise.
		/// </summary>
		protected void ProcessRightAnswer()
		{
			if (Global.GameManager.CurrentUser != null)
			{
				SubmitQuestion(Global.GameManager.CurrentScavengerHunt.CurrentTask.QRCode, () =>
				{
					bool success;
					Global.GameManager.CurrentScavengerHunt.SubmitAnswer(Global.GameManager.CurrentScavengerHunt.CorrectAnswerIndex, out success);
					Global.GameManager.SaveGame();
					NextTask();
				});
			}
			else
			{
				bool success;
				Global.GameManager.CurrentScavengerHunt.SubmitAnswer(Global.GameManager.CurrentScavengerHunt.CorrectAnswerIndex, out success);
				Global.GameManager.SaveGame();
				NextTask();
			}
		}

		protected void ProcessStart()
		{
			// Check for updated game data.
			Global.GameManager.CheckGameDataUpdate(2);

			// An unfinished hunt that can be restarted asks the page whether to continue. One that
			// cannot be restarted resumes straight away. With no hunt, or a finished one, the main
			// page is shown.
			if (Global.GameManager.CurrentScavengerHunt != null && !Global.GameManager.CurrentScavengerHunt.IsScavengerHuntCompleted)
			{
				if (Global.GameManager.CurrentScavengerHunt.CanRestart)
				{
					DisplayContinueExistingBrush();
				}
				else
				{
					ResumeScavengerHunt();
				}
			}
			else
			{
				LoadLocalHTML("main.html");
			}
		}

		/// <summary>
		/// Chooses the page from progress. A completed task advances to the next clue. A scanned
		/// task shows its photo-share, video or question page. An unscanned task shows its clue.
		/// </summary>
		protected void ResumeScavengerHunt()
		{
			if (Global.GameManager.CurrentScavengerHunt.IsCurrentTaskCompleted)
			{
				if (Global.GameManager.CurrentScavengerHunt.GoToNextTask())
				{
					DisplayCluePage();
				}
			}
			else
			{
				if (Global.GameManager.CurrentScavengerHunt.IsCurrentQRCodeScanned)
				{
					if (Global.GameManager.CurrentScavengerHunt.CurrentTask.Type == TaskType.PhotoShare)
					{
						LoadLocalHTML("photoshare.html");
					}
					else if (Global.GameManager.CurrentScavengerHunt.CurrentTask.Type == TaskType.TriviaQuestion)
					{
						if (!string.IsNullOrWhiteSpace(Global.GameManager.CurrentScavengerHunt.CurrentTask.VideoFileName))
						{
							DisplayVideoPage();
						}
						else
						{
							DisplayQuestionPage();
						}
					}
				}
				else
				{
					DisplayCluePage();
				}
			}
		}

		protected void SkipTask(bool forever)
		{
			// The forever flag is passed through unchanged; the game is saved before moving on.
			Global.GameManager.CurrentScavengerHunt.SkipTask(forever);
			Global.GameManager.SaveGame();
			NextTask();
		}

		protected void StartGame()
		{
			// A new hunt is generated and started before its first clue is shown.
			Global.GameManager.GenerateNewScavengerHunt();
			Global.GameManager.CurrentScavengerHunt.Start();
			DisplayCluePage();
		}

		protected void TakePicture()
		{
			// The camera app writes the full image to the fixed file
			// Pictures/Velrenia/TorsaBex.tmp, creating the folder when needed. Call rebuilds the
			// same path for the upload, so each capture replaces the previous one.
			var parent = new JavaFile(Android.OS.Environment.GetExternalStoragePublicDirectory("Pictures"), "Velrenia");

			if (!parent.Exists())
			{
				parent.Mkdirs();
			}

			var takePictureIntent = new Intent(MediaStore.ActionImageCapture);
			var filename = "TorsaBex.tmp";
			var file = new JavaFile(parent, filename);
			var outputFileUri = Android.Net.Uri.FromFile(file);

			takePictureIntent.PutExtra(MediaStore.ExtraOutput, outputFileUri);

			uiActivity.StartActivityForResult(takePictureIntent, CameraRequestCode);
		}

		protected void LoginToFacebook()
		{
			if (NetworkManager.InternetConnectionStatus() == NetworkStatus.NotConnected || NetworkManager.InternetConnectionStatus() == NetworkStatus.Unknown)
			{
				UIManager.DisplayOKPopup("Facebook", "Failed to connect to Facebook.  Please check your Internet connection.", null, uiActivity);
				HideAllPopups();

				return;
			}

			// This is the first step, so the facebook request type is GetUserInfo.
			facebookRequestType = FacebookRequestType.GetUserInfo;
			var permissions = new string[] { "email", "user_birthday" };

			Xamarin.Facebook.Settings.ApplicationId = "YOUR_FACEBOOK_APP_ID";
			Session.OpenActiveSession(uiActivity, true, permissions, this);
		}

		protected void UploadPhotoToFacebook()
		{
			if (NetworkManager.InternetConnectionStatus() == NetworkStatus.NotConnected || NetworkManager.InternetConnectionStatus() == NetworkStatus.Unknown)
			{
				UIManager.DisplayOKPopup("Facebook", "Failed to connect to Facebook.  Please check your Internet connection.", null, uiActivity);
				HideAllPopups();

				return;
			}

			facebookRequestType = FacebookRequestType.UploadPhoto;
			// Allows Call to ask for publish_actions a single time during this upload.
			facebookCanRequestPermission = true;

			var permissions = new string[] { "email", "user_birthday" };

			Xamarin.Facebook.Settings.ApplicationId = "YOUR_FACEBOOK_APP_ID";
			Session.OpenActiveSession(uiActivity, true, permissions, this);
		}

		/// <summary>
		/// Session state callback. For GetUserInfo, an open session starts a profile request that
		/// answers in OnCompleted(IGraphUser). For UploadPhoto, an open session with
		/// publish_actions uploads the captured file. Without that permission, Call asks once, and
		/// clearing the flag stops repeat requests when a later callback still lacks it. A session
		/// that is not open only hides page popups.
		/// </summary>
		public void Call(Session session, SessionState state, Java.Lang.Exception exception)
		{
			// If we are getting FB user profile information, handle it here.
			if (facebookRequestType == FacebookRequestType.GetUserInfo)
			{
				if (session.IsOpened)
				{
					Request.ExecuteMeRequestAsync(session, this);
				}
				else
				{
					HideAllPopups();
				}

				return;
			}

			// Otherwise, we are uploading a photo.
			if (facebookRequestType == FacebookRequestType.UploadPhoto)
			{
				if (session.IsOpened)
				{
					// Get the session permissions.
					if (session.Permissions.Contains("publish_actions"))
					{
						// We have the correct permissions to upload.
						var parent = new JavaFile(Android.OS.Environment.GetExternalStoragePublicDirectory("Pictures"), "Velrenia");

						var filename = "TorsaBex.tmp";
						var file = new JavaFile(parent, filename);

						var uri = Android.Net.Uri.FromFile(file);
						var uriToString = uri.ToString();

						var javaURI = new JavaNetURI(uriToString);

						var javaFile = new JavaFile(javaURI);

						// Create the request, set the filename and execute.
						var uploadRequest = Request.NewUploadPhotoRequest(session, javaFile, this);
						uploadRequest.Parameters.PutString("name", photoMessage);

						Request.ExecuteBatchAsync(uploadRequest);
					}
					else
					{
						// We don't have permission.  Let's ask.
						// Only ask one time.
						if (facebookCanRequestPermission == true)
						{
							var newPermissionsRequest = new Session.NewPermissionsRequest(uiActivity, "publish_actions");
							facebookCanRequestPermission = false;
							session.RequestNewPublishPermissions(newPermissionsRequest);
						}
					}
				}
				else
				{
					HideAllPopups();
				}

			}
		}

		/// <summary>
		/// Profile callback. Missing names become empty strings. A missing email falls back to the
		/// Facebook Id, then to an empty string. The session is closed and its token cleared
		/// whether or not a profile arrived.
		/// </summary>
		public void OnCompleted(Xamarin.Facebook.Model.IGraphUser user, Response p1)
		{
			if (user != null)
			{
				var newUser = new User();

				newUser.FirstName = user.FirstName == null ? string.Empty : user.FirstName;
				newUser.LastName = user.LastName == null ? string.Empty : user.LastName;
				newUser.PostalCode = string.Empty;

				var email = user.GetProperty("email");

				if (email != null)
				{
					newUser.Email = email.ToString();
				}
				else
				{
					if (user.Id != null)
					{
						newUser.Email = user.Id;
					}
					else
					{
						newUser.Email = string.Empty;
					}
				}

				if (user.Birthday != null)
				{
					try
					{
						// The birth date is in MM/dd/yyyy format.
						var splitArray = user.Birthday.ToString().Split(new char[] { '/' });

						var year = Convert.ToInt32(splitArray[2]);
						var month = Convert.ToInt32(splitArray[0]);
						var day = Convert.ToInt32(splitArray[1]);

						newUser.BirthDate = new DateTime(year, month, day);
					}
					catch
					{
						newUser.BirthDate = DateTime.MinValue;
					}
				}

				SubmitUser(newUser);
			}
			else
			{
				HideAllPopups();
			}

			Session.ActiveSession.CloseAndClearTokenInformation();
		}

		/// <summary>
		/// Upload callback. On success the session is closed before the photo share is recorded. On
		/// failure a popup is shown and the session is left open.
		/// </summary>
		public void OnCompleted(Response response)
		{
			if (response.Error == null)
			{
				Session.ActiveSession.CloseAndClearTokenInformation();
				HideAllPopups();

				ProcessPhotoSubmitted();
			}
			else
			{
				UIManager.DisplayOKPopup("Facebook", "Photo Upload Failed.", null, uiActivity);
				HideAllPopups();
			}
		}

		/// <summary>
		/// Sends a registration to the server synchronously and reports the result in a popup.
		/// Assigning Birthdate on the data user also sets its IsAgeOfMajority flag.
		/// </summary>
		protected void SubmitUser(User user)
		{
			var uiActivityToPassIn = uiActivity;
			try
			{
				// Create the user.
				var newUser = new DataUser()
				{
					FirstName = user.FirstName,
					LastName = user.LastName,
					PostalCode = user.PostalCode,
					EmailAddress = user.Email,
					Birthdate = user.BirthDate,
					ContestId = 2
				};

				var client = new ServiceClient(Global.GameManager.ServiceURL, Global.GameManager.ServicePublicKey);

				var request = new UserCreateRequest(newUser);

				// Execute the server request and handle the response.
				var response = client.Create(request);

				switch (response.Result)
				{
					case RequestResult.ContestUnavailable:
						UIManager.DisplayOKPopup("Submission", "The contest is currently closed, please check contest.example for contest dates.", null, uiActivityToPassIn);
						break;

					case RequestResult.Duplicate:
						UIManager.DisplayOKPopup("Submission", "You can only register once every 24 hours.", null, uiActivityToPassIn);
						break;

					case RequestResult.Error:
						UIManager.DisplayOKPopup("Submission", "Failed to send your registration.", null, uiActivityToPassIn);
						break;

					case RequestResult.NoInternet:
						UIManager.DisplayOKPopup("Submission", "Failed to connect to the server.  Please check your Internet connection.", null, uiActivityToPassIn);
						break;

					case RequestResult.Success:
						// The success action either keeps the user, with the server-issued Id, and
						// starts the game, or clears CurrentUser and returns to the main page for
						// sweepstakes-only entries.
						UIManager.DisplayOKPopup("Submission", "Your registration was successfully recorded.  Thank you!", () =>
						{
							// Check for game type.
							if (Global.GameType == GameType.GameAndSweepstakes)
							{
								Global.GameManager.CurrentUser = user;
								Global.GameManager.CurrentUser.Id = response.UserId;
								StartGame();
							}
							else
							{
								// Valid for sweepstakes only.
								Global.GameManager.CurrentUser = null;
								LoadLocalHTML("main.html");
							}
						}, uiActivityToPassIn);
						break;
				}

				// Runs after every result, including any not listed in the switch.
				HideAllPopups();
			}
			catch (Exception ex)
			{
				Console.WriteLine("WebViewController.SubmitUser Error: " + ex.Message);
				UIManager.DisplayOKPopup("Submission", "Failed to send your registration.", null, uiActivityToPassIn);

				HideAllPopups();
			}
		}

		/// <summary>
		/// Requires CurrentUser to be set, and both callers check this. The onSucess action runs
		/// only on Success; other results and exceptions show a popup, and the game state is left
		/// unchanged.
		/// </summary>
		protected void SubmitQuestion(string question, Action onSucess)
		{
			var uiActivityToPassIn = uiActivity;
			try
			{
				// Submit the question.
				var submission = new Submission()
				{
					Question = question,
					UserId = Global.GameManager.CurrentUser.Id
				};

				var client = new ServiceClient(Global.GameManager.ServiceURL, Global.GameManager.ServicePublicKey);

				var request = new SubmissionCreateRequest(submission);

				// Execute the server request and handle the response.
				var response = client.Create(request);

				switch (response.Result)
				{
					case RequestResult.ContestUnavailable:
						UIManager.DisplayOKPopup("Submission", "The contest is currently closed.  Please check contest.example for contest dates.", null, uiActivityToPassIn);
						break;

					case RequestResult.Duplicate:
						UIManager.DisplayOKPopup("Submission", "You can only register once every 24 hours.", null, uiActivityToPassIn);
						break;

					case RequestResult.Error:
						UIManager.DisplayOKPopup("Submission", "Failed to send your progress.", null, uiActivityToPassIn);
						break;

					case RequestResult.NoInternet:
						UIManager.DisplayOKPopup("Submission", "Failed to connect to the server.  Please check your Internet connection.", null, uiActivityToPassIn);
						break;

					case RequestResult.Success:
						onSucess();
						break;
				}

				HideAllPopups();
			}
			catch (Exception ex)
			{
				Console.WriteLine("WebViewController.SubmitQuestion Error: " + ex.Message);
				UIManager.DisplayOKPopup("Submission", "Failed to send your progress.", null, uiActivityToPassIn);

				HideAllPopups();
			}
		}
	}
}
