/*
 * Checks the edge cases that play depends on: refused purchases, discards, the health maximum and
 * the bullet speed cap, using Floor's helpers.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and error paths that play rests on.</summary>
public class RuleTests
{
    [Fact]
    public void Shop_TakesNothingWithTooFewCoinsOrAFullInventory()
    {
        Floor.Start(1);
        PlayerScript player = Floor.Player;
        Floor.Walk(-3, 4);
        Floor.Press(KeyCode.E);
        Assert.Single(Floor.Named("DMGUP(Clone)"));
        Assert.Null(player.inventoryArray[0]);
        Assert.Equal(1, player.bulletDamage);

        // Three free speed upgrades fill every slot. Even with 100 coins the purchase must then
        // fail with a console message and change nothing.
        for (int slot = 0; slot < 3; slot++)
        {
            player.PickupItem(new Upgrade { type = Upgrade.UpgradeType.SpeedFree, amount = 1 });
        }
        player.coinAmount = 100;
        Assert.Contains("The player's inventory is full!", Floor.Log(() => Floor.Press(KeyCode.E)));
        Assert.Single(Floor.Named("DMGUP(Clone)"));
        Assert.Equal(100, player.coinAmount);
        Assert.Equal(1, player.bulletDamage);
    }

    [Fact]
    public void Inventory_AnEmptySlotDiscardsNothingAndHealthFollowsTheMaximumDown()
    {
        Floor.Start();
        PlayerScript player = Floor.Player;
        Floor.Press(KeyCode.Alpha2);
        Assert.Equal((1, 20, 10f), (player.bulletDamage, player.bulletSpeed, player.MaxPlayerHealth));

        // The test adds 4 to the maximum and heals to 14 itself. Discarding slot 0 must bring both
        // values back to 10.
        player.PickupItem(new Upgrade { type = Upgrade.UpgradeType.Health, amount = 4 });
        player.MaxPlayerHealth += 4;
        player.RestoreHealth(player.MaxPlayerHealth - player.PlayerHealth);
        Floor.Press(KeyCode.Alpha1);
        Assert.Null(player.inventoryArray[0]);
        Assert.Equal(10, player.MaxPlayerHealth);
        Assert.Equal(10, player.PlayerHealth);
    }

    [Fact]
    public void Bullets_SpeedIsCappedAt30AndAWallStopsThem()
    {
        Floor.Start();
        // A speed of 45 must be cut to 30 on the fired bullet. The wall must stop the bullet and
        // survive.
        Floor.Player.bulletSpeed = 45;
        Floor.ShootAt("Wall");
        Game.Play(1);
        Assert.Equal(30, Assert.Single(Floor.Named("Player Bullet(Clone)")).GetComponent<PlayerBulletScript>().BulletSpeed);

        Game.Play(20);
        Assert.Empty(Floor.Named("Player Bullet(Clone)"));
        Assert.NotNull(GameObject.Find("Wall"));
    }
}
