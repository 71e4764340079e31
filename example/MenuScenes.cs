/*
 * Builds the splash, main menu, level selection and shop scenes. Each builder makes the objects a
 * menu script's fields point at, using Obj, Path, Label and Add. Message and StoreButton make the
 * store's children. Shop serves both the character and gun shops, depending on its arguments.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        public static void Splash()
        {
            Add<TaptoPlayScript>("TapToPlay");
        }

        public static void MainMenu()
        {
            GameObject canvas = Obj("Canvas");
            // These button paths are made as empty objects, with no components. Making them also
            // creates MainMenu, which the next line finds.
            foreach (string button in new[] { "Privacy", "RateUs", "MoreFun", "Store", "RemoveAds" }) Path(canvas, "MainMenu/Buttons/" + button);
            MainMenu menu = Path(canvas, "MainMenu").AddComponent<MainMenu>();
            menu.ButtonsAnimator = Add<Animator>("Buttons", canvas);
            menu.TitleAnimator = Add<Animator>("Title", canvas);
            menu.ButtonsAnimator.enabled = menu.TitleAnimator.enabled = false;
            menu.Unlockallbutton = Obj("UnlockAll", canvas);
            menu.UnlockAllDilog = Obj("UnlockAllDialog", canvas);
            // The exit dialog starts inactive and holds three ads, Ad1 to Ad3.
            ExitDialog exit = Add<ExitDialog>("ExitDialog", canvas, false);
            menu.ExitDialog = exit.gameObject;
            exit._adsImage = Add<Image>("AdImage", exit.gameObject);
            exit.adsArray = Enumerable.Range(1, 3).Select(i => new Ads { _image = Art("Ad" + i), _url = "https://store.example/ad" + i, BundleId = "ad" + i }).ToArray();
            Add<RatingDialog>("RatingDialog", canvas).RateUsDilog = Obj("RateUs", canvas);
            StoreManager store = Add<StoreManager>("Store", canvas);
            store.Coins = Add<Text>("Coins", store.gameObject);
            store.MessageDialogue = new[] { Message("Purchased", "Purchased", store), Message("NotEnoughCoins", "Not enough coins", store) };
            // Item i costs 100 times i, so the items cost 100 and 200, with IDs 1 and 2.
            store.VirtualItems = Enumerable.Range(1, 2).Select(i => new VirtualItem { ItemButton = StoreButton("Item" + i, store), Name = "Ammo pack " + i, Price = 100 * i, Icon = Art("Ammo"), ItemID = i }).ToArray();
            store.CurrencyItems = new[] { new CurrencyItem { ItemButton = StoreButton("CoinPack", store), Name = "1000 coins", Price = "0.99", Icon = Art("Coins"), ItemID = 1 } };
        }

        /// <summary>
        /// Returns an inactive Text object under the store, holding the given message.
        /// </summary>
        static GameObject Message(string name, string text, StoreManager store)
        {
            Text message = Add<Text>(name, store.gameObject, false);
            message.text = text;
            return message.gameObject;
        }

        /// <summary>
        /// Gives the button a Name label, a Price label and an Icon image as children.
        /// </summary>
        static Button StoreButton(string name, StoreManager store)
        {
            Button button = Add<Button>(name, store.gameObject);
            Label(button.gameObject, "Name");
            Label(button.gameObject, "Price");
            Add<Image>("Icon", button.gameObject);
            return button;
        }

        public static void LevelSelection()
        {
            GameObject canvas = Obj("Canvas");
            Path(canvas, "ModeSelection/Footer/UnlockAllModes");
            Label(canvas, "Loading/FillBArbg/Text");
            LevelSelect select = Add<LevelSelect>("LevelSelect", canvas);
            select.Load_Screen = Path(canvas, "Loading");
            select.Load_Screen.SetActive(false);
            select.FillBar = Add<Image>("Fill", Path(canvas, "Loading/FillBArbg"));
            select.Locked = true;
            select.LockImage = Art("Lock");
            select.ButtonsAnimator = Add<Animator>("Buttons", canvas);
            select.ButtonsAnimator.enabled = false;
            select.Unlockallbutton = Obj("UnlockAll", canvas);
            select.UnlockAllDilog = Obj("UnlockAllDialog", canvas);
            select.unlockallmode = Obj("UnlockAllMode", canvas);
            select.mode2 = Add<Button>("Mode2", canvas);
            // The listener runs ModeSelected(true) before ShowLevels.
            select.mode2.onClick.AddListener(() => { select.ModeSelected(true); select.ShowLevels(); });
            select.Panel = Obj("Panel", canvas);
            select.LevelButtons = new List<Image>();
            // Level1 to Level10 each get their own sprite and Number and Stars children.
            // LevelButtons[i - 1] holds level i.
            for (int i = 1; i <= 10; i++)
            {
                Image button = Add<Image>("Level" + i, select.Panel);
                button.sprite = Art("Level" + i);
                button.gameObject.AddComponent<LevelImageSet>();
                Obj("Number", button.gameObject);
                Obj("Stars", button.gameObject);
                select.LevelButtons.Add(button);
            }
        }

        /// <summary>The character shop (scene 5) and the gun shop (scene 3).</summary>
        public static void Shop(bool characters, string itemName)
        {
            Add<Camera>("Camera").tag = "MainCamera";
            GameObject canvas = Obj("Canvas");
            Label(canvas, "Loading/FillBArbg/Text");
            BusSelection shop = Add<BusSelection>("Shop", canvas);
            shop.isCharactorSelection = characters;
            shop.itemName = itemName;
            shop.Loading = Path(canvas, "Loading");
            shop.Loading.SetActive(false);
            shop.fillbar = Add<Image>("Fill", Path(canvas, "Loading/FillBArbg"));
            // The four items are named itemName plus 1 to 4 and placed 20 apart on x, at 0, 20, 40
            // and 60.
            shop.buses = Enumerable.Range(1, 4).Select(i => Obj(itemName + i)).ToArray();
            for (int i = 0; i < 4; i++) shop.buses[i].transform.position = new Vector3(20 * i, 0, 0);
            // Only Specs1 starts active.
            shop.specs = Enumerable.Range(1, 4).Select(i => Obj("Specs" + i, canvas, i == 1)).ToArray();
            // Prices line up with buses by index, so the first item costs 0.
            shop.prices = new[] { 0, 500, 1000, 2000 };
            shop.lockImage = Obj("Lock", canvas);
            shop.buyButton = Obj("Buy", canvas);
            shop.select = Obj("Select", canvas);
            shop.totalEarning = Add<Text>("Coins", canvas);
            shop.price = Add<Text>("Price", canvas);
            shop.ButtonsAnimator = Add<Animator>("Buttons", canvas);
            shop.ButtonsAnimator.enabled = false;
            shop.Unlockallbutton = Obj("UnlockAll", canvas);
            shop.UnlockAllDilog = Obj("UnlockAllDialog", canvas);
        }
    }
}
