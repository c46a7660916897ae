using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using Xunit;

public class CameraTests : SceneTest
{
    readonly GameObject camera, target;

    public CameraTests()
    {
        target = Make("Target");
        camera = Make("Camera");
        camera.transform.position = new Vector3(0, 2, -5);
    }

    [Fact]
    public void FixedFollow_KeepsTheStartOffset()
    {
        camera.AddComponent<cameraController>().player = target;
        Host.Step();
        target.transform.position = new Vector3(3, 1, 4);
        Host.Step();
        AssertNear(new Vector3(3, 3, -1), camera.transform.position);
    }

    [Fact]
    public void Drift_EasesTowardTheOffsetAtItsStartHeightAndLooksAtTheTarget()
    {
        var drift = camera.AddComponent<CameraFollowDrift>();
        drift.target = target;
        drift.verticalMovementThreshhold = 5;
        Host.Step();
        target.transform.position = new Vector3(10, 1, 0);
        Host.Step();
        AssertNear(new Vector3(0.2f, 2, -5), camera.transform.position);
        AssertNear(Unit(9.8f, -1, 5), camera.transform.forward);
    }

    [Fact]
    public void Drift_RisesWithTheTargetAboveTheThreshold()
    {
        var drift = camera.AddComponent<CameraFollowDrift>();
        drift.target = target;
        drift.verticalMovementThreshhold = 5;
        drift.alternateHeightOffset = 1;
        drift.damping = 50;
        Host.Step();
        target.transform.position = new Vector3(0, 4, 0);
        Host.Step();
        AssertNear(new Vector3(0, 5, -5), camera.transform.position);
    }

    [Fact]
    public void ThirdPerson_EasesTowardTheDestinationAndLooksAtTheFocus()
    {
        camera.AddComponent<CameraFollowDrift_ThirdPerson>().SetField("CameraDestination3D", Make("Destination", 10)).CameraFocus = target;
        Host.Step();
        AssertNear(new Vector3(0.2f, 1.96f, -4.9f), camera.transform.position);
        AssertNear(Unit(-0.2f, -1.96f, 4.9f), camera.transform.forward);
    }

    [Fact]
    public void Sway_MovesAlongXByTheCurveTimesTheDistance()
    {
        camera.AddComponent<Camera_Sway>().SetField("curve", Linear);
        Host.Step(26);
        AssertNear(new Vector3(5, 2, -5), camera.transform.position);
        Time.timeScale = Time.deltaTime = 0;                     // paused: it sways on in real time
        Host.Step(12);
        AssertNear(new Vector3(7.4f, 2, -5), camera.transform.position);
    }

    [Fact]
    public void LensWobble_FollowsIntensityTimesTheSineOfTime()
    {
        var distortion = camera.AddComponent<Volume>().profile.Add<LensDistortion>();
        camera.AddComponent<LensWobble>().SetField("duration", 0.5f);
        Host.Step(40);
        Assert.Equal(0.3f * MathF.Sin(0.8f / 0.5f), distortion.intensity.value, 4);
    }

    [Fact]
    public void Saturation_SetsTheTierLogsOthersAndScalesSpecials()
    {
        var saturated = new Material("Saturation");
        var plain = new Material();
        plain.SetColor("_BaseColor", new Color(0.5f, 0.25f, 0.25f));
        var special = new Material();
        special.SetColor("_BaseColor", new Color(1, 0.5f, 0.5f));
        Make("Look").AddComponent<SaturationController>().SetField("saturatedMaterials", new[] { saturated })
            .SetField("valueSaturated", 0.7f).SetField("tier2Materials", new[] { plain })
            .SetField("specialMaterials", new[] { special }).SetField("valueSpecial", new[] { 0.8f });
        Host.Step();
        Assert.Equal(0.7f, saturated.GetFloat("Saturation"));
        Assert.Contains("h:0 s:0.5 v:0.5", log.ToString());
        Color c = special.GetColor("_BaseColor");
        AssertNear(new Vector3(1, 0.6f, 0.6f), new Vector3(c.r, c.g, c.b));
    }
}
