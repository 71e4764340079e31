/*
 * Covers the splash and main menu scenes: the tap through to the menu, the menu buttons and exit
 * paths, the exit dialog's ad link, the rating dialog's play-count thresholds and the coin store.
 * Each test loads scenes through the host and fires methods or clicks by name. It then checks the
 * scene index, objects found by name, prefs and the printed log, where opened links appear as URL
 * lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void TapOnTheSplashLoadsTheMainMenu()
        {
            Load("0");
            Do("TapToPlay LoadMenuScene");
            Assert.Equal(1, Scene);
        }

        [Fact]
        public void MainMenuStartsPlainAndItsButtonsWork()
        {
            // Time scale starts at 0 so the assert after loading shows that the menu resets it to
            // 1.
            Time.timeScale = 0;
            Load("MainMenu");
            Assert.Equal(1, Time.timeScale);
            Assert.False(GameObject.Find("Canvas").transform.Find("MainMenu/Buttons/Store").gameObject.activeSelf);
            Assert.Null(Obj("UnlockAll"));
            Do("key Escape");
            Assert.NotNull(Obj("ExitDialog"));
            Do("MainMenu MoreFunBtn", "MainMenu PrivacyBtnUp", "MainMenu RemoveAdsUp");
            Assert.True(Printed("URL: " + ConsoliAds.Instance.MoreFunURL()));
            Assert.True(Printed("URL: https://www.privacy-site.example/privacy-policy.html"));
            Assert.Equal(0, Prefs.RemoveAds);
            Do("MainMenu PlayBtn");
            Assert.True(Printed("Android: u3dToJava_msg 100"));
            Assert.Equal(2, Scene);
        }

        [Fact]
        public void ExitFromTheMainMenuQuits()
        {
            Load("MainMenu");
            Do("MainMenu Exit");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void ExitDialogOpensTheLinkOfTheAdItShows()
        {
            Load("MainMenu");
            Do("key Escape");
            ExitDialog dialog = Find<ExitDialog>("ExitDialog");
            // Single throws unless exactly one ad in the dialog's list uses the sprite now shown,
            // so the test also checks that the shown image comes from that list.
            Ads shown = dialog.adsArray.Single(a => a._image == Find<Image>("AdImage").sprite);
            Do("ExitDialog OnAdsButtonClick");
            Assert.Equal("URL: " + shown._url, Engine.Log.Last());
        }

        [Fact]
        public void RatingDialogShowsOnTheThirdPlayOfARunWithNoAnswerYet()
        {
            Load("MainMenu");
            // Each menu load counts as one play: two loads show nothing, and the third brings up
            // the dialog.
            Load("MainMenu");
            Assert.Null(Obj("RateUs"));
            Load("MainMenu");
            Assert.NotNull(Obj("RateUs"));
            Do("RatingDialog eventHandler yes");
            Assert.Null(Obj("RateUs"));
            Assert.True(Printed("URL: " + ConsoliAds.Instance.RateUsURL()));
            Do("RatingDialog eventHandler no");
            Assert.StartsWith("URL: mailto:support@game.example?subject=Feedback%20%3A", Engine.Log.Last());
            Assert.Equal(RatingDialog.RATING_RESPONSE_NO, PlayerPrefs.GetInt(RatingDialog.PREF_RATING_RESPONSE));
        }

        [Theory]
        [InlineData(RatingDialog.RATING_RESPONSE_RATEUS, 10)]
        [InlineData(RatingDialog.RATING_RESPONSE_NO, 6)]
        [InlineData(RatingDialog.RATING_RESPONSE_LATER, 3)]
        public void RatingDialogThresholdFollowsTheLastAnswer(int answer, int plays)
        {
            PlayerPrefs.SetInt(RatingDialog.PREF_RATING_RESPONSE, answer);
            PlayerPrefs.SetInt(RatingDialog.PREF_NO_OF_TIMES_PLAYED, 5);
            // The loop makes plays minus one loads with no dialog, then one more that shows it.
            // For the LATER row that is two empty loads, despite the stored count of 5.
            for (int i = 1; i < plays; i++)
            {
                Load("MainMenu");
                Assert.Null(Obj("RateUs"));
            }
            Load("MainMenu");
            Assert.NotNull(Obj("RateUs"));
            Assert.Equal(0, PlayerPrefs.GetInt(RatingDialog.PREF_NO_OF_TIMES_PLAYED));
        }

        [Fact]
        public void CoinStoreFillsItsButtonsAndSellsForCoins()
        {
            Prefs.Coins = 150;
            Load("MainMenu");
            Assert.Equal("Ammo pack 2", Obj("Item2").transform.Find("Name").GetComponent<Text>().text);
            Assert.Equal("0.99", Obj("CoinPack").transform.Find("Price").GetComponent<Text>().text);
            // With 150 coins, Item2 is refused and nothing is taken. Item1 then costs 100 and
            // leaves 50, which the Coins text also shows.
            Do("click Item2");
            Assert.NotNull(Obj("NotEnoughCoins"));
            Assert.Equal(150, Prefs.Coins);
            Do("click Item1");
            Assert.NotNull(Obj("Purchased"));
            Assert.Equal(50, Prefs.Coins);
            Assert.Equal("50", Find<Text>("Coins").text);
            Do("click CoinPack");
            // The coin pack goes through the store, which in this run logs the purchase as unpaid.
            Assert.True(Printed("Store purchase inapp1: unpaid"));
        }
    }
}
