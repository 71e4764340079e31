/*
 * Drives the menu scenes (level selection, character and gun shops, main menu) through the
 * GameTest helpers, checking saved prefs, chosen level and mode, coins and scene indices. Paid
 * purchases are checked with BillingStore.AnswersPaid set before loading, and the unpaid test runs
 * without setting it and expects no prefs to change.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ShopTests : GameTest
    {
        [Fact]
        public void LevelSelectionLocksByModeAndPlaysOnlyUnlockedLevels()
        {
            // With three levels unlocked, buttons 0 to 2 show their level sprite and button 3 the
            // lock image.
            Prefs.Level = 3;
            Load("LevelSelection");
            LevelSelect select = Find<LevelSelect>("LevelSelect");
            Assert.Equal("Level3", select.LevelButtons[2].sprite.name);
            Assert.Same(select.LockImage, select.LevelButtons[3].sprite);
            Assert.False(select.LevelButtons[9].transform.GetChild(0).gameObject.activeSelf);
            // Mode 2 is not yet unlocked, so the click leaves isMode2 false, and pressing locked
            // level 4 keeps CurrentLevel at 1.
            Do("click Mode2");
            Assert.False(Game.isMode2);
            Do("LevelSelect ButtonPressed 4");
            Assert.Equal(1, Game.CurrentLevel);
            Do("LevelSelect ButtonPressed 3");
            Assert.Equal(3, Game.CurrentLevel);
            // In mode 2 level 2 shows as locked, so pressing it keeps level 3; PlayLevel then sets
            // SessionStatus to 1 and loads scene 5.
            Do("LevelSelect ModeSelected true", "LevelSelect ShowLevels", "LevelSelect ButtonPressed 2");
            Assert.Same(select.LockImage, select.LevelButtons[1].sprite);
            Assert.Equal(3, Game.CurrentLevel);
            Do("LevelSelect PlayLevel", "wait 0.04");
            Assert.Equal(1, Game.SessionStatus);
            Assert.Equal(5, Scene);
        }

        [Fact]
        public void TenthLevelButtonShowsItsOwnPartsOnlyWhenUnlocked()
        {
            Prefs.Level = 10;
            Load("LevelSelection");
            Image tenth = Find<LevelSelect>("LevelSelect").LevelButtons[9];
            Assert.False(tenth.enabled);
            Assert.True(tenth.transform.GetChild(1).gameObject.activeSelf);
        }

        [Fact]
        public void LevelCarouselMovesWithinItsTenLevelsAndGoesBack()
        {
            Load("LevelSelection");
            Transform panel = Obj("Panel").transform;
            // Left at the first level does nothing; each Right moves the panel by -650 and scales
            // the centred level to 1 and the others to 0.75, and eleven presses stop at level 10
            // with x at -5850.
            Do("LevelSelect LeftBtnUp");
            Assert.Equal(0, panel.localPosition.x);
            Do("LevelSelect RightBtnUp");
            Assert.Equal(-650, panel.localPosition.x);
            Assert.Equal(0.75f, panel.GetChild(0).localScale.x);
            Assert.Equal(1f, panel.GetChild(1).localScale.x);
            for (int i = 0; i < 10; i++) Do("LevelSelect RightBtnUp");
            Assert.Equal(10, Find<LevelSelect>("LevelSelect").currentLevel);
            Assert.Equal(-650 * 9, panel.localPosition.x);
            Do("LevelSelect BackBtn");
            Assert.Equal(1, Scene);
        }

        [Fact]
        public void CharacterShopBrowsesBuysWithCoinsAndSelects()
        {
            // With 600 coins the 2000 character cannot be bought and a u3dToJava message is
            // printed instead; two steps right, a purchase leaves 100 coins, so that item costs
            // 500.
            Prefs.Coins = 600;
            Load("CharacterSelection");
            Assert.Equal("已拥有", Find<Text>("Price").text);
            Do("Shop LeftFun", "Shop BuyButton");
            Assert.Equal("2000", Find<Text>("Price").text);
            Assert.True(Printed("Android: u3dToJava_msg 50"));
            Assert.Equal(600, Prefs.Coins);
            Do("Shop RightFun", "Shop RightFun", "Shop BuyButton");
            Assert.Equal(100, Prefs.Coins);
            Assert.Equal(1, PlayerPrefs.GetInt("Character2"));
            Assert.Equal("已拥有", Find<Text>("Price").text);
            Do("Shop SelectVehicle", "wait 0.2");
            Assert.Equal(2, Game.selectedCharacter);
            Assert.Equal(3, Scene);
        }

        [Theory]
        [InlineData(false, 4)]
        [InlineData(true, 6)]
        public void GunShopSelectionLoadsTheModesGameplayAfterAnAd(bool mode2, int scene)
        {
            Game.isMode2 = mode2;
            Load("VehicleSelection");
            Do("Shop SelectVehicle");
            Assert.NotNull(Obj("Loading"));
            // After 3.9 s scene 3 is still loaded with the fill between 0.5 and 0.9, and by 4.1 s
            // the mode's gameplay scene, 4 or 6, has loaded.
            Assert.True(Printed("ConsoliAds interstitial 5"));
            Do("wait 3.9");
            Assert.Equal(3, Scene);
            Assert.InRange(Find<Image>("Fill").fillAmount, 0.5f, 0.9f);
            Do("wait 0.2");
            Assert.Equal(scene, Scene);
        }

        [Theory]
        [InlineData("VehicleSelection", 5)]
        [InlineData("CharacterSelection", 2)]
        public void ShopBackButtonGoesToThePreviousScreen(string shop, int scene)
        {
            Load(shop);
            Do("Shop BackButton");
            Assert.Equal(scene, Scene);
        }

        [Fact]
        public void PaidPurchasesGrantThroughEachScreen()
        {
            BillingStore.AnswersPaid = true;
            Load("MainMenu");
            Do("MainMenu RemoveAdsUp");
            Assert.Equal(1, Prefs.RemoveAds);
            Load("LevelSelection");
            Do("LevelSelect UnlockAllLevels", "LevelSelect UnlockAllModes");
            Assert.Equal(10, Prefs.Level);
            Assert.Equal(1, Prefs.Mode2);
            Assert.True(Find<Button>("Mode2").interactable);
            Load("LevelSelection");
            // With mode 2 selected, UnlockAllLevels writes Level2 instead of Level.
            Do("click Mode2", "LevelSelect UnlockAllLevels");
            Assert.Equal(10, Prefs.Level2);
            Load("VehicleSelection");
            Do("Shop UnlockAllGuns");
            Assert.Equal(1, PlayerPrefs.GetInt("Gun4"));
            Load("CharacterSelection");
            // In CharacterSelection the same UnlockAllGuns button unlocks characters.
            Do("Shop UnlockAllGuns");
            Assert.Equal(1, PlayerPrefs.GetInt("Character4"));
        }

        [Fact]
        public void UnpaidPurchasesGrantNothing()
        {
            Load("LevelSelection");
            Do("LevelSelect UnlockAllLevels", "LevelSelect UnlockAllModes");
            Assert.Equal(1, Prefs.Level);
            Assert.Equal(0, Prefs.Mode2);
            Load("VehicleSelection");
            Do("Shop UnlockAllGuns");
            Assert.Equal(0, PlayerPrefs.GetInt("Gun4"));
        }
    }
}
