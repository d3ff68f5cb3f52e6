/*
 * Tests the app shell through the shared TestApp: music playback in MusicContainer, the dialog
 * shown for an exception thrown from a click handler, and the confirm-then-offer dialog chain of a
 * purchase. Each test signs in as "Player" first. Any setting or site folder a test changes is put
 * back in a finally block, because the model is shared between tests. Dialogs are read and
 * answered through TestApp.OpenDialogs and simulated button clicks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Cyvavio.Components;
using Cyvavio.Service;
using Xunit;

namespace Cyvavio.Tests
{
	// The app shell's jobs (music, unhandled errors, the site's pages) and its dialogs.
	public class AppShellTests
	{
		[Fact]
		public void MusicPlaysOneTrackAtVolumeAndFollowsOn()
		{
			// Volume 7 on the settings scale is expected to reach the media element as 0.7, which
			// is checked below to six decimal places.
			TestApp.Model.Settings.MusicVolume = 7;
			try
			{
				// Signing in starts the music, so one playing element is already present before
				// Music.Play is called.
				TestApp.SignIn("Player");
				Panel box = TestApp.Model.Root.MusicContainer;
				MediaElement first = (MediaElement)Assert.Single(box.Children);
				Assert.Equal(0.7, first.Volume, 6);
				Assert.Equal(MediaElementState.Playing, first.CurrentState);

				// A plain Play while a track is playing must keep the same element rather than
				// restart it.
				Music.Play();
				Assert.Same(first, Assert.Single(box.Children));
				// Ending the track makes the shell follow on with a different element, still as
				// the only child.
				Assert.True(first.End());
				MediaElement next = (MediaElement)Assert.Single(box.Children);
				Assert.NotSame(first, next);
				Assert.Equal(MediaElementState.Playing, next.CurrentState);

				HashSet<string> tracks = new HashSet<string>();
				// After 300 forced plays the assertion below expects the ten tracks 1.mp3 to
				// 10.mp3 to have been chosen, and no other file name.
				for (int i = 0; i < 300; i++)
				{
					// Play(true) replaces the current element even while one is playing, unlike
					// the plain call above.
					Music.Play(true);
					MediaElement track = (MediaElement)Assert.Single(box.Children);
					Assert.NotSame(next, track);
					next = track;
					tracks.Add(Path.GetFileName(track.OpenedFile));
				}
				// Both sides are sorted because the HashSet gives no order.
				Assert.Equal(Enumerable.Range(1, 10).Select(n => n + ".mp3").OrderBy(t => t), tracks.OrderBy(t => t));

				Music.Stop();
				Assert.Empty(box.Children);
			}
			finally
			{
				// Puts the shared setting back to 5 whatever happened, so later tests see the
				// volume they expect.
				TestApp.Model.Settings.MusicVolume = 5;
			}
		}

		[Fact]
		public void MusicFailedOrSilentLeavesNothing()
		{
			TestApp.SignIn("Player");
			Panel box = TestApp.Model.Root.MusicContainer;
			string site = Application.SiteFolder;
			// With an empty temporary folder as the site folder there are no tracks to open, so
			// even a forced play must add nothing.
			Application.SiteFolder = Directory.CreateTempSubdirectory().FullName;
			try
			{
				Music.Play(true);
				Assert.Empty(box.Children);
			}
			finally
			{
				Application.SiteFolder = site;
			}

			// Volume 0 counts as silent, so a play adds no element at all.
			TestApp.Model.Settings.MusicVolume = 0;
			try
			{
				Music.Play();
				Assert.Empty(box.Children);
			}
			finally
			{
				TestApp.Model.Settings.MusicVolume = 5;
			}
		}

		[Fact]
		public void UnhandledExceptionIsHandledAndShown()
		{
			TestApp.SignIn("Player");
			Button button = new Button();
			// The exception escapes the click handler, and the shell is expected to catch it and
			// show its message in a single modal dialog.
			button.Click += (s, e) => { throw new InvalidOperationException("Clicked too hard"); };
			TestApp.Model.Root.ScreenContainer.Children.Add(button);

			button.PerformClick();

			ModalDialog dialog = Assert.Single(TestApp.OpenDialogs);
			Assert.Contains("Clicked too hard", dialog.Message);
			dialog.OKButton.PerformClick();
			Assert.Empty(TestApp.OpenDialogs);
		}

		[Fact]
		public void DialogAnswerReachesItsCallerOnce()
		{
			TestApp.SignIn("Player");
			// The balance read at sign-in is stale: the server still holds 0 coins.
			TestApp.Model.Account.ProtoCoins = 100;
			PCItemData boost = TestApp.Model.PCItems.First(i => i.Id == 21);
			List<bool> answers = new List<bool>();
			IList<KeyValuePair<Uri, string>> navigations = HtmlPage.Window.Navigations;
			int count = navigations.Count;

			// The callback records only the notEnough flag, so the list shows whether the answer
			// arrived and how often.
			TestApp.Model.UserModule.BuyPCItem(boost, null, "Buy?", new MCUser.BuyPCItem { PCItemId = 21 }, (r, notEnough) => answers.Add(notEnough));
			ModalDialog confirm = Assert.Single(TestApp.OpenDialogs);
			// Cancel followed by OK on the same dialog: the second click must have no effect, and
			// a cancelled confirm never reaches the callback.
			confirm.CancelButton.PerformClick();
			confirm.OKButton.PerformClick();
			Assert.Empty(TestApp.OpenDialogs);
			Assert.Empty(answers);

			TestApp.Model.UserModule.BuyPCItem(boost, null, "Buy?", new MCUser.BuyPCItem { PCItemId = 21 }, (r, notEnough) => answers.Add(notEnough));
			// This time the purchase is confirmed, and the server's 0 coins make the answer
			// notEnough = true, delivered exactly once.
			Assert.Single(TestApp.OpenDialogs).OKButton.PerformClick();
			Assert.Equal(new[] { true }, answers);
			ModalDialog offer = Assert.Single(TestApp.OpenDialogs);
			// OK on the offer navigates once to the paystation page, and the following Cancel must
			// neither navigate again nor leave a dialog open.
			offer.OKButton.PerformClick();
			offer.CancelButton.PerformClick();
			Assert.Equal(count + 1, navigations.Count);
			Assert.Equal(new Uri(GameConfig.SiteAddress + "paystation"), navigations.Last().Key);
			Assert.Empty(TestApp.OpenDialogs);
		}
	}
}
