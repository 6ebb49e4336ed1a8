/*
 * Drives animation components with Host time: a clip stopped after a delay, a clip speed, timed
 * spawning and look-point moves, colour fades run from a command list, a scale tween replayed on
 * each enable, and dougong animation events. Most objects are created inactive so every component
 * is attached before the first enable. Fades are checked by sampling their current target on every
 * 0.02 s frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Animation, rendering and the UI kit's tween, and the dougong's animation events.
public class AnimationTests : SceneTest
{
    /// <summary>
    /// The clip is both the default clip and registered under the name, so animation.Play() and
    /// animation[name] reach the same clip.
    /// </summary>
    static Animation WithClip(GameObject go, string name, float length)
    {
        var animation = go.AddComponent<Animation>();
        animation.clip = new AnimationClip { length = length };
        animation.AddClip(animation.clip, name);
        return animation;
    }

    [Fact]
    public void AnimStopbyTimePlaysForItsTimeAfterEachEnable()
    {
        var go = Go("flag", active: false);
        var animation = WithClip(go, "wave", 10);
        // The 0.5 s delay counts from each enable: the clip is playing at 0.2 s, stopped by 0.6 s,
        // and playing again 0.2 s after the object is toggled off and on.
        go.AddComponent<anim_StopbyTime>().delay = 0.5f;
        go.SetActive(true);
        Host.Run(0.2f);
        Assert.True(animation.isPlaying);
        Host.Run(0.4f);
        Assert.False(animation.isPlaying);
        go.SetActive(false);
        go.SetActive(true);
        Host.Run(0.2f);
        Assert.True(animation.isPlaying);
    }

    [Fact]
    public void AnimationSpeedSetsTheNamedClipsSpeed()
    {
        var go = Go("girl", active: false);
        var animation = WithClip(go, "walk", 1);
        var s = go.AddComponent<animationSpeed>();
        s.animationName = "walk";
        s.speed = 2;
        go.SetActive(true);
        Host.Frame();
        Assert.Equal(2, animation["walk"].speed);
    }

    [Fact]
    public void TimerDoEventSpawnsQiuInTheHandThenMovesTheLookPoint()
    {
        var hand = At("hand", V(1, 1, 1));
        var spot = At("spot", V(7, 7, 7));
        var look = Add<changePoint>("look", c => c.points = new[] { spot });
        var qiu = Host.Prefab("qiu");
        qiu.tag = "qiu";
        var girl = Go("girl", active: false);
        var animation = WithClip(girl, "girl", 2);
        var t = girl.AddComponent<timerDoEvent>();
        t.girl = animation.clip;
        t.qiu = qiu;
        t.hand = hand;
        // qiu is expected between 0.4 and 0.6 s as a child at the hand's position. The look point
        // moves time_changePoint later, at 0.5 + 0.3 = 0.8 s, so it is still at the origin at 0.7
        // s and at the spot by 0.9 s.
        t.time_born = 0.5f;
        t.time_changePoint = 0.3f;
        girl.SetActive(true);
        Host.Frame();
        animation.Play();
        Host.Run(0.4f);
        Assert.Equal(0, hand.transform.childCount);
        Host.Run(0.2f);
        Assert.Equal(1, hand.transform.childCount);
        Near(V(1, 1, 1), hand.transform.GetChild(0).position);
        Host.Run(0.1f);
        Near(Vector3.zero, look.transform.position);
        Host.Run(0.2f);
        Near(V(7, 7, 7), look.transform.position);
        // Re-enabling the girl is expected to clear the spawned qiu from the hand.
        girl.SetActive(false);
        girl.SetActive(true);
        Host.Frame();
        Assert.Equal(0, hand.transform.childCount);
    }

    /// <summary>
    /// Runs one frame per 0.02 s, so 3 s gives 150 frames. It records targetFloat only when it
    /// differs from the last recorded value, so the result is the sequence of distinct successive
    /// targets.
    /// </summary>
    static List<float> Targets(colorFadeInOut fade, float seconds)
    {
        var seen = new List<float>();
        for (int i = 0; i < seconds / 0.02f; i++)
        {
            Host.Frame();
            if (seen.Count == 0 || seen[^1] != fade.targetFloat)
            {
                seen.Add(fade.targetFloat);
            }
        }
        return seen;
    }

    /// <summary>
    /// The second field of each command is the target the tests expect to see: 0, then 1, then 0.5.
    /// </summary>
    static readonly string[] Steps = { "0,0,10", "0.2,1,10", "0,0.5,10" };

    [Fact]
    public void ColorFadeRunsItsStepsInOrderOnASprite()
    {
        var fade = Add<colorFadeInOut>("sprite", c => { c.gameObject.AddComponent<SpriteRenderer>(); c.commandList = Steps; });
        Assert.Equal(new[] { 0f, 1f, 0.5f }, Targets(fade, 3));
        // After all three steps the sprite's alpha has settled on the last target, 0.5, to two
        // decimals.
        Assert.Equal(0.5f, fade.GetComponent<SpriteRenderer>().color.a, 2);
    }

    [Fact]
    public void ColorFadeLoopsOnAMaterialColour()
    {
        var fade = Add<colorFadeInOut>("material", c =>
        {
            c.gameObject.AddComponent<Renderer>().material.SetColor("_Color", new Color(1, 1, 1, 1));
            c.colorType = colorFadeInOut.color_type.materialColor;
            c.materialColorName = "_Color";
            c.loop = true;
            c.commandList = Steps;
        });
        // With loop set, the list starts over after 0.5, so the first five targets are 0, 1, 0.5,
        // 0, 1.
        Assert.Equal(new[] { 0f, 1f, 0.5f, 0f, 1f }, Targets(fade, 3).Take(5));
    }

    [Fact]
    public void InfoBehaviorReplaysItsTweenOnEachEnable()
    {
        var go = Go("info", active: false);
        var tween = go.AddComponent<TweenScale>();
        tween.from = Vector3.zero;
        tween.duration = 0.5f;
        go.AddComponent<infoBehavior>();
        // Running the cycle twice shows the tween restarts on every enable. Each pass starts at
        // zero scale, is between 0.5 and 0.7 at 0.3 s of the 0.5 s tween, and reaches one by 0.6
        // s.
        for (int i = 0; i < 2; i++)
        {
            go.SetActive(true);
            Assert.Equal(Vector3.zero, go.transform.localScale);
            Host.Run(0.3f);
            Assert.InRange(go.transform.localScale.x, 0.5f, 0.7f);
            Host.Run(0.3f);
            Assert.Equal(Vector3.one, go.transform.localScale);
            go.SetActive(false);
        }
    }

    [Fact]
    public void DouGongAnimationEventsSetTheControlsTypeAndTheAnimationFlag()
    {
        var go = Go("dougong", active: false);
        var animation = WithClip(go, "fenlie", 1);
        // Events fire at 0, 0.5 and 1 s. The checks at 0.1, 0.6 and 1.1 s fall just after each
        // one: bAniStart set, nType becoming 1, then bAniStart cleared.
        animation.clip.AddEvent(new AnimationEvent { functionName = "AniStart", time = 0 });
        animation.clip.AddEvent(new AnimationEvent { functionName = "AniStateFenlie", time = 0.5f });
        animation.clip.AddEvent(new AnimationEvent { functionName = "AniStop", time = 1 });
        var type = go.AddComponent<DouGongAniType>();
        go.AddComponent<DouGongControl>().mAniType = type;
        go.SetActive(true);
        animation.Play();
        Host.Run(0.1f);
        Assert.True(type.bAniStart);
        Assert.Equal(0, go.GetComponent<DouGongControl>().nType);
        Host.Run(0.5f);
        Assert.Equal(1, go.GetComponent<DouGongControl>().nType);
        Host.Run(0.5f);
        Assert.False(type.bAniStart);
    }
}
