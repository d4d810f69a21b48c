/*
 * Drives the bundled hunt end to end through the phone screen. Most tests begin with PlayOnly, tap
 * hybrid links, feed codes through Scan, then check the rendered screen text and Game's current
 * hunt. The three constant codes pick out the photo, video and question tasks. Tests that restart
 * set Global.GameManager to null first, so the next Start rebuilds from the saved file rather than
 * from memory. The last three tests skip the screen to check Task shuffling, which GameData
 * version wins on disk, and how an unreadable save is handled.
 */
using System.IO;
using System.Linq;
using Android;
using TorsaBex.Classes;
using TorsaBex.Classes.Utils;
using Xunit;

namespace TorsaBex.Tests
{
	/// <summary>The bundled hunt: a photo task, a trivia task with a video, one without.</summary>
	public class HuntTests : PhoneTest
	{
		/// <summary>
		/// These must equal the QRCode values of tasks in the bundled GameData.XML, since Scan only
		/// opens a task page when the code matches the current task.
		/// </summary>
		const string PhotoCode = "TORSABEX-ENTRANCE", VideoCode = "TORSABEX-BLACKBOOK", QuestionCode = "TORSABEX-CHARGER";

		[Fact]
		public void ScanChecksTheCodeAndOpensThePhotoPage()
		{
			PlayOnly();
			Phone.Tap("hybrid:ScanQRCode");
			Assert.Contains("QR scanner", Screen);
			// A null scan acts as a cancelled scan: the scanner closes and the clue stays, with no
			// mismatch dialog.
			ZXing.Mobile.MobileBarcodeScanner.UserScans(null);
			Assert.DoesNotContain("QR scanner", Screen);
			Assert.Contains("title: Clue", Screen);

			Scan("WRONG");
			Assert.Contains("The QR code scanned does not match", Screen);
			// The mismatch dialog has to be dismissed before the next scan can be started.
			Phone.Press("OK");
			Scan(PhotoCode);
			Assert.Contains("html/photoshare.html", Screen);
			Assert.Contains("hybrid:TakePhoto", Screen);
		}

		[Fact]
		public void VideoPlaysToTheEndThenReplaysOrOpensTheQuestion()
		{
			PlayOnly();
			Phone.Tap("hybrid:SkipForNow");
			Scan(VideoCode);
			Assert.Contains("== VideoActivity ==", Screen);
			Assert.Contains("played BlackBook to the end", Screen);
			Assert.Contains("[btnViewReplay]", Screen);
			// Back after the video ends keeps the player on VideoActivity rather than returning to
			// the clue.
			Phone.Back();
			Assert.Contains("== VideoActivity ==", Screen);

			Phone.Click("btnViewReplay");
			Assert.Contains("played BlackBook to the end", Screen);
			Phone.Click("btnAnswerQuestion");
			Assert.Contains("== MainActivity ==", Screen);
			Assert.Contains("title: Question", Screen);
			Assert.Contains("What does the black book of a used car tell a buyer?", Screen);
			Assert.Contains("Its trade-in value", Screen);
			// The upper-cased "all of the above" answer sitting directly before the links shows it
			// stays last after the shuffle.
			Assert.Contains("ALL OF THE ABOVE\nlinks:", Screen);
		}

		[Fact]
		public void TriviaWithoutVideoShowsTheQuestion()
		{
			PlayOnly();
			// The red convertible and the wagon are skipped for good, which leaves the hatchback
			// question current.
			Phone.Tap("hybrid:SkipForever");
			Phone.Tap("hybrid:SkipForever");
			Scan(QuestionCode);
			Assert.Contains("== MainActivity ==", Screen);
			Assert.Contains("Does the hatchback charge from a home outlet?", Screen);
			// Either order is accepted because the answers are shuffled.
			Assert.Matches("(Yes No|No Yes)\nlinks:", Screen);
		}

		[Fact]
		public void MissingVideoFileGoesStraightToTheQuestion()
		{
			PlayOnly();
			Phone.Tap("hybrid:SkipForNow");
			// The wagon task is pointed at a video file the app cannot find, so scanning skips
			// VideoActivity.
			Game.CurrentScavengerHunt.CurrentTask.VideoFileName = "PZEV.mp4";
			Scan(VideoCode);
			Assert.Contains("== MainActivity ==", Screen);
			Assert.Contains("What does the black book of a used car tell a buyer?", Screen);
		}

		[Fact]
		public void RightAnswersAndSkipsLeadThroughTheHuntToCongratulations()
		{
			PlayOnly();
			Phone.Tap("hybrid:SkipForNow");
			Assert.Contains("Find the wagon with the black book", Screen);
			Scan(VideoCode);
			Phone.Click("btnAnswerQuestion");
			Phone.Tap("hybrid:ProcessRightAnswer");
			Assert.Contains("Find the electric hatchback", Screen);
			Phone.Tap("hybrid:SkipForever");
			Assert.Contains("Find the red convertible", Screen);
			// The convertible is the only unfinished task left, so skipping it for now leaves it
			// current.
			Phone.Tap("hybrid:SkipForNow");
			Assert.Contains("Find the red convertible", Screen);
			Scan(PhotoCode);
			Phone.Tap("hybrid:SkipForever");

			Assert.Contains("html/congratulations.html", Screen);
			Assert.True(Game.CurrentScavengerHunt.IsScavengerHuntCompleted);
			// Only the wagon question was answered, and skips score nothing, so the total is 1.
			Assert.Equal(1, Game.CurrentScavengerHunt.TotalPoints);
			// Once the hunt is complete, Start lands on the main menu instead of resuming.
			Start();
			Assert.Contains("html/main.html", Screen);
		}

