// The host's part, as a scene would play it: builds one small level of the game's scripts on the
// engine stand-in (stubs/UnityEngine), delivers input and trigger messages, and steps frames,
// printing what the scripts do.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.scenes.AddRange(new[] { "Level1", "Level2" });

GameObject Make(string name, float x, float y = 0, Transform parent = null, bool active = true)
{
    var go = new GameObject(name);
    go.transform.parent = parent;
    go.transform.localPosition = new Vector3(x, y, 0);
    go.SetActive(active);
    return go;
}

var player = Make("Player", 0);
player.tag = "Player";
var playerCollider = player.AddComponent<CharacterController>();
player.AddComponent<Movement_3D>();
var model = Make("Model", 0, 0, player.transform);
player.AddComponent<Rotation_3D>().SetField("rotationLookAt", Make("LookAt", 0, 0, player.transform)).SetField("rotationTarget", model);
var stick = Make("Stick", 0.5f, 1, player.transform);
var weapons = player.AddComponent<WeaponController>().SetField("stick", stick)
    .SetField("sword", Make("Sword", 0.5f, 1, player.transform)).SetField("startWithNone", true);
var animator = player.AddComponent<Animator>();
var attack1 = Make("Attack1", 1, 0, player.transform, false);
player.AddComponent<AnimationControlScript>().SetField("animator", animator).SetField("weaponController", weapons)
    .SetField("attack1", attack1).SetField("attack2", Make("Attack2", 1, 0, player.transform, false));

var camera = Make("Main Camera", 0, 3);
camera.tag = "MainCamera";
camera.transform.position = new Vector3(0, 3, -6);
camera.AddComponent<Camera>();
var follow = camera.AddComponent<CameraFollowDrift>();
follow.target = player;
follow.verticalMovementThreshhold = 5;

var pickup = Make("StickPickup", 2, 0, null, false);
pickup.AddComponent<WeaponEnabler>().SetField("stick", true);
var pickupZone = Make("PickupZone", 2);
pickupZone.AddComponent<TriggerBox>().SetField("triggerThis", pickup).SetField("stayAlive", true);

var bubble = Make("Bubble", 4, 2, null, false);
var bubbleText = bubble.AddComponent<TextMeshProUGUI>();
bubble.AddComponent<SpeechBubble>().SetField("text", bubbleText).SetField("speechText", new SO_SpeechText { textToDisplay = "..." });
var storyZone = Make("StoryZone", 4);
storyZone.AddComponent<StoryTrigger>().SetField("triggerThis", bubble)
    .SetField("storyPoint", new SO_SpeechText { textToDisplay = "A stick! That box looks breakable." });

var poof = Make("Poof", 0).AddComponent<ParticleSystem>();
var box = Make("Box", 6);
var attackLands = new UnityEvent();
attackLands.AddListener(box.AddComponent<BoxManager>().SetField("poofPrefab", poof).die);

var black = Make("Black", 0, 0, null, false);
var image = black.AddComponent<Image>();
Make("Fader", 0).AddComponent<UI_Fade>().SetField("black", image).imageObject = black;
var levelEnd = Make("LevelEnd", 8, 0, null, false);
levelEnd.AddComponent<SceneChanger>();
var endZone = Make("EndZone", 8);
endZone.AddComponent<TriggerBox>().SetField("triggerThis", levelEnd).SetField("stayAlive", true);

// The host's physics: a trigger message when the player comes within half a unit of a zone.
var zones = new[] { pickupZone, storyZone, endZone };
var inside = new HashSet<GameObject>();
bool equipped = false, attacked = false, boxGone = false, shown = false;
Input.SetAxis("Horizontal", 1);
Console.WriteLine("Scene " + SceneManager.GetActiveScene().buildIndex + " (" + SceneManager.scenes[0] + "), Horizontal held");
for (int frame = 1; SceneManager.GetActiveScene().buildIndex == 0 && frame <= 400; frame++)
{
    foreach (var zone in zones)
    {
        bool within = Math.Abs(player.transform.position.x - zone.transform.position.x) < 0.5f;
        if (within != inside.Contains(zone))
        {
            Console.WriteLine((within ? "Player enters " : "Player leaves ") + zone.name);
            zone.SendMessage(within ? "OnTriggerEnter" : "OnTriggerExit", playerCollider);
            if (within) inside.Add(zone); else inside.Remove(zone);
        }
    }
    if (inside.Contains(endZone))
        Input.SetAxis("Horizontal", 0);
    if (!attacked && player.transform.position.x >= 5.5f)
    {
        Console.WriteLine("Fire1 pressed");
        Input.PressButton("Fire1");
    }
    Host.Step();

    if (frame % 25 == 1)
        Console.WriteLine($"frame {frame}: player {player.transform.position}, IsMoving {animator.GetBool("IsMoving")}, model forward {model.transform.forward}, camera {camera.transform.position}, fade alpha {image.color.a:F2}");
    if (!equipped && weapons.somethingEquipped())
    {
        equipped = true;
        Console.WriteLine("Weapon equipped: " + (stick.activeSelf ? "stick" : "sword"));
    }
    if (!shown && bubble.activeSelf)
    {
        shown = true;
        Console.WriteLine("Bubble shows: " + bubbleText.text);
    }
    if (!attacked && attack1.activeSelf)
    {
        attacked = true;
        Console.WriteLine("Attack " + animator.GetBool("Attack") + ", attack1 active; the attack lands on the box");
        attackLands.Invoke();
    }
    if (!boxGone && !Host.objects.Contains(box))
    {
        boxGone = true;
        var copy = Host.objects.Last(g => g.name == "Poof(Clone)").GetComponent<ParticleSystem>();
        Console.WriteLine($"Box removed; poof at {copy.transform.position}, loop {copy.loop}, playing {copy.isPlaying}");
    }
}
Console.WriteLine($"fade alpha {image.color.a:F2}; active scene {SceneManager.GetActiveScene().buildIndex} ({SceneManager.scenes[SceneManager.GetActiveScene().buildIndex]})");
