/*
 * Walks one cold launch: the start page, then ProcessStart to the main menu and its four links,
 * then ProcessPlayOnly to the bundled hunt's first clue.
 */
using Android;
using Xunit;

namespace TorsaBex.Tests
{
	public class LaunchTests : PhoneTest
	{
		[Fact]
		public void LaunchShowsStartThenMenuThenFirstClue()
		{
			Phone.Launch<MainActivity>();
			Assert.Contains("page: file:///android_asset/html/start.html", Screen);
			Assert.Contains("hybrid:ProcessStart", Screen);

			Phone.Tap("hybrid:ProcessStart");
			Assert.Contains("html/main.html", Screen);
			Assert.Contains("links: hybrid:ProcessPlayAndReg hybrid:ProcessEnterSweepstakes hybrid:ProcessPlayOnly hybrid:GoToRulesMain", Screen);

			Phone.Tap("hybrid:ProcessPlayOnly");
			Assert.Contains("title: Clue", Screen);
			Assert.Contains("Find the red convertible at the main entrance", Screen);
		}
	}
}
