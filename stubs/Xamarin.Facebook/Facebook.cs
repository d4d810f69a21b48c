// Stand-in for the Facebook sign-in and photo service (Xamarin.Facebook), not rebuilt: the phone
// holds at most one Facebook account, set by the user; sessions, the me-request, the publish
// permission and photo uploads work against that account. Callbacks run on the main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Facebook.Model;

namespace Xamarin.Facebook
{
	/// <summary>The Facebook account on the phone, and what was uploaded to it.</summary>
	public class Account
	{
		static int nextId = 100001;

		public static Account OnPhone { get; set; }

		public Account(string firstName, string lastName, string email, string birthday)
		{
			FirstName = firstName;
			LastName = lastName;
			Email = email;
			Birthday = birthday;
			Id = (nextId++).ToString();
		}

		public string Id { get; }
		public string FirstName { get; }
		public string LastName { get; }
		public string Email { get; }
		public string Birthday { get; }
		public List<KeyValuePair<string, string>> Uploads { get; } = new List<KeyValuePair<string, string>>();

		static Account()
		{
			Phone.ScreenParts.Add(() => OnPhone == null || OnPhone.Uploads.Count == 0 ? null :
				"Facebook uploads of " + OnPhone.FirstName + " " + OnPhone.LastName + ": " +
				string.Join("; ", OnPhone.Uploads.Select(u => u.Key + " \"" + u.Value + "\"")));
		}

		internal static void Post(Action action) => new Handler(Looper.MainLooper).Post(action);
	}

	public static class Settings
	{
		public static string ApplicationId { get; set; }
	}

	public enum SessionState { Closed, Opened, OpenedTokenUpdated }

	public class Session
	{
		readonly IStatusCallback callback;

		Session(IEnumerable<string> permissions, IStatusCallback callback)
		{
			Permissions = permissions.ToList();
			this.callback = callback;
			State = Account.OnPhone != null ? SessionState.Opened : SessionState.Closed;
		}

		public static Session ActiveSession { get; private set; }

		public SessionState State { get; private set; }
		public bool IsOpened => State != SessionState.Closed;
		public IList<string> Permissions { get; }

		/// <summary>Opens a session with the asked permissions when the phone has an account.</summary>
		public static Session OpenActiveSession(Activity activity, bool allowLoginUI, IEnumerable<string> permissions, IStatusCallback callback)
		{
			var session = ActiveSession = new Session(permissions, callback);
			Account.Post(() => callback.Call(session, session.State, null));
			return session;
		}

		/// <summary>
		/// Always true here, with the result ignored, whereas the Facebook SDK uses this call to
		/// complete a pending login or permission request.
		/// </summary>
		public bool OnActivityResult(Activity activity, int requestCode, int resultCode, Intent data) => true;

		public void RequestNewPublishPermissions(NewPermissionsRequest request)
		{
			foreach (var permission in request.Permissions) Permissions.Add(permission);
			// Every asked permission is granted at once here, with no prompt, whereas the SDK asks
			// the user, who may decline.
			State = SessionState.OpenedTokenUpdated;
			Account.Post(() => callback.Call(this, State, null));
		}

		/// <summary>
		/// No status callback fires here, while the SDK notifies the session's callback of the
		/// change to Closed.
		/// </summary>
		public void CloseAndClearTokenInformation()
		{
			State = SessionState.Closed;
			Permissions.Clear();
		}

		public interface IStatusCallback
		{
			void Call(Session session, SessionState state, Java.Lang.Exception exception);
		}

		public class NewPermissionsRequest
		{
			internal readonly string[] Permissions;
			public NewPermissionsRequest(Activity activity, params string[] permissions) { Permissions = permissions; }
		}
	}

	public class FacebookRequestError
	{
		public FacebookRequestError(string message) { ErrorMessage = message; }
		public string ErrorMessage { get; }
	}

	public class Response
	{
		public FacebookRequestError Error { get; internal set; }
	}

	public class Request
	{
		readonly Session session;
		readonly Java.IO.File photo;
		readonly ICallback callback;

		Request(Session session, Java.IO.File photo, ICallback callback)
		{
			this.session = session;
			this.photo = photo;
			this.callback = callback;
		}

		public Bundle Parameters { get; } = new Bundle();

		/// <summary>Hands the account's profile to the callback (null when the session is closed).</summary>
		public static void ExecuteMeRequestAsync(Session session, IGraphUserCallback callback)
		{
			var account = session.IsOpened ? Account.OnPhone : null;
			Account.Post(() => callback.OnCompleted(account == null ? null : new GraphUser(account), new Response
			{
				Error = account == null ? new FacebookRequestError("The session is closed.") : null
			}));
		}

		public static Request NewUploadPhotoRequest(Session session, Java.IO.File file, ICallback callback) => new Request(session, file, callback);

		/// <summary>Sends each photo with its name parameter to the account.</summary>
		public static void ExecuteBatchAsync(params Request[] requests)
		{
			foreach (var request in requests)
			{
				var response = new Response();
				if (!request.session.IsOpened || Account.OnPhone == null) response.Error = new FacebookRequestError("The session is closed.");
				else if (!request.photo.Exists()) response.Error = new FacebookRequestError("The photo file is missing.");
				else Account.OnPhone.Uploads.Add(new KeyValuePair<string, string>(System.IO.Path.GetFileName(request.photo.AbsolutePath), request.Parameters.GetString("name")));
				Account.Post(() => request.callback.OnCompleted(response));
			}
		}

		public interface IGraphUserCallback
		{
			void OnCompleted(IGraphUser user, Response response);
		}

		public interface ICallback
		{
			void OnCompleted(Response response);
		}

		class GraphUser : IGraphUser
		{
			readonly Account account;
			public GraphUser(Account account) { this.account = account; }
			public string Id => account.Id;
			public string FirstName => account.FirstName;
			public string LastName => account.LastName;
			public string Birthday => account.Birthday;
			public object GetProperty(string propertyName) => propertyName == "email" ? account.Email : null;
		}
	}
}

namespace Xamarin.Facebook.Model
{
	public interface IGraphUser
	{
		string Id { get; }
		string FirstName { get; }
		string LastName { get; }
		string Birthday { get; }
		object GetProperty(string propertyName);
	}
}
