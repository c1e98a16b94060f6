/*
 * Drives the example game frame by frame and checks what a player would see, one test per feature.
 * Each test starts at the menu through Floor.Start or Game.Begin. It steers with held keys, mouse
 * positions in screen pixels, clicks and button presses. Results are read from named scene
 * objects, component fields and the names of the loaded scenes. Floor's helpers count 6 frames for
 * each unit walked at 10 units a second. A fixed seed makes the shop's spawner repeat its choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test for each part of the game, played through the example's scenes.</summary>
public class PlayTests
{
    // With this seed the shop's spawner puts down its damage upgrade.
    const int DamageShop = 1;

    /// <summary>
    /// Facing in degrees from world x, read from where the transform's local right axis points.
    /// Atan2 gives -180 to 180, so a facing straight up reads 90.
    /// </summary>
    static float Angle(Transform transform) => Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;

    [Fact]
    public void Menu_PlayLoadsTheFirstFloor()
    {
        Game.Begin();
        Assert.True(Game.Press("Play"));
        // A load asked for during a frame runs at that frame's end, so the two frames give the
        // Play press time to load the floor.
        Game.Play(2);

        Assert.Equal("Style A Start", Floor.Scenes()[0]);
        Assert.Null(GameObject.Find("Play"));
        Assert.Equal("Floor 1", Floor.Hud.floorNumberDisplay.text);
    }

    [Fact]
    public void FloorLayout_EightChunksOnceThenRLoadsTheShowcaseWithOneNChunk()
    {
        Floor.Start();
        // The frame rate is set to 30 to check that play sets it back to 60. The ten frames check
        // that the layout is built only once: nine scenes, the start scene plus eight chunks.
        Application.targetFrameRate = 30;
        Game.Play(10);

        List<string> scenes = Floor.Scenes();
        Assert.Equal(9, scenes.Count);
        // Each side gets exactly one base chunk (A, B or C) and one end chunk (C1 to C3, T or
        // Shop). Four sides times two chunks plus the start scene gives the nine.
        foreach (string side in new[] { "N", "S", "E", "W" })
        {
            Assert.Single(scenes, s => Regex.IsMatch(s, "^Part" + side + "[ABC]$"));
            Assert.Single(scenes, s => Regex.IsMatch(s, "^Part" + side + "(C[123]|T|Shop)$"));
        }
        Assert.Equal(60, Application.targetFrameRate);

        Floor.Press(KeyCode.R);
        scenes = Floor.Scenes();
        Assert.Equal("Proc Gen Showcase", scenes[0]);
        Assert.Matches("^N[123][ABC]$", Assert.Single(scenes.Skip(1)));
    }

    [Fact]
    public void Moving_WasdMovesLettingGoStopsAndDeathFreezes()
    {
        Floor.Start();
        Transform player = Floor.Player.transform;

        // Sixty held frames of D must end at x = 10, which fits Floor.Walk's 6 frames per unit. By
        // the same count, 30 frames of W must give y = 5.
        Game.Play(60, KeyCode.D);
        Assert.Equal(10, player.position.x, 3);

        Game.Play(5);
        Vector3 stopped = player.position;
        // The five frames right after letting go are not checked; only the next 30 must leave the
        // position exactly unchanged.
        Game.Play(30);
        Assert.Equal(stopped, player.position);

        Game.Play(30, KeyCode.W);
        Assert.Equal(5, player.position.y, 3);

        Floor.Player.TakeDamage(Floor.Player.MaxPlayerHealth);
        Game.Play(2);
        stopped = player.position;
        Game.Play(30, KeyCode.S);
        Assert.Equal(stopped, player.position);
    }

    [Fact]
    public void Aiming_ReticleSpriteAndCamerasFollow()
    {
        Floor.Start();
        // Floor.ShootAt maps one world unit to 60 pixels around the screen point 400, 300. So 480
        // is 180 / 60 = 3 units above the camera, and the player should face 90 degrees.
        Input.mousePosition = new Vector3(400, 480, 0);
        Game.Play(60);

        Transform player = Floor.Player.transform;
        Transform reticle = GameObject.Find("Reticle").transform;
        Transform view = Camera.main.transform;
        Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Assert.Equal(mouse.x, reticle.position.x, 3);
        Assert.Equal(mouse.y, reticle.position.y, 3);
        Assert.Equal(90, Angle(player), 0);
        // The main camera must sit 5 percent of the way from the player toward the reticle, at z =
        // -10.
        Assert.Equal(player.position.y + 0.05f * (reticle.position.y - player.position.y), view.position.y, 3);
        Assert.Equal(-10, view.position.z);

        Game.Play(30, KeyCode.D);
        Transform miniMap = GameObject.Find("MiniMapCam").transform;
        // After moving right, both the minimap camera and the main camera must match the player's
        // x to one decimal place.
        Assert.Equal(player.position.x, miniMap.position.x, 1);
        Assert.Equal(-37, miniMap.position.z);
        Assert.Equal(player.position.x, view.position.x, 1);

        GameObject cube = GameObject.Find("Cube");
        Assert.True(cube.GetComponent<Renderer>().enabled);
        Assert.Equal(-29, cube.transform.position.z);

        Transform sign = GameObject.Find("Info Text").transform;
        // The sign is turned to 90 degrees by hand, and one frame later it must face 10 degrees.
        sign.rotation = Quaternion.Euler(0, 0, 90);
        Game.Play(1);
        Assert.Equal(10, Angle(sign), 3);
    }

    [Fact]
    public void Shooting_AClickFiresOneBulletThatHitsTheEnemyAndExpires()
    {
        Floor.Start();
        Floor.ShootAt("Enemy");
        // Floor.ShootAt has already clicked once. This extra click one frame later must still
        // leave a single bullet.
        Input.click = true;
        Game.Play(1);

        PlayerBulletScript bullet = Assert.Single(Floor.Named("Player Bullet(Clone)")).GetComponent<PlayerBulletScript>();
        Assert.Equal(1, bullet.damage);
        Assert.Equal(20, bullet.BulletSpeed);
        Assert.True(Floor.Find<CameraShakeScript>("Main Camera").shakeDuration > 0);

        Game.Play(30);
        // The enemy starts at 3 HP, so one hit of 1 leaves 2. The bullet must be gone after the
        // hit.
        Assert.Equal(2, Floor.Find<EnemyScript>("Enemy").health);
        Assert.Empty(Floor.Named("Player Bullet(Clone)"));

        // Pixel 400, 0 aims 300 / 60 = 5 units straight down, where nothing is hit. The bullet
        // must still exist after 100 frames and be gone by 125.
        Input.mousePosition = new Vector3(400, 0, 0);
        Game.Play(20);
        Input.click = true;
        Game.Play(100);
        Assert.Single(Floor.Named("Player Bullet(Clone)"));
        Game.Play(25);
        Assert.Empty(Floor.Named("Player Bullet(Clone)"));
    }

    [Fact]
    public void Enemies_ShowHpTurnMoveAndShootThePlayer()
    {
        Floor.Start();
        EnemyScript enemy = Floor.Find<EnemyScript>("Enemy");
        Vector3 start = enemy.transform.position;
        Assert.Equal("HP: 3 / 3", enemy.HPTEXT.text);

        Game.Play(180);
        Assert.True(Vector2.Distance(start, enemy.transform.position) > 0.1f);
        Vector2 toPlayer = Floor.Player.transform.position - enemy.transform.position;
        Assert.Equal(Mathf.Atan2(toPlayer.y, toPlayer.x) * Mathf.Rad2Deg, Angle(enemy.transform), 0);
        Assert.True(Floor.Player.PlayerHealth < Floor.Player.MaxPlayerHealth);
    }

    [Fact]
    public void Coins_ADeadEnemyDropsACoinThatDriftsToThePlayer()
    {
        Floor.Start();
        // Three shots of 1 damage take the enemy's 3 HP to 0. The coin is matched by a name ending
        // in Coin(Clone), so any kind of coin passes.
        for (int shot = 0; shot < 3; shot++)
        {
            Floor.ShootAt("Enemy");
            Game.Play(20);
        }
        Assert.Null(GameObject.Find("Enemy"));
        GameObject coin = Assert.Single(Engine.objects, o => o.name.EndsWith("Coin(Clone)"));
        float value = coin.GetComponent<CoinScript>().CoinValue;

        Game.Play(300);
        Assert.DoesNotContain(coin, Engine.objects);
        Assert.Equal(value, Floor.Player.coinAmount);
        Assert.Equal("Coins Collected: " + value, Floor.Hud.coinTextDisplay.text);
    }

    [Fact]
    public void BreakableWalls_GreyAsTheyLoseHpAndBreakIntoFourPieces()
    {
        Floor.Start();
        SpriteRenderer wall = Floor.Find<SpriteRenderer>("Breakable Wall");
        // The red channel drops with each hit, from 0.9 to 0.7 to 0.6. The third hit destroys the
        // wall.
        Assert.Equal(0.9f, wall.color.r, 3);
        Floor.ShootAt("Breakable Wall");
        Game.Play(20);
        Assert.Equal(0.7f, wall.color.r, 3);
        Floor.ShootAt("Breakable Wall");
        Game.Play(20);
        Assert.Equal(0.6f, wall.color.r, 3);
        Floor.ShootAt("Breakable Wall");
        Game.Play(20);

        Assert.Null(GameObject.Find("Breakable Wall"));
        List<GameObject> debris = Floor.Named("Debris(Clone)");
        Assert.Equal(4, debris.Count);
        Game.Play(60);
        Assert.All(debris, piece => Assert.True(Vector2.Distance(piece.transform.position, new Vector2(-5, 0)) > 0.01f));
    }

    [Fact]
    public void Shop_BuyingAnUpgradeAndHealing()
    {
        Floor.Start(DamageShop);
        // Seed 1 puts down exactly one damage upgrade. Its price is ten coins per point, so amount
        // 3 shows DMG +3 and Cost: 30.
        UpgradeItemScript item = Assert.Single(Floor.Named("DMGUP(Clone)")).GetComponent<UpgradeItemScript>();
        int amount = item.upgradeAmount;
        Assert.InRange(amount, 2, 4);
        Assert.Equal("DMG +" + amount + "\nCost: " + amount * 10, item.itemInfo.text);

        PlayerScript player = Floor.Player;
        player.coinAmount = 100;
        // From the start, 3 left and 4 up reaches the item. With amount 3, buying leaves 100 - 30
        // = 70 coins and damage 1 + 3 = 4.
        Floor.Walk(-3, 4);
        Assert.True(player.eText.GetComponent<Renderer>().enabled);
        Floor.Press(KeyCode.E);
        Assert.Equal(100 - amount * 10, player.coinAmount);
        Assert.Equal(1 + amount, player.bulletDamage);
        Assert.Equal(Upgrade.UpgradeType.Damage, player.inventoryArray[0].type);
        Assert.Empty(Floor.Named("DMGUP(Clone)"));

        // Walking 6 right and 7 down ends 3 right and 3 down of the start, at Free Heal. One E
        // there must restore full health.
        Floor.Walk(6, -7);
        player.TakeDamage(1);
        Floor.Press(KeyCode.E);
        Assert.Null(GameObject.Find("Free Heal"));
        Assert.Equal(player.MaxPlayerHealth, player.PlayerHealth);
    }

    [Fact]
    public void Inventory_KeysAndButtonsDiscardAndILogs()
    {
        Floor.Start(DamageShop);
        PlayerScript player = Floor.Player;
        Floor.Walk(-3, -3);
        Floor.Press(KeyCode.E);
        Assert.Equal(Upgrade.UpgradeType.DamageFree, player.inventoryArray[0].type);
        Assert.Contains("Upgrade", Floor.Log(() => Floor.Press(KeyCode.I)));

        Floor.Press(KeyCode.Alpha1);
        Assert.Null(player.inventoryArray[0]);
        Assert.Equal(1, player.bulletDamage);

        player.coinAmount = 100;
        // Walking 7 up returns to the paid upgrade. The Discard1 button must empty slot 0 and undo
        // the bonus, as Alpha1 did.
        Floor.Walk(0, 7);
        Floor.Press(KeyCode.E);
        Assert.NotNull(player.inventoryArray[0]);
        Assert.True(Game.Press("Discard1"));
        Assert.Null(player.inventoryArray[0]);
        Assert.Equal(1, player.bulletDamage);
    }

    [Fact]
    public void Hud_ShowsCoinsFloorHpBarAndSlots()
    {
        Floor.Start();
        PlayerScript player = Floor.Player;
        player.PickupItem(new Upgrade { type = Upgrade.UpgradeType.Damage, amount = 2 });
        player.PickupItem(new Upgrade { type = Upgrade.UpgradeType.HealthFree, amount = 3 });
        player.CoinGain(15);
        player.TakeDamage(5);
        Game.Play(2);

        UIScript hud = Floor.Hud;
        Assert.Equal("Coins Collected: 15", hud.coinTextDisplay.text);
        Assert.Equal("Floor 1", hud.floorNumberDisplay.text);
        // At 5 of 10 HP the bar's x scale must be -0.5, and its colour halfway from red to green:
        // 0.5, 0.5, 0.
        Assert.Equal("HP: 5 / 10", hud.healthBarText.text);
        Assert.Equal(-0.5f, GameObject.Find("HPPAR").transform.localScale.x, 3);
        Assert.Equal(new Color(0.5f, 0.5f, 0), Floor.Find<SpriteRenderer>("HP Bar").color);
        // The free health item must show as HPMAX, like a paid one. An empty slot must read EMPTY
        // in white.
        Assert.Equal(("DMG +2", new Color(1, 0, 0)), (hud.SLOT1TEXT.text, hud.SLOT1IMG.color));
        Assert.Equal(("HPMAX +3", new Color(0, 1, 0)), (hud.SLOT2TEXT.text, hud.SLOT2IMG.color));
        Assert.Equal(("EMPTY", new Color(1, 1, 1)), (hud.SLOT3TEXT.text, hud.SLOT3IMG.color));

        // A slot written straight into the array shows after one frame, so the HUD must follow the
        // array without a pickup.
        player.inventoryArray[2] = new Upgrade { type = Upgrade.UpgradeType.Speed, amount = 4 };
        Game.Play(1);
        Assert.Equal(("SPD +4", new Color(0, 1, 1)), (hud.SLOT3TEXT.text, hud.SLOT3IMG.color));
    }

    [Fact]
    public void Shopkeeper_TalksWithinTwoUnitsAndTheSignFades()
    {
        Floor.Start();
        TextMesh sign = Floor.Find<TextMesh>("Info Text");
        Game.Play(25);
        Assert.True(sign.color.a >= 1);

        Floor.Walk(3, 2);
        PlayerScript player = Floor.Player;
        Assert.True(player.eText2.GetComponent<Renderer>().enabled);
        SpriteRenderer bubble = Floor.Find<SpriteRenderer>("Speech Bubble");
        // The first E fades the speech bubble in, turns the shopkeeper to the player and sets a
        // Bubble sprite. The second E fades the bubble out.
        Floor.Press(KeyCode.E);
        Game.Play(25);
        Assert.True(bubble.color.a >= 1);
        Transform keeper = GameObject.Find("Shopkeeper").transform;
        Vector2 toPlayer = player.transform.position - keeper.position;
        Assert.Equal(Mathf.Atan2(toPlayer.y, toPlayer.x) * Mathf.Rad2Deg, Angle(keeper), 0);
        Assert.StartsWith("Bubble ", bubble.sprite.name);
        Floor.Press(KeyCode.E);
        Game.Play(25);
        Assert.True(bubble.color.a <= 0);

        Floor.Walk(0, 4);
        Game.Play(25);
        Assert.False(player.eText2.GetComponent<Renderer>().enabled);
        Assert.True(sign.color.a <= 0);
    }

    [Fact]
    public void NextFloor_TheExitFadesAndLoadsTheNextFloorASecondLater()
    {
        Floor.Start();
        PlayerScript player = Floor.Player;
        player.CoinGain(7);
        // Walking 6 down reaches the exit. After E the start scene must still be loaded 55 frames
        // later, and the next scene 10 frames after that.
        Floor.Walk(0, -6);
        Floor.Press(KeyCode.E);
        Assert.Equal("BlackFadeOUT", Floor.Find<Animator>("Fade Transition").state);
        Game.Play(55);
        Assert.Equal("Style A Start", Floor.Scenes()[0]);

        Game.Play(10);
        Assert.Equal("Style A Next", Floor.Scenes()[0]);
        Assert.Same(player, Floor.Player);
        Assert.Equal(7, player.coinAmount);
        Assert.Equal("Floor 2", Floor.Hud.floorNumberDisplay.text);
        // The enemy on floor 2 must have 6 HP, twice the 3 it has on floor 1.
        Assert.Equal("HP: 6 / 6", Floor.Find<EnemyScript>("Enemy").HPTEXT.text);

        // A second E during the fade, then a slow frame past both seconds: one floor, not two.
        Floor.Press(KeyCode.E);
        Floor.Press(KeyCode.E);
        Engine.Step(1.1f);
        Game.Play(1);
        Assert.Equal("Floor 3", Floor.Hud.floorNumberDisplay.text);
    }

    [Fact]
    public void Death_ShowsTheEndTextStopsMovingAndERemovesTheKeptObjects()
    {
        Floor.Start();
        PlayerScript player = Floor.Player;
        player.TakeDamage(player.MaxPlayerHealth);
        Game.Play(1);
        Assert.True(player.gameEndText.GetComponent<Renderer>().enabled);

        Floor.Press(KeyCode.E);
        // These names are the objects kept across scene loads. Pressing E after death must remove
        // all of them.
        foreach (string kept in new[] { "Main Camera", "UI Canvas", "Cube", "MiniMapCam", "EventSystem", "Player Mask" })
        {
            Assert.Null(GameObject.Find(kept));
        }
    }
}
