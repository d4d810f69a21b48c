/*
 * Runs the app against a GameServer hosted in the test process. Serve copies the site files into
 * Home, optionally replaces GameData.xml, starts the server and makes it the default web proxy, so
 * requests for the service URL reach it. Dispose stops the server before restoring Wi-Fi. Tests
 * register through the hybrid registration link, read dialogs from the screen text, and check both
 * the app's state and the server's Users. Others check when Start adopts the service's game data,
 * plus the rules pages, the about text, and how ServiceClient maps web failures to RequestResult
 * values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Android;
using GameService;
using TorsaBex.Classes;
using TorsaBex.Classes.Utils;
using TorsaBex.Net;
using Xunit;

namespace TorsaBex.Tests
{
	/// <summary>The app against the game service replacement, hosted in this process and reached through the proxy setting.</summary>
	public abstract class ServiceTest : PhoneTest
	{
		protected GameServer Server;

		protected void Serve(int contestId = 2, string gameData = null)
		{
			var folder = Directory.CreateDirectory(Path.Combine(Home, "service")).FullName;
			// Copying into Home lets tests edit or delete the served files without touching the
			// site folder.
			foreach (var file in Directory.GetFiles("site")) File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
			if (gameData != null) File.WriteAllText(Path.Combine(folder, "GameData.xml"), gameData);
			Server = new GameServer(0, folder, contestId);
			Server.Start();
			// Routing every request through the local server keeps the app's configured service
			// URL unchanged.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Server.Port);
		}

		public override void Dispose()
		{
			// Server is null when a test never called Serve.
			Server?.Stop();
			base.Dispose();
		}

		protected static void Register(string email, string age = "30")
		{
			// The space in the postal code is sent as %20, and the server stores it decoded.
			Phone.Tap("hybrid:ProcessRegistration?firstName=Ann&lastName=Lee&email=" + Uri.EscapeDataString(email) + "&postalCode=M5V%202T6&age=" + age);
		}

		/// <summary>
		/// Dialog is the screen text from the dialog marker to the end, or empty when no dialog is
		/// shown.
		/// </summary>
		protected static string Dialog => Screen.Contains("+-- dialog") ? Screen.Substring(Screen.IndexOf("+-- dialog")) : "";
	}

	public class ServiceTests : ServiceTest
	{
		[Fact]
		public void RegistrationKeepsTheServiceUserIdAndStartsTheGame()
		{
			Serve();
			Start();
			Phone.Tap("hybrid:ProcessPlayAndReg");
			Assert.Contains("html/registration.html", Screen);
			Register("ann@example.com");
			Assert.Contains("Your registration was successfully recorded", Dialog);
			Phone.Press("OK");
			Assert.Contains("title: Clue", Screen);
			// The user id is the one the service assigned, which is 1 for the first registrant.
			Assert.Equal(1, Game.CurrentUser.Id);
			Assert.Equal("M5V 2T6", Server.Users[1].PostalCode);

			Phone.Tap("hybrid:ProcessPlayAndReg");
			// The same address in another case still counts as a repeat within 24 hours, and no
			// second user is stored.
			Register("ANN@example.com");
			Assert.Contains("You can only register once every 24 hours.", Dialog);
			Assert.Single(Server.Users);
		}

		[Fact]
		public void AClosedContestOrAStoppedServiceRefusesTheRegistration()
		{
			// The server is set to contest 3, while the app's contest is 2, so the server reports
			// the contest as closed.
			Serve(contestId: 3);
			Phone.Launch<MainActivity>();
			Phone.Tap("hybrid:ProcessPlayAndReg");
			Register("ann@example.com");
			Assert.Contains("The contest is currently closed", Dialog);
			Phone.Press("OK");

			// With the server stopped the send fails, and no current user is set.
			Server.Stop();
			Register("ann@example.com");
			Assert.Contains("Failed to send your registration.", Dialog);
			Phone.Press("OK");
			Assert.Null(Game.CurrentUser);
			Assert.Contains("html/registration.html", Screen);
		}

		/// <summary>
		/// Ages of 18 and above count as of age, while 17 and the non-numeric "eighteen" do not.
		/// </summary>
		[Theory]
		[InlineData("17", false)]
		[InlineData("18", true)]
		[InlineData("eighteen", false)]
		public void RegistrationSendsWhetherThePlayerIsOfAge(string age, bool ofAge)
		{
			Serve();
			Phone.Launch<MainActivity>();
			Phone.Tap("hybrid:ProcessEnterSweepstakes");
			Register("ann@example.com", age);
			Assert.Equal(ofAge, Server.Users[1].IsAgeOfMajority);
		}

		[Fact]
		public void SweepstakesOnlyGoesBackToTheMenuWithNoUser()
		{
			Serve();
			Start();
			Phone.Tap("hybrid:ProcessEnterSweepstakes");
			Register("ann@example.com");
			Phone.Press("OK");
			Assert.Contains("html/main.html", Screen);
			// Entering the sweepstakes records the user on the server but returns to the menu with
			// no current user.
			Assert.Null(Game.CurrentUser);
			Assert.Single(Server.Users);
		}

		[Fact]
		public void ARegisteredPlayersAnswerIsSubmittedAndTheFinishedHuntRecorded()
		{
			Serve();
			Start();
			Phone.Tap("hybrid:ProcessPlayAndReg");
			Register("ann@example.com");
			Phone.Press("OK");
			Scan("TORSABEX-TURNTABLE");
			var userId = Game.CurrentUser.Id;
			// An id unknown to the server makes the submission fail, so the task stays open on the
			// question page.
			Game.CurrentUser.Id = 99;
			Phone.Tap("hybrid:ProcessRightAnswer");
			Assert.Contains("Failed to send your progress.", Dialog);
			Assert.Contains("title: Question", Screen);
			Assert.False(Game.CurrentScavengerHunt.IsCurrentTaskCompleted);
			Phone.Press("OK");

			Game.CurrentUser.Id = userId;
			Phone.Tap("hybrid:ProcessRightAnswer");
			Assert.Contains("html/congratulations.html", Screen);
			var save = FileManager.ReadXMLFile<VelreniaGameSave>("GameSave.XML");
			// After the finish, the save keeps only the result, with both hunt and user cleared.
			Assert.Null(save.CurrentScavengerHunt);
			Assert.Null(save.CurrentUser);
			Assert.Equal("ann@example.com", save.GameResults.Single().Email);
			Assert.Equal(1, save.GameResults.Single().TotalPoints);

			Game.CurrentUser = new User { Id = userId };
			// Resubmitting the same user and question comes back as Duplicate, which shows the
			// earlier submission was recorded.
			Assert.Equal(RequestResult.Duplicate, new ServiceClient(Game.ServiceURL, "").Create(new SubmissionCreateRequest(new Data.Submission { UserId = userId, Question = "TORSABEX-TURNTABLE" })).Result);
		}

		[Fact]
		public void StartTakesNewerGameDataFromTheService()
		{
			Serve();
			Start();
			// The service's version 2 beats the bundled 1, so Start adopts it and writes it to
			// disk.
			Assert.Equal(2, Game.Version);
			Assert.Equal(2, FileManager.ReadXMLFile<VelreniaGameData>("GameData.XML").VersionNumber);
			Phone.Tap("hybrid:ProcessPlayOnly");
			Assert.Contains("Find the pickup truck on the turntable", Screen);
		}

		[Fact]
		public void StartTakesGameDataWithADecimalVersionAndLineBreaksOnACommaLocale()
		{
			var culture = CultureInfo.CurrentCulture;
			// Under a comma-decimal culture, "2.5" must still read as 2.5, and the added line
			// break must reach the clue text.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Serve(gameData: File.ReadAllText("site/GameData.xml").Replace("<VersionNumber>2<", "<VersionNumber>2.5<").Replace("in Hall C.", "in Hall C.\nAsk at the desk."));
				Start();
				Assert.Equal(2.5f, Game.Version);
				Assert.Equal(2.5f, FileManager.ReadXMLFile<VelreniaGameData>("GameData.XML").VersionNumber);
				Phone.Tap("hybrid:ProcessPlayOnly");
				Assert.Contains("Ask at the desk.", Screen);
			}
			finally
			{
				// The culture is restored because tests share the process and run one at a time.
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Theory]
		[InlineData("equal")]
		[InlineData("none")]
		[InlineData("stopped")]
		[InlineData("network none")]
		public void StartKeepsTheGameDataOtherwise(string service)
		{
			// "equal" serves version 1, the same as the bundled data. "none" removes the file,
			// "stopped" halts the server, and "network none" drops the network. In each case the
			// version stays 1.
			Serve(gameData: service == "equal" ? File.ReadAllText("site/GameData.xml").Replace("<VersionNumber>2<", "<VersionNumber>1<") : null);
			if (service == "none") File.Delete(Path.Combine(Home, "service", "GameData.xml"));
			if (service == "stopped") Server.Stop();
			Phone.Launch<MainActivity>();
			// The network is cut after launch but before ProcessStart, so only the data check
			// meets it.
			if (service == "network none") Phone.SetNetwork(null);
			Phone.Tap("hybrid:ProcessStart");
			Assert.Equal(1, Game.Version);
			Phone.Tap("hybrid:ProcessPlayOnly");
			Assert.Contains("Find the red convertible", Screen);
		}

		[Fact]
		public void RulesPagesComeFromTheService()
		{
			Serve();
			Start();
			Phone.Tap("hybrid:GoToRulesMain");
			Assert.Contains("links: hybrid:GoToRulesContest hybrid:GoToRulesEULA hybrid:GoToRulesPrivacy hybrid:GoToRulesThirdParty hybrid:GoToMain", Screen);
			// Each entry is the link suffix, the service path and the expected title, separated by
			// colons.
			foreach (var page in new[] { "Contest:contest-rules:Contest Rules", "EULA:eula:End User Licence Agreement", "Privacy:privacy-policy:Privacy Policy", "ThirdParty:third-party-licenses:Third Party Licences" })
			{
				var parts = page.Split(':');
				Phone.Tap("hybrid:GoToRules" + parts[0]);
				Assert.Contains("page: http://www.gameservice.example/TorsaBex/" + parts[1] + "\ntitle: " + parts[2], Screen);
				Phone.Tap("hybrid:GoToRulesMain");
			}

			// Without a network, the rules link shows a Network Problem dialog and the rules menu
			// stays. Dispose restores Wi-Fi afterwards.
			Phone.SetNetwork(null);
			Phone.Tap("hybrid:GoToRulesEULA");
			Assert.Contains("Network Problem", Dialog);
			Assert.Contains("html/rules-main.html", Screen);
		}

		[Fact]
		public async System.Threading.Tasks.Task AboutTextComesFromTheService()
		{
			Serve();
			var client = new ServiceClient("http://www.gameservice.example/TorsaBex", "");
			// Non-ASCII characters must come back unchanged from both the sync and async calls.
			var about = File.ReadAllText("site/about.txt") + " Salut, café!";
			File.WriteAllText(Path.Combine(Home, "service", "about.txt"), about);
			Assert.Equal(about, client.GetAbout(new ContentRequest(2)).Content);
			Assert.Equal(about, (await client.GetAboutAsync(new ContentRequest(2))).Content);
		}

		[Fact]
		public void WebErrorsBecomeResults()
		{
			// A .invalid host cannot resolve, which gives NoInternet. A stopped server behind the
			// proxy gives Error instead.
			var unknownHost = new ServiceClient("http://torsabex.invalid", "");
			Assert.Equal(RequestResult.NoInternet, unknownHost.GetSettings(new SettingsRequest(2)).Result);
			Serve();
			Server.Stop();
			var client = new ServiceClient("http://www.gameservice.example/TorsaBex", "");
			Assert.Equal(RequestResult.Error, client.GetAbout(new ContentRequest(2)).Result);
			Assert.Equal(RequestResult.Error, client.Create(new UserCreateRequest(new Data.User())).Result);
		}
	}
}
