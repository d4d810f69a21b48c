/*
 * Tests ScavengerHunt directly, without the screen. Hunt turns each code into a trivia task whose
 * second answer, "yes", is correct, and starts the hunt. Answer submits CorrectAnswerIndex and
 * asserts it was accepted. The save test writes a hunt in progress, a user and a result to
 * GameSave.XML, checks that the email is not readable in the file, and continues the hunt read
 * back from it. EncryptionTests checks that each algorithm round-trips text when the decryptor
 * reuses the encryptor's vector and key.
 */
using System.Linq;
using TorsaBex.Classes;
using TorsaBex.Classes.Utils;
using Xunit;

namespace TorsaBex.Tests
{
	public class ScavengerHuntTests : PhoneTest
	{
		static ScavengerHunt Hunt(params string[] codes)
		{
			var hunt = new ScavengerHunt();
			foreach (var code in codes)
				hunt.AddTask(new Task { QRCode = code, Type = TaskType.TriviaQuestion, Answers = { new Answer { Text = "no" }, new Answer { Text = "yes", IsCorrect = true } } });
			hunt.Start();
			return hunt;
		}

		static void Answer(ScavengerHunt hunt)
		{
			bool success;
			hunt.SubmitAnswer(hunt.CorrectAnswerIndex, out success);
			Assert.True(success);
		}

		[Fact]
		public void SkippedForNowComesBackAfterTheOthersAndSkippedForeverNever()
		{
			var hunt = Hunt("A", "B", "C");
			// Skipping A for now sends it behind B and C, and it comes back after them.
			hunt.SkipTask(false);
			Assert.True(hunt.GoToNextTask());
			Assert.Equal("B", hunt.CurrentTask.QRCode);
			// A permanent skip marks B completed, so it is never offered again.
			hunt.SkipTask(true);
			Assert.True(hunt.IsCurrentTaskCompleted);
			Assert.True(hunt.GoToNextTask());
			Assert.Equal("C", hunt.CurrentTask.QRCode);
			Answer(hunt);
			Assert.True(hunt.GoToNextTask());
			Assert.Equal("A", hunt.CurrentTask.QRCode);
			Assert.False(hunt.IsScavengerHuntCompleted);
			Answer(hunt);

			Assert.True(hunt.IsScavengerHuntCompleted);
			Assert.False(hunt.GoToNextTask());
			// Only C and A were answered, so B, skipped for good, adds no points.
			Assert.Equal(2, hunt.TotalPoints);
			Assert.NotEqual(System.DateTime.MinValue, hunt.DateCompleted);
		}

		[Fact]
		public void CodesAnswersAndProgressFollowTheCurrentTask()
		{
			var hunt = Hunt("A", "B");
			// CanRestart stays false until the current task's code has been scanned.
			Assert.False(hunt.CanRestart);
			bool success;
			// B is refused while A is current, because codes must match the current task.
			hunt.SubmitQRCode("B", out success);
			Assert.False(success);
			Assert.False(hunt.IsCurrentQRCodeScanned);
			hunt.SubmitQRCode("A", out success);
			Assert.True(success);
			Assert.True(hunt.IsCurrentQRCodeScanned);
			Assert.True(hunt.CanRestart);

			hunt.SubmitAnswer(0, out success);
			Assert.False(success);
			// Index 5 is past the two answers and index 0 is the wrong one, so both are refused
			// and nothing is scored.
			hunt.SubmitAnswer(5, out success);
			Assert.False(success);
			Assert.False(hunt.IsCurrentTaskCompleted);
			Assert.Equal(0, hunt.TotalPoints);
		}

		[Fact]
		public void SaveRoundTripsThroughTheEncryptedFile()
		{
			var hunt = Hunt("A", "B", "C");
			hunt.SkipTask(false);
			hunt.GoToNextTask();
			bool success;
			hunt.SubmitQRCode("B", out success);
			var save = new VelreniaGameSave { CurrentScavengerHunt = hunt, CurrentUser = new User { Id = 7, Email = "ann@example.com" } };
			save.GameResults.Add(VelreniaGameManager.GenerateGameResult(save.CurrentUser, hunt));
			Assert.True(FileManager.WriteXMLFile("GameSave.XML", save));
			Assert.DoesNotContain("ann@example.com", System.IO.File.ReadAllText(System.IO.Path.Combine(Home, "GameSave.XML")));

			var read = FileManager.ReadXMLFile<VelreniaGameSave>("GameSave.XML");
			Assert.Equal(7, read.CurrentUser.Id);
			Assert.Equal("ann@example.com", read.GameResults.Single().Email);
			Assert.Equal(2, read.GameResults.Single().ContestId);
			var back = read.CurrentScavengerHunt;
			// The skip order survives the file round trip: B, then C, then A.
			Assert.Equal("B", back.CurrentTask.QRCode);
			Assert.True(back.IsCurrentQRCodeScanned);
			Answer(back);
			back.GoToNextTask();
			Assert.Equal("C", back.CurrentTask.QRCode);
			Answer(back);
			back.GoToNextTask();
			Assert.Equal("A", back.CurrentTask.QRCode);
		}
	}
}

namespace TorsaBex.Tests
{
	public class EncryptionTests
	{
		[Theory]
		[InlineData(EncryptionAlgorithm.DES)]
		[InlineData(EncryptionAlgorithm.Rc2)]
		[InlineData(EncryptionAlgorithm.Rijndael)]
		[InlineData(EncryptionAlgorithm.TripleDes)]
		public void EachAlgorithmDecryptsWhatItEncrypts(EncryptionAlgorithm algorithm)
		{
			var encryptor = new Encryptor(algorithm, "hunt key 2016");
			var secret = encryptor.Encrypt("<a>text</a>");
			Assert.NotEqual("<a>text</a>", secret);
			// Decryption needs the encryptor's vector plus the same key string.
			Assert.Equal("<a>text</a>", new Decryptor(algorithm, encryptor.EncryptEngine.Vector).Decrypt(secret, "hunt key 2016"));
		}
	}
}
