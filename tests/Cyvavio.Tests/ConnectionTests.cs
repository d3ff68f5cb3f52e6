/*
 * Checks sign-in and the message proxy against the in-process server that TestApp holds. Tests
 * change the server's world (items, coins, held answers, running state) and undo it in finally
 * blocks, because the same server and model serve every test in turn. Responses are matched to
 * callers by the integer handle that SendEchoMessage returns, which comes back as the response's
 * State.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvavio.Service;
using GameServer;
using Xunit;

namespace Cyvavio.Tests
{
	// The connection and sign-in, through the proxy ModelLocator holds.
	public class ConnectionTests
	{
		[Fact]
		public void SignInFillsAccountAndLoadsPreGame()
		{
			// An active boost and 70 coins are added on the server before sign-in, so both must
			// show up in the account read at sign-in.
			UserAccount player = TestApp.Server.World.FindAccount("Player");
			OwnedItem boost = new OwnedItem { PCItemId = 21, ActiveTo = DateTime.UtcNow.AddHours(5) };
			player.Items.Add(boost);
			TestApp.Server.CreditCoins("Player", 70);
			try
			{
				TestApp.SignIn("Player");
				Model.Account account = TestApp.Model.Account;

				// Fields are compared as one array so that a single failure shows every value; the
				// 70 coins are the credit added above.
				Assert.Equal(new object[] { "Player", 7, 3, AccountPosition.Normal, 120, 45, 70 }, new object[] { account.Login, account.Id, account.Rank, account.Position, account.SPSpent, account.SPSpentUpgrades, account.ProtoCoins });
				Assert.Equal(21, Assert.Single(account.PCItems).PCItemId);
				Assert.Equal(new[] { 11, 12, 13, 21, 22, 23, 31 }, TestApp.Model.PCItems.Select(i => i.Id));
				Assert.Equal(new[] { "Real world", "Fantasy", "Historical" }, TestApp.Model.MapCategories.Select(c => c.Value));
				Assert.Equal(new[] { "Veteran:Friend", "Newbie:Enemy" }, TestApp.Model.UserModule.Contacts.Select(c => c.User.Name + ":" + c.Type));
				Assert.Equal(new[] { 5 }, TestApp.Model.UserModule.DonatedRepUserIds);
				Assert.True(TestApp.Model.PreGameModule.Loaded);
				// After a successful sign-in the pre-game screen is in the shell's screen
				// container and no error dialog is open.
				Assert.Contains(TestApp.Model.PreGameModule.PreGameScreen, TestApp.Model.Root.ScreenContainer.Children);
				Assert.Empty(TestApp.OpenDialogs);
			}
			finally
			{
				// Takes back the same 70 coins, so the balance returns to its starting value for
				// later tests.
				TestApp.Server.CreditCoins("Player", -70);
				player.Items.Remove(boost);
			}
		}

		[Fact]
		public void WrongHashOrUnknownLoginIsRefused()
		{
			// The first case is a real login with another account's hash, the second an unknown
			// login with its own hash; both must be refused the same way.
			foreach (string[] login in new[] { new[] { "Player", TestApp.HashOf("Newbie") }, new[] { "Nobody", TestApp.HashOf("Nobody") } })
			{
				TestApp.SignIn(login[0], login[1]);

				// A refusal leaves no account, does not load the pre-game module, and shows one
				// dialog about the wrong login.
				Assert.Null(TestApp.Model.Account);
				Assert.False(TestApp.Model.PreGameModule.Loaded);
				Assert.Contains("Wrong login", Assert.Single(TestApp.OpenDialogs).Message);
			}
		}

		[Fact]
		public void AnswerReachesItsCallerAndUnsubscribedIsDropped()
		{
			TestApp.SignIn("Player");
			Dictionary<string, Response> answers = new Dictionary<string, Response>();
			// Holding answers lets all three requests be queued before any reply arrives, so an
			// unsubscribe can happen in between.
			TestApp.Server.HoldAnswers = true;
			try
			{
				int veteran = TestApp.Model.Proxy.SendEchoMessage(new MCUser.GetAdditionalUserInfo { UserId = 5 }, r => answers.Add("Veteran", r));
				int dropped = TestApp.Model.Proxy.SendEchoMessage(new MCUser.GetAdditionalUserInfo { UserId = 1 }, r => answers.Add("Commander", r));
				int newbie = TestApp.Model.Proxy.SendEchoMessage(new MCUser.GetAdditionalUserInfo { UserId = 8 }, r => answers.Add("Newbie", r));
				// Drops the handler for user 1, so its reply must reach no callback once the
				// answers are released.
				TestApp.Model.Proxy.UnsubscribeResponse(dropped);
				Assert.Empty(answers);
				TestApp.Server.ReleaseAnswers();

				// The keys are sorted because the order of release is not asserted.
				Assert.Equal(new[] { "Newbie", "Veteran" }, answers.Keys.OrderBy(k => k));
				// The response's State carries the handle that SendEchoMessage returned, which
				// ties each reply to its request.
				Assert.Equal(veteran, answers["Veteran"].State);
				Assert.Equal(1500, ((AdditionalUserInfo)answers["Veteran"].Data).Elo);
				Assert.Equal(newbie, answers["Newbie"].State);
				Assert.Equal(1000, ((AdditionalUserInfo)answers["Newbie"].Data).Elo);
			}
			finally
			{
				TestApp.Server.HoldAnswers = false;
			}
		}

		[Fact]
		public void LostConnectionShowsReasonButClosingDoesNot()
		{
			TestApp.SignIn("Player");
			// A close from the client side is not a loss, so no dialog appears.
			TestApp.Model.Proxy.Connection.Close(null);
			Assert.Empty(TestApp.OpenDialogs);

			TestApp.SignIn("Player");
			// The addresses are saved before the stop so the finally block can restart the server
			// on the same ones.
			string service = TestApp.Server.ServiceAddress, content = TestApp.Server.ContentAddress;
			try
			{
				// Stopping the server drops the connection from the other side, and the shell
				// reports this with a dialog mentioning the loss.
				TestApp.Server.Stop();

				Assert.False(TestApp.Model.Proxy.Connection.IsOpen);
				Assert.Contains("lost", Assert.Single(TestApp.OpenDialogs).Message);
			}
			finally
			{
				// Restarts the server only if it is still stopped, so later tests find it running.
				if (!TestApp.Server.IsRunning)
				{
					TestApp.Server.Start(service, content);
				}
			}
		}
	}
}
