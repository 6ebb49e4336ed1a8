/*
 * Covers general-purpose behaviours: timed activation and destruction, path movement, rotation and
 * scaling, activation sync, following, facing a target, TuoKa holding, and mode switching. Each
 * test builds objects through SceneTest helpers, advances time with Host.Run or Host.Frame, and
 * checks transforms, activity or survival. The PathFinding tests share Path, Trace, Arrivals and
 * Jumps, which turn a run into a list of x positions and classify it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's core.
public class CoreTests : SceneTest
{
    [Fact]
    public void ActiveTimerFlipsTargetAfterEachEnable()
    {
        var target = Go("target");
        // With delay 1 the target is still active at 0.9 s and off by 1.1 s. Re-enabling the timer
        // restarts the count, and another 1.1 s flips the target back on.
        var timer = Add<ActiveTimer>("timer", t => { t.target = target; t.delay = 1; });
        Host.Run(0.9f);
        Assert.True(target.activeSelf);
        Host.Run(0.2f);
        Assert.False(target.activeSelf);
        timer.gameObject.SetActive(false);
        timer.gameObject.SetActive(true);
        Host.Run(1.1f);
        Assert.True(target.activeSelf);
    }

    [Fact]
    public void DestroyRemovesItsObjectAfterBothDelays()
    {
        // The two delays add up: 0.5 + 0.5 = 1 s, so the object is alive at 0.9 s and gone at 1.1
        // s.
        var d = Add<Destroy>("d", d => { d.delay = 0.5f; d.delay_add = 0.5f; });
        Host.Run(0.9f);
        Assert.True(Alive(d.gameObject));
        Host.Run(0.2f);
        Assert.False(Alive(d.gameObject));
    }

    [Fact]
    public void DestoryThanTargetGoesOncePastTheNamedTarget()
    {
        At("wall", V(0, 5, 0));
        // Only y is compared, against the wall at y 5. At the equal height the object survives,
        // and at y 6, which is bigger, it is destroyed.
        var d = Add<DestoryThanTarget>("d", d => { d.targetName = "wall"; d.y = true; d.t = DestoryThanTarget.than.bigger; });
        Host.Frame();
        Assert.True(Alive(d));
        d.transform.position = V(0, 6, 0);
        Host.Frame();
        Assert.False(Alive(d.gameObject));
    }

    /// <summary>
    /// Three points along x from 0 to 2. Smooth runs use speed 5 and plain runs use speed 1.
    /// </summary>
    static PathFinding Path(PathFinding.moveMode mode, bool smooth = false, float delay = 0)
    {
        return Add<PathFinding>("mover", p =>
        {
            p.path = new[] { V(0, 0, 0), V(1, 0, 0), V(2, 0, 0) };
            p.Mode = mode;
            p.smooth = smooth;
            p.speed = smooth ? 5 : 1;
            p.delay = delay;
        });
    }

    /// <summary>
    /// Records x after every 0.02 s frame, so 6 s gives 300 samples.
    /// </summary>
    static List<float> Trace(PathFinding p, float seconds)
    {
        var xs = new List<float>();
        for (int i = 0; i < seconds / 0.02f; i++)
        {
            Host.Frame();
            xs.Add(p.transform.localPosition.x);
        }
        return xs;
    }

    // How often the mover arrives at the far end, coming from the start.
    static int Arrivals(List<float> xs)
    {
        int n = 0;
        bool fromStart = true;
        foreach (float x in xs)
        {
            if (fromStart && x > 1.85f)
            {
                n++;
                fromStart = false;
            }
            fromStart |= x < 0.15f;
        }
        return n;
    }

    /// <summary>
    /// A drop of more than 1 between two samples means the mover snapped back toward the start
    /// instead of travelling there.
    /// </summary>
    static bool Jumps(List<float> xs) => xs.Zip(xs.Skip(1)).Any(p => p.First - p.Second > 1);

    [Fact]
    public void PathFindingRunsThePathOnceAfterItsDelay()
    {
        var p = Path(PathFinding.moveMode.once, delay: 1);
        var xs = Trace(p, 6);
        // A 1 s delay is 50 frames, so the first 49 samples are still at 0. Sample 75, about 1.5 s
        // in, has moved.
        Assert.True(xs.Take(49).All(x => x == 0));
        Assert.True(xs[75] > 0.1f);
        Assert.Equal(1, Arrivals(xs));
        Assert.True(xs.Last() > 1.85f);
    }

    [Fact]
    public void PathFindingModesReturnToTheStartAsNamed()
    {
        // Host.Reset clears the scene between modes. loop reaches the end repeatedly and jumps
        // back.
        var loop = Trace(Path(PathFinding.moveMode.loop), 10);
        Assert.True(Arrivals(loop) >= 2 && Jumps(loop));
        Host.Reset();
        var once = Trace(Path(PathFinding.moveMode.pingpongOnce), 10);
        // pingpongOnce goes out once and walks back to the start without jumping. pingpongLoop
        // keeps walking back and forth.
        Assert.True(Arrivals(once) == 1 && !Jumps(once) && once.Last() < 0.15f);
        Host.Reset();
        var loopBack = Trace(Path(PathFinding.moveMode.pingpongLoop), 10);
        Assert.True(Arrivals(loopBack) >= 2 && !Jumps(loopBack));
    }

    [Fact]
    public void PathFindingSmoothEasesToTheEnd()
    {
        // With smoothing at speed 5 the mover still gets within 0.15 of the end within 4 s.
        var xs = Trace(Path(PathFinding.moveMode.once, smooth: true), 4);
        Assert.True(xs.Last() > 1.85f);
    }

    [Fact]
    public void PathFindingShakeMakesPointsWithinAmpThenRemovesItself()
    {
        // The path is three zero vectors and the object sits at (5,5,5). Shake mode is expected to
        // fill the path with points between the position and the position plus amp.
        var p = Add<PathFinding>("shaker", p =>
        {
            p.transform.localPosition = V(5, 5, 5);
            p.path = new Vector3[3];
            p.shakeMode = true;
            p.amp = V(1, 1, 1);
            p.shakeTime = 1;
        });
        Host.Frame();
        Assert.All(p.path, v => Assert.True(v.x >= 5 && v.x <= 6 && v.y >= 5 && v.y <= 6 && v.z >= 5 && v.z <= 6));
        // The points differ, so the path is not one repeated point.
        Assert.NotEqual(p.path[0], p.path[1]);
        // With shakeTime 1 the component is still present at about 0.9 s and has removed itself by
        // about 1.1 s.
        Host.Run(0.9f);
        Assert.True(Alive(p));
        Host.Run(0.2f);
        Assert.False(Alive(p.gameObject.GetComponent<PathFinding>()));
    }

    [Fact]
    public void RotateSpinsAboutItsAxisAfterTheDelay()
    {
        // After the 0.5 s delay, one second at 90 gives about 90 degrees about y.
        var r = Add<Rotate>("r", r => { r.speed = 90; r.delay = 0.5f; r.vector = "up"; });
        Host.Run(0.5f);
        Assert.Equal(0, r.transform.eulerAngles.y, 2);
        Host.Run(1f);
        Assert.Equal(90, r.transform.eulerAngles.y, 0);
    }

    [Fact]
    public void ScalePingpongPulsesTheChosenAxis()
    {
        // Only x changes. It is expected near 1.28 at 0.3 s and near 1.22 at 0.8 s, so it has gone
        // up and started back down while y and z stay 1.
        var s = Add<Scale_pingpong>("s", s => { s.x = true; s._base = 1; s.speed = 1; s.value = 0.5f; });
        Host.Run(0.3f);
        Near(V(1.28f, 1, 1), s.transform.localScale);
        Host.Run(0.5f);
        Near(V(1.22f, 1, 1), s.transform.localScale);
    }

    [Fact]
    public void ScaleGrowsAfterItsDelayAndShrinksBackInPingpong()
    {
        // Scale is held at min until the 0.5 s delay. By 1.5 s it is near max, and by 3 s the
        // pingpong has brought it back below 0.2.
        var s = Add<scale>("s", s => { s.min = 0.1f; s.max = 1; s.delay = 0.5f; s.speed = 5; s.pingpong = true; s.pingpongDelay = 1; });
        Host.Run(0.4f);
        Assert.Equal(0.1f, s.transform.localScale.x);
        Host.Run(1.1f);
        Assert.True(s.transform.localScale.x > 0.95f);
        Host.Run(1.5f);
        Assert.True(s.transform.localScale.x < 0.2f);
    }

    [Fact]
    public void ActiveSyncKeepsTargetActiveWithItself()
    {
        // The target starts inactive and is switched on as soon as the active sync object exists,
        // then follows it off.
        var target = Go("target", active: false);
        var sync = Add<activeSync>("sync", s => s.target = target);
        Assert.True(target.activeSelf);
        sync.gameObject.SetActive(false);
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void EnablingAnInfoSetsTheNumberThatCheckReads()
    {
        // The number check reads comes from whichever info was enabled last: info5 gives 5, and
        // re-enabling info3 gives 3.
        var check = Add<checkARNumber>("check");
        var info3 = Add<changeARInfoNumber>("info3", c => c.number = 3);
        Add<changeARInfoNumber>("info5", c => c.number = 5);
        check.checkNumber();
        Assert.Equal(5, check.checkNum);
        info3.gameObject.SetActive(false);
        info3.gameObject.SetActive(true);
        check.checkNumber();
        Assert.Equal(3, check.checkNum);
    }

    [Fact]
    public void ChangePointJumpsToOneOfItsPoints()
    {
        var a = At("a", V(1, 2, 3));
        var b = At("b", V(4, 5, 6));
        var c = Add<changePoint>("c", c => c.points = new[] { a, b });
        // change picks one of the points, so either position is accepted.
        c.change();
        Assert.Contains(c.transform.position, new[] { a.transform.position, b.transform.position });
    }

    [Fact]
    public void FollowKeepsTheOffsetMirrorsScaleAndGoesWithItsTarget()
    {
        var target = Go("target");
        // Target at (1,2,3) plus offsetX 1 gives (2,2,3). scaleFollow copies the target's negative
        // x scale.
        var f = Add<follow>("f", f => { f.target = target; f.offsetX = 1; f.scaleFollow = true; });
        target.transform.position = V(1, 2, 3);
        target.transform.localScale = V(-1, 1, 1);
        Host.Frame();
        Near(V(2, 2, 3), f.transform.position);
        Assert.Equal(-1, f.transform.localScale.x);
        Object.Destroy(target);
        // Two frames are needed because Destroy takes effect at the end of a frame. The follower
        // only notices the missing target on the frame after.
        Host.Frame();
        Host.Frame();
        Assert.False(Alive(f.gameObject));
    }

    [Fact]
    public void FollowOnceAndTimerStopFollowing()
    {
        var target = Go("target");
        // once copies only the first position, (1,0,0). timed follows to (2,0,0) within its 0.09
        // s, then stops, so it never reaches (3,0,0).
        var once = Add<follow>("once", f => { f.target = target; f.once = true; });
        var timed = Add<follow>("timed", f => { f.target = target; f.timer = 0.09f; });
        target.transform.position = V(1, 0, 0);
        Host.Frame();
        target.transform.position = V(2, 0, 0);
        Host.Run(0.2f);
        Near(V(1, 0, 0), once.transform.position);
        Near(V(2, 0, 0), timed.transform.position);
        target.transform.position = V(3, 0, 0);
        Host.Run(0.1f);
        Near(V(2, 0, 0), timed.transform.position);
    }

    [Fact]
    public void FollowBetweenSitsAtTheAverage()
    {
        var a = Go("a");
        var b = At("b", V(2, 4, 6));
        // The average of (0,0,0) and (2,4,6) is (1,2,3).
        var f = Add<followBetween>("f", f => f.targets = new[] { a, b });
        Host.Frame();
        Near(V(1, 2, 3), f.transform.position);
    }

    [Fact]
    public void LightStaticTurnsAboutTheVerticalToFaceTarget()
    {
        // Height is ignored: facing (10,5,0) from the origin means y 90 with x still 0.
        var target = At("target", V(10, 5, 0));
        var l = Add<lightStatic>("light", l => l.target = target);
        Host.Frame();
        Near(V(0, 90, 0), l.transform.eulerAngles, 0.1f);
    }

    [Fact]
    public void LookYEasesToFaceTarget()
    {
        var target = Go("target");
        // The target lies toward -x, so the turn goes the short way below 360. After one frame y
        // is above 300, and after 2 s it settles at 270.
        target.transform.localPosition = V(-10, 3, 0);
        var l = Add<lookY>("look", l => l.targetObj = target);
        Host.Frame();
        Assert.True(l.transform.eulerAngles.y > 300);
        Host.Run(2);
        Near(V(0, 270, 0), l.transform.eulerAngles, 0.1f);
    }

    /// <summary>
    /// The tip is expected only while an object tagged show with a nonzero number exists and no
    /// object named info does. It starts hidden, shows for the show object, hides when info
    /// appears, and stays hidden after info is destroyed and the number drops to 0.
    /// </summary>
    [Fact]
    public void TouchTipShowsWhileAShowObjectAndNoInfoExist()
    {
        var tip = Go("tip");
        Add<numberCtrl>("ctrl", n => n.touchTip = tip);
        Host.Frame();
        Assert.False(tip.activeSelf);
        var show = Add<showInfo>("model", s => { s.number = 2; s.gameObject.tag = "show"; });
        Host.Frame();
        Assert.True(tip.activeSelf);
        var info = Go("info");
        Host.Frame();
        Assert.False(tip.activeSelf);
        Object.Destroy(info);
        show.number = 0;
        Host.Frame();
        Host.Frame();
        Assert.False(tip.activeSelf);
    }

    [Fact]
    public void TimeNoParentDetachesOrMovesUnderTheNamedObject()
    {
        var parent = Go("parent");
        var newParent = Go("p2");
        // Both children wait 0.5 s. An empty pName detaches free to the root, and "p2" moves moved
        // under the object of that name.
        var free = Add<timeNoParent>("free", t => { t.delay = 0.5f; t.pName = ""; }, parent);
        var moved = Add<timeNoParent>("moved", t => { t.delay = 0.5f; t.pName = "p2"; }, parent);
        Host.Run(0.4f);
        Assert.Equal(parent.transform, free.transform.parent);
        Host.Run(0.2f);
        Assert.Null(free.transform.parent);
        Assert.Equal(newParent.transform, moved.transform.parent);
    }

    [Fact]
    public void UICtrlActiveShowsTargetAndHidesTheButton()
    {
        var target = Go("target", active: false);
        var button = Add<UICtrlActive>("button", u => { u.target = target; u.hideAfterClick = true; });
        // show activates the target, and hideAfterClick makes the button hide itself.
        button.show();
        Assert.True(target.activeSelf);
        Assert.False(button.gameObject.activeSelf);
    }

    /// <summary>
    /// Home is at (0,0,5) with a start marker at local (0,1,0), which is world (0,1,5). The model
    /// is offset to (0,3,0), so a reset can be told apart from the model's own pose. end is a root
    /// at (1,0,0) with scale 2. SetTuoKa registers the card with the TuoKa.
    /// </summary>
    static (GameObject model, GameObject home, Transform start, Transform end) Card(string name, TuoKaScript tuoKa)
    {
        var home = Go(name);
        home.transform.position = V(0, 0, 5);
        var model = Go(name + " model", home);
        var start = Go("start", home).transform;
        start.localPosition = V(0, 1, 0);
        var end = Go("end").transform;
        end.localPosition = V(1, 0, 0);
        end.localScale = V(2, 2, 2);
        model.transform.localPosition = V(0, 3, 0);
        tuoKa.SetTuoKa(new UTuokaData(model, home.transform, start, end));
        return (model, home, start, end);
    }

    [Fact]
    public void TuoKaHoldsTargetsAtTheirEndPoseAndResetsThemAll()
    {
        var holder = At("holder", V(10, 0, 0));
        var tuoKa = Add<TuoKaScript>("tuoka", t => t.tfParent = holder.transform);
        var a = Card("a", tuoKa);
        var b = Card("b", tuoKa);
        // Each model is held under the holder with end's local pose: (10,0,0) + (1,0,0) =
        // (11,0,0), with scale 2.
        Assert.Equal(holder.transform, a.model.transform.parent);
        Near(V(11, 0, 0), b.model.transform.position);
        Assert.Equal(2, b.model.transform.localScale.x);
        // Reset returns every registered model to its home, at the start marker (0,1,5) with scale
        // 1, not at its first offset (0,3,5).
        tuoKa.TuoKaReset();
        foreach (var card in new[] { a, b })
        {
            Assert.Equal(card.home.transform, card.model.transform.parent);
            Near(V(0, 1, 5), card.model.transform.position);
            Assert.Equal(1, card.model.transform.localScale.x);
        }
    }

    [Fact]
    public void SwitchModeOpensInArAndToggles()
    {
        var ar = Go("ar");
        var outside = Go("out");
        var uiCamera = Add<Camera>("ui camera");
        var button = Go("button", active: false);
        var sprite = button.AddComponent<UISprite>();
        var mode = button.AddComponent<switchMode>();
        mode.arMode = ar;
        mode.outMode = outside;
        mode.UIcamera = uiCamera.gameObject;
        button.SetActive(true);
        Host.Frame();
        // switchMode.s is read from the type, not the instance. After the first frame the mode is
        // GUANNEI with sprite "close", the ar object on and the out object off.
        Assert.True(switchMode.s == switchMode.sMode.GUANNEI && sprite.spriteName == "close" && ar.activeSelf && !outside.activeSelf);
        mode.switchM();
        Host.Frame();
        // Each switchM toggles the mode, the sprite name and which of the two objects is active.
        // The UI camera stays active.
        Assert.True(switchMode.s == switchMode.sMode.GUANWAI && sprite.spriteName == "open" && !ar.activeSelf && outside.activeSelf);
        Assert.True(uiCamera.gameObject.activeSelf);
        mode.switchM();
        Assert.True(switchMode.s == switchMode.sMode.GUANNEI && sprite.spriteName == "close" && ar.activeSelf && !outside.activeSelf);
    }
}