		[Theory]
		[InlineData(null, "Find the wagon with the black book")]
		[InlineData(PhotoCode, "html/photoshare.html")]
		[InlineData(VideoCode, "== VideoActivity ==")]
		[InlineData(QuestionCode, "Does the hatchback charge from a home outlet?")]
		public void RestartResumesThePageThePlayerLeft(string code, string page)
		{
			// With no code, one permanent skip moves on to the wagon clue. Otherwise the test
			// skips for now until the task with that code is current, then scans it. The resumed
			// page is therefore the page reached after that scan.
			PlayOnly();
			if (code == null) Phone.Tap("hybrid:SkipForever");
			while (code != null && Game.CurrentScavengerHunt.CurrentTask.QRCode != code) Phone.Tap("hybrid:SkipForNow");
			if (code != null) Scan(code);

			// Clearing the manager forces Start to rebuild it from GameSave.XML.
			Global.GameManager = null;
			Start();
			Assert.Contains("html/start.html", Screen);
			Assert.Contains("scripts run: hideAllPopups(); displayContinueExistingBrush();", Screen);
			Phone.Tap("hybrid:ResumeScavengerHunt");
			Assert.Contains(page, Screen);
		}

		[Fact]
		public void RestartWithNoProgressResumesAtTheClue()
		{
			PlayOnly();
			// With no progress, Start shows the first clue directly, without the resume prompt or
			// a ResumeScavengerHunt tap.
			Global.GameManager = null;
			Start();
			Assert.Contains("Find the red convertible", Screen);
		}

		[Fact]
		public void ShuffleKeepsAllOfTheAboveLast()
		{
			var task = new Task();
			foreach (var text in new[] { "All of the above", "A", "B", "C" }) task.Answers.Add(new Answer { Text = text });
			// Twenty shuffles make it unlikely that a fixed answer order passes by chance.
			for (int i = 0; i < 20; i++)
			{
				var shuffled = (Task)task.CloneAndShuffle();
				Assert.Equal("All of the above", shuffled.Answers.Last().Text);
				// NotSame shows that the clone holds new Answer objects, not the original "A".
				Assert.NotSame(task.Answers[1], shuffled.Answers.First(a => a.Text == "A"));
			}
		}

		[Fact]
		public void BundledDataIsValidAndTakesOverOlderData()
		{
			Phone.Launch<MainActivity>();
			var bundled = FileManager.ReadBundledXMLFile<VelreniaGameData>("GameData.XML");
			Assert.True(bundled.IsValid);
			Assert.Equal(2, bundled.ContestId);
			Assert.Equal("http://www.gameservice.example/TorsaBex", bundled.GameServiceURL);
			// A task with a named video must have a raw resource whose name matches the file name
			// without its extension.
			Assert.True(bundled.Tasks.All(t => t.VideoFileName == "" || typeof(Resource.Raw).GetField(Path.GetFileNameWithoutExtension(t.VideoFileName)) != null));

			var demo = new VelreniaGameData();
			demo.GenerateDemoData();
			// Demo data is written over GameData.XML. Building a manager then puts the bundled
			// version back, both in memory and in the file.
			FileManager.WriteXMLFile("GameData.XML", demo);
			Assert.Equal(bundled.VersionNumber, new VelreniaGameManager().Version);
			Assert.Equal(bundled.VersionNumber, FileManager.ReadXMLFile<VelreniaGameData>("GameData.XML").VersionNumber);

			// An unparseable data file also falls back to the bundled version.
			File.WriteAllText(Path.Combine(Home, "GameData.XML"), "not game data");
			Assert.Equal(bundled.VersionNumber, new VelreniaGameManager().Version);
		}

		[Fact]
		public void AFailedOrMissingSaveStartsAfresh()
		{
			// A fresh Home has no save, so the read returns null, and a garbage file also reads as
			// null.
			Assert.Null(FileManager.ReadXMLFile<VelreniaGameSave>("GameSave.XML"));
			File.WriteAllText(Path.Combine(Home, "GameSave.XML"), "not a save");
			Assert.Null(FileManager.ReadXMLFile<VelreniaGameSave>("GameSave.XML"));
			Start();
			Assert.Null(Game.CurrentScavengerHunt);
			Assert.Contains("html/main.html", Screen);
			// The failed decryption is written to TorsaBex.log in Home.
			Assert.Contains("FileManager.DecryptXMLData Error", File.ReadAllText(Path.Combine(Home, "TorsaBex.log")));
		}
	}
}
