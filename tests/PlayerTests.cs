/*
 * Drives a player built from movement, rotation, weapon and animation components through simulated
 * input and frames, checking walking speed, the axis deadzone, gravity, facing, attack animations
 * and weapon pickups. The constructor wires the same object graph for every test, handing each
 * component the children and peers it reads, so each test starts from an unarmed player at the
 * origin. Frames last 0.02 s, the value the gravity test restores, so fifty steps make one second.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    readonly GameObject player, model, lookAt, stick, sword, attack1, attack2;
    readonly Animator animator;
    readonly WeaponController weapons;

    public PlayerTests()
    {
        player = Make("Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<Movement_3D>();
        model = Make("Model", 0, player);
        lookAt = Make("LookAt", 0, player);
        player.AddComponent<Rotation_3D>().SetField("rotationLookAt", lookAt).SetField("rotationTarget", model);
        stick = Make("Stick", 0, player);
        sword = Make("Sword", 0, player);
        // startWithNone leaves both weapon children inactive at start, which the pickup test and
        // the unarmed attack check rely on.
        weapons = player.AddComponent<WeaponController>().SetField("stick", stick).SetField("sword", sword).SetField("startWithNone", true);
        animator = player.AddComponent<Animator>();
        // The attack objects sit outside the player and start inactive, so their activeSelf shows
        // directly whether an attack fired.
        attack1 = Make("Attack1", active: false);
        attack2 = Make("Attack2", active: false);
        player.AddComponent<AnimationControlScript>().SetField("animator", animator).SetField("weaponController", weapons)
            .SetField("attack1", attack1).SetField("attack2", attack2);
    }

    [Fact]
    public void Walk_MovesByMovementSpeedPerSecond()
    {
        Input.SetAxis("Horizontal", 1);
        Host.Step();
        float x = player.transform.position.x;
        // Fifty 0.02 s frames make one second, so the 5 unit gain means a speed of 5 per second at
        // full axis; the first step is kept out of the measurement.
        Host.Step(50);
        Assert.Equal(x + 5, player.transform.position.x, 3);
    }

    [Fact]
    public void Walk_IgnoresAnAxisWithinTheDeadzone()
    {
        Input.SetAxis("Horizontal", 0.009f);
        Input.SetAxis("Vertical", -0.01f);
        // Only the vertical axis, at magnitude 0.01, clears the deadzone: 5 per second times -0.01
        // over fifty moving frames gives the expected -0.05 in z, while 0.009 leaves x at zero.
        Host.Step(51);
        AssertNear(new Vector3(0, 0, -0.05f), player.transform.position);
    }

    [Fact]
    public void Walk_GravityPullsDownUntilGroundedThenItsSpeedResets()
    {
        player.transform.position = new Vector3(0, 1, 0);
        Host.Step(5);
        Assert.InRange(player.transform.position.y, 0.5f, 0.95f);
        Host.Step(100);
        Assert.Equal(0, player.transform.position.y);
        player.transform.position = new Vector3(0, 1, 0);
        // Just after landing, one frame leaves the player at 1, so the built-up fall speed was
        // cleared rather than carried into the new fall.
        Host.Step();
        Assert.Equal(1, player.transform.position.y);
        // A frame with no elapsed time must neither move the player nor upset the fall that
        // follows, which lands in the same range as the first.
        Time.timeScale = Time.deltaTime = 0;                     // a paused frame
        Host.Step();
        Time.timeScale = 1;
        Time.deltaTime = 0.02f;
        Host.Step(5);
        Assert.InRange(player.transform.position.y, 0.5f, 0.95f);
    }

    [Fact]
    public void Rotation_ModelLooksTowardTheInputDirection()
    {
        Input.SetAxis("Horizontal", 0.6f);
        Input.SetAxis("Vertical", -0.8f);
        Host.Step();
        // (0.6, -0.8) already has length 1, so both the look-at offset and the model's forward
        // equal the raw input after a single frame.
        AssertNear(new Vector3(0.6f, 0, -0.8f), lookAt.transform.localPosition);
        AssertNear(new Vector3(0.6f, 0, -0.8f), model.transform.forward);
    }

    [Fact]
    public void Animation_FollowsTheRawAxesAndAttacksOnlyWithAWeapon()
    {
        // 0.005 is inside the walking deadzone, yet IsMoving turns on, because the animation reads
        // the raw axes; Fire1 does nothing while no weapon is held.
        Input.SetAxis("Horizontal", 0.005f);
        Input.PressButton("Fire1");
        Host.Step();
        Assert.True(animator.GetBool("IsMoving"));
        Assert.False(animator.GetBool("Attack") || attack1.activeSelf);

        Input.SetAxis("Horizontal", 0);
        weapons.enableStick();
        Input.PressButton("Fire1");
        Host.Step();
        Assert.False(animator.GetBool("IsMoving"));
        Assert.True(animator.GetBool("Attack") && attack1.activeSelf);
        // Fire1 drives only the swing attack; the stab and its object wait for Fire2.
        Assert.False(animator.GetBool("StabAttack") || attack2.activeSelf);
        Input.PressButton("Fire2");
        Host.Step();
        Assert.True(animator.GetBool("StabAttack") && attack2.activeSelf);
    }

    [Fact]
    public void Weapons_StartEmptyExcludeEachOtherAndAPickupEquipsItsOwn()
    {
        var pickup = Make("SwordPickup", active: false);
        pickup.AddComponent<WeaponEnabler>().SetField("sword", true);
        // The pickup stays inactive through this step, so it is only enabled by the SetActive
        // below.
        Host.Step();
        Assert.False(stick.activeSelf || sword.activeSelf);
        weapons.enableStick();
        // No step follows, so the pickup equips on being enabled, and the sword replaces the stick
        // because only one weapon is held at a time.
        pickup.SetActive(true);
        Assert.True(sword.activeSelf && !stick.activeSelf);
    }

    [Fact]
    public void Weapons_PickupWithBothFlagsEquipsTheStickAndLogsAnError()
    {
        var pickup = Make("Pickup", active: false);
        pickup.AddComponent<WeaponEnabler>().SetField("stick", true).SetField("sword", true);
        Host.Step();
        pickup.SetActive(true);
        // With both flags set the stick wins and the conflict is only logged.
        Assert.True(stick.activeSelf && !sword.activeSelf);
        Assert.Contains("Error: 2 WEAPONS ENABLED", log.ToString());
    }
}
