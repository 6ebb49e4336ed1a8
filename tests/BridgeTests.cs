/*
 * Checks components that hand work to the device or the hosting app: playing a movie, calling the
 * Android activity, and pressing native SDK buttons. Results are read back from Handheld.played,
 * AndroidJavaObject.calls and the native _LastPressed export.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

// Bridges to the device and the hosting app.
public class BridgeTests : SceneTest
{
    [Fact]
    public void ClickToMoviePlaysItsPath()
    {
        MainCamera();
        Add<clickToMovie>("poster", c => { c.path = "dougong.mp4"; c.gameObject.AddComponent<Collider>(); });
        Click(Center);
        Assert.Equal("dougong.mp4", Handheld.played);
    }

    [Fact]
    public void PlayVDtestsButtonPlaysTheStream()
    {
        Add<playVDtest>("test button");
        Host.Frame();
        Assert.Null(Handheld.played);
        // Nothing plays until the GUI reports the button with this label as pressed.
        GUILayout.pressed = "加载视频";
        Host.Frame();
        Assert.EndsWith("/mp4/01.mp4", Handheld.played);
    }

    [Fact]
    public void SendIDToiOSSendsItsIdOnClickAndOnReEnable()
    {
        MainCamera();
        var send = Add<sendIDToiOS>("card", s => { s.ID = "7"; s.sendOnEnable = true; s.gameObject.AddComponent<Collider>(); });
        Host.Frame();
        // Nothing is sent on the first enable. A click sends the id, and toggling the object off
        // and on sends it a second time.
        Assert.Empty(AndroidJavaObject.calls);
        Click(Center);
        Assert.Equal(new[] { "com.unity3d.player.UnityPlayer.currentActivity.showToast(7)" }, AndroidJavaObject.calls);
        send.gameObject.SetActive(false);
        send.gameObject.SetActive(true);
        Assert.Equal(2, AndroidJavaObject.calls.Count);
    }

    [DllImport("__Internal")]
    static extern IntPtr _LastPressed();

    static string LastPressed() => Marshal.PtrToStringAnsi(_LastPressed());

    [Fact]
    public void SdkButtonsReachTheNativeSideOutsideTheEditor()
    {
        SDK.ActivateButton0("a");
        Assert.Equal("_PressButton0: a", LastPressed());
        SDK.ActivateButton1("b");
        Assert.Equal("_PressButton1: b", LastPressed());
        // In the editor ActivateButton0 does not reach the native side, so the last press is still
        // the one for "b".
        Application.isEditor = true;
        SDK.ActivateButton0("c");
        Assert.Equal("_PressButton1: b", LastPressed());
    }
}
