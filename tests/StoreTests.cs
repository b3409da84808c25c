/*
 * Checks the store's prices, tier limits, stim pack cap and saving by clicking its icons with
 * Shoot. OpenStore builds a fresh store under a player with a chosen Synthetics balance. Each test
 * then clicks icons and asserts on the StoreManager flags, the balance and the last sound the
 * store's AudioSource played. The last test instead drives the prompt that opens the store.
 */
using UnityEngine;
using Xunit;

public class StoreTests : Game
{
    StoreManager store;

    /// <summary>The store, a child of the player (whose radial menu it recolours), its icons in
    /// front of the main camera.</summary>
    void OpenStore(bool survival, int synthetics)
    {
        Scene.Common();
        GameObject player = Scene.Player(new Vector3(0, 0, -5));
        GameObject storeObject = Scene.Child(player, "Store", Vector3.zero);
        storeObject.AddComponent<AudioSource>();
        store = Scene.Fill(storeObject.AddComponent<StoreManager>());
        store.Survival = survival;
        Scene.Buttons("DualShotIcon", "TriShotIcon", "RapidShotIcon", "ConstitutionIcon", "HealthStimPacksIcon", "ReturnBoxBorder", "ElementPageBorder");
        Run(0.1f);
        // The balance is set after the first 0.1 s run, so it is the one the clicks spend from.
        HUD.Synthetics = synthetics;
    }

    [Fact]
    public void With1500SyntheticsTheStoreSellsDualShotThenRefusesTriShot()
    {
        // DualShot costs the whole 1500 and leaves 0, so TriShot is then refused with FalseSound.
        OpenStore(false, 1500);
        Shoot("DualShotIcon");
        Assert.True(StoreManager.DualShot);
        Assert.Equal(0, HUD.Synthetics);
        Assert.Same(store.PurchaseSound, store.audio.lastPlayed);
        Shoot("TriShotIcon");
        Assert.False(StoreManager.TriShot);
        Assert.Same(store.FalseSound, store.audio.lastPlayed);
        // Clicking the element page border should show ElementPage and hide WeaponPage.
        Shoot("ElementPageBorder");
        Assert.True(store.ElementPage.activeSelf && !store.WeaponPage.activeSelf);
    }

    [Fact]
    public void ATierGoesUpOneLevelAClickToItsTopAndStimPacksToFive()
    {
        OpenStore(false, 10000);
        // Balances after each click: levels 1 to 3 cost 500, 1250 and 1250, and a fourth click at
        // the top level 3 costs nothing.
        int[] left = { 9500, 8750, 7500, 7500 };
        for (int i = 0; i < 4; i++)
        {
            Shoot("RapidShotIcon");
            Assert.Equal(System.Math.Min(i + 1, 3), StoreManager.RapidShot);
            Assert.Equal(left[i], HUD.Synthetics);
        }
        Assert.Equal("Rapid Shot: 1250s\nIncreases rate of fire\non Ion Pistol By 30%", store.RapidShotText.text);
        // Six clicks starting from 7500: five packs at 300 each leave 6000, and the sixth is
        // refused at the cap of five.
        for (int i = 0; i < 6; i++) Shoot("HealthStimPacksIcon");
        Assert.Equal(5, StoreManager.HealthStimPacks);
        Assert.Equal(6000, HUD.Synthetics);
        Assert.Same(store.FalseSound, store.audio.lastPlayed);
    }

    [Fact]
    public void ACampaignStimPackBoughtAtItsOwnPriceIsNotRefused()
    {
        // 450 covers one pack at 300 and leaves 150, so it plays PurchaseSound.
        OpenStore(false, 450);
        Shoot("HealthStimPacksIcon");
        Assert.Equal(1, StoreManager.HealthStimPacks);
        Assert.Equal(150, HUD.Synthetics);
        Assert.Same(store.PurchaseSound, store.audio.lastPlayed);
    }

    [Fact]
    public void ConstitutionRefillsHealthToTheNewMaximum()
    {
        // 500 buys Constitution; total and current health should both reach 575.
        OpenStore(false, 500);
        Shoot("ConstitutionIcon");
        Run(0.1f);
        Assert.Equal(575, PlayerHealth.totalHealth);
        Assert.Equal(575, PlayerHealth.currentHealth);
    }

    [Fact]
    public void LeavingTheCampaignStoreSavesThePurchasesAndSynthetics()
    {
        OpenStore(false, 2000);
        // Sets StoreOn by hand; ReturnBoxBorder should clear it and save DualShot along with the
        // 500 left of 2000.
        PauseMenu.StoreOn = true;
        Shoot("DualShotIcon");
        Shoot("ReturnBoxBorder");
        Assert.False(PauseMenu.StoreOn);
        Assert.True(PlayerPrefsX.GetBool("DualShot"));
        Assert.Equal(500, PlayerPrefs.GetInt("Synthetics"));
    }

    [Fact]
    public void ThePromptAfterTheFirstWaveOpensTheStore()
    {
        Scene.Common();
        PauseMenu pause = Scene.Menus();
        StoreController prompt = Scene.Fill(new GameObject("StoreController").AddComponent<StoreController>());
        Scene.Buttons("ControllerYes", "ControllerNo");
        // The yes and no buttons are parented under Controller, so they show and hide with it.
        GameObject.Find("ControllerYes").transform.parent = prompt.Controller.transform;
        GameObject.Find("ControllerNo").transform.parent = prompt.Controller.transform;
        // At wave 2 the prompt should still be hidden at 4 s and shown by 6 s.
        WaveManager.CurrentWave = 2;
        Run(4);
        Assert.False(prompt.Controller.activeSelf);
        Run(2);
        Assert.True(prompt.Controller.activeSelf);
        // Yes should open the pause menu's store page, hide the prompt and bring the time scale to
        // almost zero.
        Shoot("ControllerYes");
        Assert.True(PauseMenu.StoreOn);
        Assert.False(prompt.Controller.activeSelf);
        Assert.True(pause.Store.activeSelf);
        Assert.True(Time.timeScale < 0.001f);
    }
}
