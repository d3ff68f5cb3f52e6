using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Cyvavio.Pages;
using Xunit;

namespace Cyvavio.Tests
{
	// The start, through App as the host stand-in runs it.
	public class StartTests
	{
		[Fact]
		public void StartFillsGameConfigAndRootVisual()
		{
			App app = TestApp.Start(new Dictionary<string, string> { { "Login", "Player" }, { "Hash", TestApp.HashOf("Player") }, { "KonToken", "tok" }, { "LanguageId", "7" } });

			Assert.Equal("Player", GameConfig.Login);
			Assert.Equal(TestApp.HashOf("Player"), GameConfig.Hash);
			Assert.Equal("tok", GameConfig.KGameAuthToken);
			Assert.Equal(7, GameConfig.PageLanguageId);
			Assert.IsType<Root>(app.RootVisual);
			Assert.Same(app.RootVisual, TestApp.Model.Root);
		}

		[Fact]
		public void MissingHashIsHandledAndShown()
		{
			App app = TestApp.Start(new Dictionary<string, string> { { "Login", "Player" }, { "KonToken", "tok" } });

			// The indexer threw in Startup, before the root existed: the app keeps running and the error reaches
			// the model, which shows it as the root visual.
			Assert.Null(TestApp.Model.Root);
			Assert.Contains("Hash", Assert.IsType<TextBlock>(app.RootVisual).Text);
		}
	}
}
