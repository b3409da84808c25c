using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Game
{
    GameObject player;

    public PlayerTests()
    {
        Scene.Ground();
        Scene.MainCamera();
        player = Scene.Player(Vector3.zero);
        Host.MoveMouse(Screen.width / 2, Screen.height / 2);
        Run(0.1f);
    }

    [Fact]
    public void MovesFromTheAxesAndADashCostsCatalyst()
    {
        Host.SetAxis("Horizontal", 1);
        Run(1);
        Assert.InRange(player.transform.position.x, 5.5f, 6.5f);
        Assert.Equal(100, PlayerSkills.catalyst);
        Host.Press("Dash");
        Run(0.04f);
        Assert.InRange(PlayerSkills.catalyst, 92, 93);
        Assert.InRange(player.transform.position.x, 6.5f, 8f);
    }

    [Fact]
    public void AimedShotsSpawnBulletsOnceTheAimIsHeldAndStopAfterTheShootClip()
    {
        Host.Press("Aim");
        Host.Press("Shoot");
        Run(0.2f);
        Assert.True(PlayerGun.isAiming);
        Assert.False(PlayerAnimation.canShoot);
        Assert.Empty(Bullets());
        Run(0.5f);
        Assert.True(PlayerAnimation.canShoot);
        Assert.True(PlayerGun.isShooting);
        Assert.NotEmpty(Bullets());
        Host.Release("Shoot");
        Run(1);
        Assert.False(PlayerGun.isShooting);
    }

    [Fact]
    public void ACastHoldsTheAnimationBusyUntilItsClipEnds()
    {
        Host.Press("Shoot");
        Run(0.1f);
        Assert.True(RadialSkill.AtomSmash);
        Assert.True(PlayerAnimation.animationBusy);
        Assert.InRange(PlayerSkills.catalyst, 80, 81);
        Run(1);
        Assert.False(PlayerAnimation.animationBusy);
    }

    [Fact]
    public void ASharpshooterWithinFourUnitsPushesThePlayerBackAndHurtsIt()
    {
        Enemies.Sharpshooter(new Vector3(0, 0, 3));
        Scene.Object("Checkpoint", new Vector3(0, 0, 3), "Checkpoint");
        for (int i = 0; i < 300 && PlayerHealth.currentHealth == 500; i++) Run(0.02f);
        Assert.Equal(480, PlayerHealth.currentHealth);
        Run(0.3f);
        Assert.True(Vector3.Distance(player.transform.position, Vector3.zero) > 3);
    }

    [Fact]
    public void AHitShakesTheCameraAndItComesBackToRest()
    {
        GameObject shot = Scene.Projectile("EnemyBullet");
        Scene.Fill(shot.AddComponent<Bullet>()).hurtPlayer = true;
        Transform camera = Camera.main.transform;
        Vector3 rest = camera.localPosition;
        ((Transform)Object.Instantiate(shot.transform, new Vector3(0, 1, 5), Quaternion.identity)).rigidbody.velocity = new Vector3(0, 0, -20);
        for (int i = 0; i < 50 && PlayerHealth.currentHealth == 500; i++) Run(0.02f);
        Assert.Equal(490, PlayerHealth.currentHealth);
        Run(0.02f);
        Assert.NotEqual(rest, camera.localPosition);
        Run(0.5f);
        Assert.Equal(rest, camera.localPosition);
    }

    [Fact]
    public void WalkingIntoALooseBodyPushesIt()
    {
        GameObject crate = Scene.Object("Crate", new Vector3(1.5f, 1, 0));
        Scene.Box(crate, new Vector3(1, 1, 1));
        crate.AddComponent<Rigidbody>().useGravity = false;
        Host.SetAxis("Horizontal", 1);
        Run(0.5f);
        Assert.True(crate.transform.position.x > 2);
    }

    static GameObject[] Bullets()
    {
        return Host.Objects.Where(g => g.name == "bullet(Clone)").ToArray();
    }
}
