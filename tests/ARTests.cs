/*
 * Builds the AR scene with ArScene.Build and feeds its tracker found and lost events for the card.
 * The tests check where the model ends up, how mode switching and a closed camera keep it hidden,
 * and when the AR camera's focus mode changes. One Host.Frame after building lets components start
 * before any event arrives.
 */
using EasyAR;
using UnityEngine;
using Xunit;

// The AR scene as the example builds it.
public class ARTests : SceneTest
{
    [Fact]
    public void FoundCardShowsTheModelAndLostCardHandsItToTuoKa()
    {
        var s = ArScene.Build();
        Host.Frame();
        Assert.True(s.card.gameObject.activeSelf);
        Assert.False(s.model.activeSelf);
        s.tracker.Found(s.card);
        Assert.True(s.model.activeInHierarchy);
        // After Lost the model stays visible but is expected under the TuoKa holder at (1,-3,0)
        // with scale 0.5, and the card's start marker is hidden.
        s.tracker.Lost(s.card);
        Assert.True(s.model.activeInHierarchy);
        Assert.False(s.card.tfTargetStartPos.gameObject.activeSelf);
        Assert.Equal("TuoKa holder", s.model.transform.parent.name);
        Near(V(1, -3, 0), s.model.transform.position);
        Assert.Equal(0.5f, s.model.transform.localScale.x);
        // A second Found takes the model back onto the card at the origin.
        s.tracker.Found(s.card);
        Assert.Equal(s.card.transform, s.model.transform.parent);
        Near(Vector3.zero, s.model.transform.position);
        Assert.True(s.model.activeInHierarchy);
    }

    [Fact]
    public void FoundCardShowsNothingOutsideArMode()
    {
        var s = ArScene.Build();
        Host.Frame();
        // After one switchM the scene is out of AR mode, so Found still reparents the model to the
        // card but leaves it hidden.
        s.mode.switchM();
        s.tracker.Found(s.card);
        Assert.False(s.model.activeInHierarchy);
        Assert.Equal(s.card.transform, s.model.transform.parent);
    }

    [Fact]
    public void AutoFocusSetsContinuousFocusAfterASecond()
    {
        var s = ArScene.Build();
        Host.Run(0.9f);
        Assert.Equal(CameraDevice.FocusMode.Normal, s.arCamera.focusMode);
        Host.Run(0.2f);
        Assert.Equal(CameraDevice.FocusMode.Continousauto, s.arCamera.focusMode);
    }

    [Fact]
    public void CamSwitchClosesAndReopensTheFirstCamera()
    {
        var s = ArScene.Build();
        Host.Frame();
        s.cameraSwitch.CloseCamera();
        Assert.False(s.arCamera.isOpen);
        s.tracker.Found(s.card);
        Assert.False(s.model.activeInHierarchy);
        s.cameraSwitch.OpenCamera();
        Assert.True(s.arCamera.isOpen);
    }
}
