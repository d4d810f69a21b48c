using System.IO;
using Android;
using TorsaBex.Net;
using Xamarin.Facebook;
using Xunit;

namespace TorsaBex.Tests
{
	public class FacebookTests : ServiceTest
	{
		[Fact]
		public void LoginRegistersTheProfileAndStartsPlayAndRegister()
		{
			Serve();
			Phone.Launch<MainActivity>();
			Phone.Tap("hybrid:ProcessPlayAndReg");
			Phone.Tap("hybrid:LoginToFacebook");
			Assert.Contains("scripts run: hideAllPopups();", Screen);
			Assert.Equal("", Dialog);
			Assert.Empty(Server.Users);

			// With the network off, the same tap must end in the connection dialog instead. Press
			// takes that dialog off the screen before Wi-Fi is restored.
			Phone.SetNetwork(null);
			Phone.Tap("hybrid:LoginToFacebook");
			Assert.Contains("Failed to connect to Facebook.", Dialog);
			Phone.Press("OK");
			Phone.SetNetwork(Android.Net.ConnectivityType.Wifi);

			Account.OnPhone = new Account("Ann", "Lee", "ann@example.com", "05/06/1990");
			Phone.Tap("hybrid:LoginToFacebook");
			Assert.Contains("Your registration was successfully recorded", Dialog);
			Assert.Equal("ann@example.com", Server.Users[1].EmailAddress);
			// The session is closed again after registration, so a later login starts without the
			// earlier token.
			Assert.False(Session.ActiveSession.IsOpened);
			Phone.Press("OK");
			Assert.Contains("title: Clue", Screen);
			Assert.Equal(1, Game.CurrentUser.Id);
		}

		[Theory]
		[InlineData(null, "05/06/1990", true)]
		[InlineData("kid@example.com", "12/31/2015", false)]
		[InlineData("ann@example.com", null, false)]
		public void TheProfileGivesTheEmailOrIdAndTheAge(string email, string birthday, bool ofAge)
		{
			Serve();
			Phone.Launch<MainActivity>();
			Phone.Tap("hybrid:ProcessEnterSweepstakes");
			Account.OnPhone = new Account("Ann", "Lee", email, birthday);
			Phone.Tap("hybrid:LoginToFacebook");
			Assert.Equal(email ?? Account.OnPhone.Id, Server.Users[1].EmailAddress);
			Assert.Equal(ofAge, Server.Users[1].IsAgeOfMajority);
		}

		[Fact]
		public void PhotoIsUploadedWithItsMessageAndSubmitted()
		{
			Serve();
			Phone.Launch<MainActivity>();
			Phone.Tap("hybrid:ProcessPlayAndReg");
			Register("ann@example.com");
			Phone.Press("OK");
			Scan("TORSABEX-ENTRANCE");
			Phone.Tap("hybrid:TakePhoto");
			Assert.Contains("html/photoshare2.html", Screen);
			var photo = Path.Combine(Home, "external", "Pictures", "Velrenia", "TorsaBex.tmp");
			Assert.True(File.Exists(photo));

			Account.OnPhone = new Account("Ann", "Lee", "ann@example.com", "05/06/1990");
			File.Delete(photo);
			Phone.Tap("hybrid:UploadPhoto?message=Hello");
			Assert.Contains("Photo Upload Failed.", Dialog);
			Assert.Contains("html/photoshare2.html", Screen);
			Phone.Press("OK");

			// An empty file is enough, because the upload only checks that the file exists. It
			// then records the name TorsaBex.tmp with the message, and the app moves on to the
			// next clue.
			File.WriteAllText(photo, "");
			Phone.Tap("hybrid:UploadPhoto?message=Hello");
			Assert.Contains("Facebook uploads of Ann Lee: TorsaBex.tmp \"Hello\"", Screen);
			Assert.Contains("Find the wagon with the black book", Screen);
			Assert.Equal(1, Game.CurrentScavengerHunt.TotalPoints);
			// A second photoShare submission for user 1 must come back as Duplicate, which proves
			// the app already submitted it.
			Assert.Equal(RequestResult.Duplicate, new ServiceClient(Game.ServiceURL, "").Create(new SubmissionCreateRequest(new Data.Submission { UserId = 1, Question = "photoShare" })).Result);
		}
	}
}
