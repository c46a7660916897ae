/*
 * Exercises the user-interface scripts: screen fades and scene changes, menu functions, a
 * three-button click handler, tweened and shaking panels, a toggle, an animated slider and a label
 * that follows a world object. Helpers build the fader and the mover with their private fields set
 * by reflection, and the tests step 0.02 s frames and compare positions, alphas and scene indices
 * at chosen frame counts. The Linear curve from the base class makes each tween's progress equal
 * its elapsed fraction, so half the time lands half way.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UiTests : SceneTest
{
    GameObject black;
    Image image;

    UI_Fade Fader()
    {
        black = Make("Black", active: false);
        image = black.AddComponent<Image>();
        var fade = Make("Fader").AddComponent<UI_Fade>().SetField("black", image);
        // imageObject is the object shown and hidden, while the black field holds the Image whose
        // alpha changes.
        fade.imageObject = black;
        return fade;
    }

    [Fact]
    public void Fade_FadesInFromOpaqueThenHides()
    {
        Fader();
        // One 0.02 s frame into a one-second fade from opaque leaves alpha at 0.98; 25 more frames
        // take off another 0.5, giving 0.48, and by frame 56 the fade is over and the object
        // hidden.
        Host.Step();
        Assert.True(black.activeSelf);
        Assert.Equal(0.98f, image.color.a, 4);
        Host.Step(25);
        Assert.Equal(0.48f, image.color.a, 4);
        Host.Step(30);
        Assert.False(black.activeSelf);
    }

    [Fact]
    public void SceneChanger_FadesToOpaqueThenLoadsTheNextScene()
    {
        SceneManager.scenes.AddRange(new[] { "A", "B", "C" });
        Fader();
        // These 60 frames let the fade-in finish, so the changer starts from a hidden fader.
        Host.Step(60);
        Make("End").AddComponent<SceneChanger>();
        // 75 frames after the changer appears the fader is shown again at half alpha; 77 more
        // complete the load of the scene after index 0.
        Host.Step(75);
        Assert.True(black.activeSelf);
        Assert.Equal(0.5f, image.color.a, 4);
        Host.Step(77);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Fade_ToASceneBeyondTheLastWrapsToSceneZero()
    {
        SceneManager.scenes.AddRange(new[] { "A", "B" });
        SceneManager.LoadScene(1);
        // Index 2 is past the last of two scenes, so the fade ends on scene 0; 160 frames cover
        // the fade-in and the fade-out.
        Fader().fadeOutToScene(2);
        Host.Step(160);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Functions_LoadScenesOpenAPageToggleAndQuit()
    {
        SceneManager.scenes.AddRange(new[] { "Menu", "Level" });
        var functions = Make("Menu").AddComponent<UI_Functions>();
        functions.loadScene("Level");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // Both loads resolve the scene by name and are checked without stepping a frame.
        functions.loadSceneAsync("Menu");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        functions.loadExternalWebpage("https://example.org/");
        Assert.Equal("https://example.org/", Application.openedURL);
        var panel = Make("Panel");
        // The panel starts active, so toggling turns it off.
        functions.toggleGameObject(panel);
        Assert.False(panel.activeSelf);
        functions.quitGame();
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void RightClickable_EachButtonInvokesItsOwnEvent()
    {
        var clicked = new List<string>();
        var button = Make("Button").AddComponent<Button_RightClickable>();
        button.leftClick.AddListener(() => clicked.Add("left"));
        button.rightClick.AddListener(() => clicked.Add("right"));
        var middle = new UnityEvent();
        middle.AddListener(() => clicked.Add("middle"));
        button.SetField("middleClick", middle);
        // The cast 3 matches none of the three named buttons: it fires no event and is logged with
        // its number, while the other three each fire their own event once, in press order.
        foreach (var pressed in new[] { PointerEventData.InputButton.Right, PointerEventData.InputButton.Middle, PointerEventData.InputButton.Left, (PointerEventData.InputButton)3 })
            button.OnPointerClick(new PointerEventData { button = pressed });
        Assert.Equal(new[] { "right", "middle", "left" }, clicked);
        Assert.Contains("Error: Something broke with the right click button: 3", log.ToString());
    }

    UI_BasicAnimationMove Mover(string endPointSource = "None", bool relative = false)
    {
        var rect = Make("Panel").AddComponent<RectTransform>();
        rect.localPosition = new Vector3(100, 0, 0);
        rect.anchoredPosition = new Vector2(50, 50);
        var mover = rect.gameObject.AddComponent<UI_BasicAnimationMove>();
        mover.animation1 = Linear;
        mover.endPoint = new Vector3(0, 80, 0);
        // EndpointOverride is a non-public nested enum, so the source is parsed from its name
        // through reflection.
        var source = Enum.Parse(typeof(UI_BasicAnimationMove).GetNestedType("EndpointOverride", BindingFlags.NonPublic), endPointSource);
        // relativeStartPoint only matters when relativeAnimation is on, where it offsets the start
        // from the panel's position.
        return mover.SetField("overrideEndPoint", source).SetField("relativeAnimation", relative).SetField("relativeStartPoint", new Vector3(0, -200, 0));
    }

    [Theory]
    [InlineData("None", 100, 0)]
    [InlineData("AnchoredPosition", 50, 50)]
    [InlineData("FullOverride", 0, 80)]
    public void Move_EnablingPlaysFromStartToTheEndPointFromItsSource(string source, float x, float y)
    {
        // Each source picks a different end: None keeps the local position (100,0),
        // AnchoredPosition uses (50,50) and FullOverride uses endPoint (0,80); the run starts at
        // zero and lasts one second, so 25 frames reach half of it.
        var mover = Mover(source);
        Host.Step(25);
        AssertNear(new Vector3(x / 2, y / 2, 0), mover.transform.localPosition);
        Host.Step(30);
        AssertNear(new Vector3(x, y, 0), mover.transform.localPosition);
    }

    [Fact]
    public void Move_BasicMoveZeroPlaysBack()
    {
        var mover = Mover();
        Host.Step(60);
        // After the 60 frames the panel rests at (100,0); zero plays the tween backward, half way
        // after 24 frames and back at zero by 54.
        mover.basicMove(0);
        Host.Step(24);
        AssertNear(new Vector3(50, 0, 0), mover.transform.localPosition);
        Host.Step(30);
        AssertNear(Vector3.zero, mover.transform.localPosition);
    }

    [Fact]
    public void Move_RelativeRunsFromTheOffsetStartAndPlaysBack()
    {
        var mover = Mover(relative: true);
        mover.transitionTime = 2;
        mover.optionalTransitionTimeOut = 0.4f;
        // The relative start is (100,0) plus (0,-200); 50 frames are one of the two seconds, so
        // the panel is half way, at y -100.
        Host.Step(50);
        AssertNear(new Vector3(100, -100, 0), mover.transform.localPosition);
        Host.Step(60);
        AssertNear(new Vector3(100, 0, 0), mover.transform.localPosition);
        // Playing back uses the 0.4 s time-out instead of the 2 s transition: half way after 9
        // frames and at the offset start by 29.
        mover.relativeMove(0);
        Host.Step(9);
        AssertNear(new Vector3(100, -100, 0), mover.transform.localPosition);
        Host.Step(20);
        AssertNear(new Vector3(100, -200, 0), mover.transform.localPosition);
        // With argument 2 the panel is at y -100 after 49 frames and back at the offset start
        // after 109.
        mover.relativeMove(2);
        Host.Step(49);
        AssertNear(new Vector3(100, -100, 0), mover.transform.localPosition);
        Host.Step(60);
        AssertNear(new Vector3(100, -200, 0), mover.transform.localPosition);
    }

    [Fact]
    public void Shake_JittersWithinTheCurveTimesJitterTimesTheMultiplierAndReturns()
    {
        var rect = Make("Panel").AddComponent<RectTransform>();
        rect.localPosition = new Vector3(10, 20, 0);
        var shaker = rect.gameObject.AddComponent<UI_ShakeElement>().SetField("randomJitter", 5f).SetField("duration", 1f)
            .SetField("shakeTimeline", new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1)));
        Host.Step();
        // A multiplier of 2 with a flat timeline of 1 and jitter 5 bounds each axis offset by 1 ×
        // 5 × 2 = 10; over 45 frames the widest offset is expected to reach at least 5.
        shaker.shake(2);
        float widest = 0;
        for (int i = 0; i < 45; i++)
        {
            Host.Step();
            widest = Math.Max(widest, Math.Max(Math.Abs(rect.localPosition.x - 10), Math.Abs(rect.localPosition.y - 20)));
        }
        Assert.InRange(widest, 5, 10);
        // The 1 s duration is over by frame 55, so the panel is back at its rest point.
        Host.Step(10);
        AssertNear(new Vector3(10, 20, 0), rect.localPosition);
        shaker.shake();
        Host.Step(10);
        shaker.shake();                                          // overlapping the first
        // Sixty frames outlast both shakes, which together must leave no leftover offset.
        Host.Step(60);
        AssertNear(new Vector3(10, 20, 0), rect.localPosition);
    }

    [Fact]
    public void EnableDisable_AppliesTheStoredStateThenFlipsIt()
    {
        var switcher = Make("Switch").AddComponent<UI_EnableDisable>().SetField("startingState", true);
        var panel = Make("Panel", active: false);
        // The stored state is applied first and then inverted, so calls alternate starting from
        // true.
        switcher.changeState(panel);
        Assert.True(panel.activeSelf);
        switcher.changeState(panel);
        Assert.False(panel.activeSelf);
    }

    /// <summary>
    /// Exposes the protected coroutine so the test can start it with the component's own curve and
    /// length.
    /// </summary>
    class AnimatedSlider : AnimatableSlider
    {
        public void Animate(Slider slider, float from, float to) =>
            StartCoroutine(animateSliderValue(animationCurve_Inc, slider, animationLength, from, to));
    }

    [Fact]
    public void Slider_RunsAlongTheCurveShowingTheFillFromZeroAndHidingItAtZero()
    {
        var fill = Make("Fill", active: false);
        var slider = Make("Slider").AddComponent<Slider>();
        var animated = slider.gameObject.AddComponent<AnimatedSlider>().SetField("animationCurve_Inc", Linear).SetField("fillArea", fill);
        Host.Step();
        // The fill appears as soon as a run starts from zero, before any frame passes.
        animated.Animate(slider, 0, 10);
        Assert.True(fill.activeSelf);
        Host.Step(24);
        // Half of 10 after 24 frames, and the full 10 by frame 54.
        Assert.Equal(5, slider.value, 4);
        Host.Step(30);
        Assert.Equal(10, slider.value);
        animated.Animate(slider, 10, 0);
        Host.Step(60);
        // Running down to zero hides the fill again.
        Assert.False(fill.activeSelf);
    }

    [Fact]
    public void ClampToWorld_EasesTheLabelTowardTheObjectsScreenPoint()
    {
        var camera = Make("Camera");
        // MainCamera is the tag Camera.main looks up.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        var label = Make("Label").AddComponent<RectTransform>();
        Make("Target").AddComponent<UI_ClampToWorldSpace>().SetField("ui_Component", label);
        Host.Step();
        // The target sits at the origin in front of a camera 10 units back; after one frame the
        // label holds only the eased step taken from its start toward that point.
        AssertNear(new Vector3(192, 108, 2), label.position);
    }
}
