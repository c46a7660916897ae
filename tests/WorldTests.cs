/*
 * Checks the world scripts that react to events, triggers and enabling: objects that destroy
 * themselves or spawn effects, zones that switch objects on player entry, story and thought
 * bubbles, a sound spawner and a walking check for the kid. Triggers are fired with SendMessage on
 * the zone, passing a collider from Tagged so the tag check sees Player or another tag. Removal is
 * asserted only after a further step, since destruction takes effect at the end of the frame.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void Destructable_DieRemovesTheObject()
    {
        var thing = Make("Thing");
        var hit = new UnityEvent();
        // die is wired as an event listener, as a hit would call it.
        hit.AddListener(thing.AddComponent<Destructable>().die);
        Host.Step();
        hit.Invoke();
        Host.Step();
        Assert.DoesNotContain(thing, Host.objects);
    }

    [Fact]
    public void Box_DieSpawnsAPlayingPoofAtItAndIsRemoved()
    {
        var poof = Make("Poof").AddComponent<ParticleSystem>();
        var box = Make("Box", 4);
        var hit = new UnityEvent();
        hit.AddListener(box.AddComponent<BoxManager>().SetField("poofPrefab", poof).die);
        Host.Step();
        hit.Invoke();
        Host.Step();
        // Instantiate names the copy Poof(Clone), and Single also fails if more than one copy was
        // made.
        var copy = Host.objects.Single(g => g.name == "Poof(Clone)").GetComponent<ParticleSystem>();
        AssertNear(new Vector3(4, 0, 0), copy.transform.position);
        // The copy plays once, placed at the box's x of 4 rather than at the prefab's origin.
        Assert.True(copy.isPlaying && !copy.loop);
        Assert.DoesNotContain(box, Host.objects);
    }

    /// <summary>
    /// Rows: a plain trigger shows the target on entry and hides it on exit, invert does the
    /// reverse, stayAlive keeps it shown after exit, and a non-Player tag changes nothing.
    /// </summary>
    [Theory]
    [InlineData("Player", false, false, true, false)]
    [InlineData("Player", true, false, false, true)]
    [InlineData("Player", false, true, true, true)]
    [InlineData("Enemy", false, false, false, false)]
    public void TriggerBox_SetsItsObjectOnEnterAndUndoesItOnExit(string tag, bool invert, bool stayAlive, bool afterEnter, bool afterExit)
    {
        // The target starts opposite to what entry sets: inactive normally, active when inverted.
        var target = Make("Target", active: invert);
        var zone = Make("Zone");
        zone.AddComponent<TriggerBox>().SetField("triggerThis", target).SetField("invertTrigger", invert).SetField("stayAlive", stayAlive);
        var other = Tagged(tag);
        Host.Step();
        zone.SendMessage("OnTriggerEnter", other);
        Assert.Equal(afterEnter, target.activeSelf);
        zone.SendMessage("OnTriggerExit", other);
        Assert.Equal(afterExit, target.activeSelf);
    }

    [Fact]
    public void Story_PlayerEnteringShowsTheBubbleWithTheStoryText()
    {
        var bubble = Make("Bubble", active: false);
        var text = bubble.AddComponent<TextMeshProUGUI>();
        bubble.AddComponent<SpeechBubble>().SetField("text", text).SetField("speechText", new SO_SpeechText());
        var zone = Make("Zone");
        zone.AddComponent<StoryTrigger>().SetField("triggerThis", bubble).SetField("storyPoint", new SO_SpeechText { textToDisplay = "Hello" });
        var player = Tagged("Player");
        Host.Step();
        zone.SendMessage("OnTriggerEnter", player);
        // A frame passes before the text is checked, while hiding on exit is checked at once.
        Host.Step();
        Assert.True(bubble.activeSelf);
        Assert.Equal("Hello", text.text);
        zone.SendMessage("OnTriggerExit", player);
        Assert.False(bubble.activeSelf);
    }

    [Fact]
    public void Story_WithoutAStoryPointShowsTheBubbleAndWarns()
    {
        var bubble = Make("Bubble", active: false);
        var zone = Make("Zone");
        // No storyPoint is set, yet entry still shows the bubble and only a warning is logged.
        zone.AddComponent<StoryTrigger>().SetField("triggerThis", bubble);
        Host.Step();
        zone.SendMessage("OnTriggerEnter", Tagged("Player"));
        Assert.True(bubble.activeSelf);
        Assert.Contains("Warning: No storypoint set", log.ToString());
    }

    [Fact]
    public void ThoughtBubble_ShowsItsTextAtStartAndLogsFadeInWhenEnabled()
    {
        var bubble = Make("Thought");
        var text = bubble.AddComponent<TextMeshProUGUI>();
        bubble.AddComponent<ThoughtBubble>().SetField("text", text).SetField("speechText", new SO_SpeechText { textToDisplay = "Hmm" });
        // This single step both fills the text and logs the fade-in on enable.
        Host.Step();
        Assert.Equal("Hmm", text.text);
        Assert.Contains("fade in", log.ToString());
    }

    [Fact]
    public void Sound_EachEnableSpawnsACopyAtTheObject()
    {
        var source = Make("Source", 3);
        source.AddComponent<CreateAudioSound>().SetField("soundEffect", Make("Sound"));
        Host.Step();
        // Re-enabling after the move spawns a second copy; each copy keeps the position the source
        // had when it was made, and the assertion expects them in creation order.
        source.SetActive(false);
        source.transform.position = new Vector3(5, 0, 0);
        source.SetActive(true);
        Assert.Equal(new[] { 3f, 5f }, Host.objects.Where(g => g.name == "Sound(Clone)").Select(g => g.transform.position.x));
    }

    [Fact]
    public void DestroyOnDisable_RemovesTheObject()
    {
        var thing = Make("Thing");
        thing.AddComponent<DestroyThisOnDisable>();
        Host.Step();
        thing.SetActive(false);
        // Destruction takes effect after this step.
        Host.Step();
        Assert.DoesNotContain(thing, Host.objects);
    }

    [Fact]
    public void Kid_WalksWhileMovedAndStopsWhenStill()
    {
        var kid = Make("Kid");
        kid.AddComponent<KidController>();
        var animator = kid.AddComponent<Animator>();
        kid.AddComponent<KidAnimationController>().SetField("animator", animator);
        Host.Step();
        // The move between frames makes the kid count as walking; the next frame without moving
        // turns it off.
        kid.transform.position = new Vector3(1, 0, 0);
        Host.Step();
        Assert.True(animator.GetBool("IsWalking"));
        Host.Step();
        Assert.False(animator.GetBool("IsWalking"));
    }
}
