/*
 * Drives input by setting Input.touches for a frame at a time and by clicking through the main
 * camera. It covers UITouchBehavior's static gesture state and the components that read it, tap-
 * and click-driven animators and handlers, the Escape key, trigger contacts, forces, the swing,
 * the ball combo and viewport fitting. Static UITouchBehavior fields outlive a test, so tests that
 * depend on them set them first.
 */
using UnityEngine;
using Xunit;

// Input, camera and physics.
public class InputTests : SceneTest
{
    /// <summary>
    /// A screen point far from the centre, used where a tap or click must miss the objects at the
    /// origin.
    /// </summary>
    static readonly Vector3 Corner = V(5, 5, 0);

    /// <summary>
    /// Every touch is at height 300. Only its x, its phase and its x movement vary.
    /// </summary>
    static Touch T(TouchPhase phase, float x = 400, float deltaX = 0)
    {
        return new Touch { phase = phase, position = new Vector2(x, 300), deltaPosition = new Vector2(deltaX, 0) };
    }

    /// <summary>
    /// The given touches last for exactly one frame.
    /// </summary>
    static void Touch(params Touch[] touches)
    {
        Input.touches = touches;
        Host.Frame();
    }

    /// <summary>
    /// The touch begins at height 300 and ends at the point's own x and y.
    /// </summary>
    static void Tap(Vector3 at)
    {
        Touch(T(TouchPhase.Began, at.x));
        Touch(new Touch { phase = TouchPhase.Ended, position = new Vector2(at.x, at.y) });
    }

    [Fact]
    public void UITouchBehaviorReadsTapsSwipesAndPinches()
    {
        UITouchBehavior.ampX = 0;
        Add<UITouchBehavior>("touch");
        // A touch that begins and ends without moving sets onlyTouchAndEnd.
        Touch(T(TouchPhase.Began));
        Assert.True(UITouchBehavior.isTouch);
        Touch(T(TouchPhase.Ended));
        Assert.True(UITouchBehavior.onlyTouchAndEnd);
        Touch(T(TouchPhase.Began));
        // Five moves of 20 px each push ampX above 5 and clear onlyTouchAndEnd.
        for (int i = 0; i < 5; i++)
        {
            Touch(T(TouchPhase.Moved, deltaX: 20));
        }
        Touch(T(TouchPhase.Ended));
        Assert.True(UITouchBehavior.ampX > 5);
        Assert.False(UITouchBehavior.onlyTouchAndEnd);
        // Two fingers 200 px apart spread to 300 px, so the pinch reports 300 − 200 = 100.
        Touch(T(TouchPhase.Began, 300), T(TouchPhase.Began, 500));
        Touch(T(TouchPhase.Moved, 300), T(TouchPhase.Moved, 500));
        Touch(T(TouchPhase.Moved, 250), T(TouchPhase.Moved, 550));
        Assert.True(UITouchBehavior.DoubleTouchDone);
        Assert.Equal(100, UITouchBehavior.ampDIS, 2);
        // Lifting one finger ends the pinch and resets ampDIS. A frame with no touches clears
        // isTouch.
        Touch(T(TouchPhase.Moved, 250), T(TouchPhase.Ended, 550));
        Assert.False(UITouchBehavior.DoubleTouchDone);
        Assert.Equal(0, UITouchBehavior.ampDIS);
        Touch();
        Assert.False(UITouchBehavior.isTouch);
    }

    [Fact]
    public void RotateByTouchTurnsAgainstTheSwipe()
    {
        // ampX 10 for one second at mixSpeed 1 leaves y at 350, turned against the swipe.
        UITouchBehavior.ampX = 10;
        var r = Add<RotateByTouch>("model", r => r.mixSpeed = 1);
        Host.Run(1);
        Assert.Equal(350, r.transform.eulerAngles.y, 0);
    }

    [Fact]
    public void ScaleByTouchFollowsThePinchAndEasesBackIntoRange()
    {
        // A pinch of 0.5 is expected to take the scale to 1 + 0.5 = 1.5 within a second. Once
        // released, it eases back to scaleMax 1.2 within 2 s.
        var s = Add<ScaleByTouch>("model", s => { s.mixSpeed = 10; s.scaleMax = 1.2f; });
        UITouchBehavior.DoubleTouchDone = true;
        UITouchBehavior.ampDIS = 0.5f;
        Host.Run(1);
        Assert.Equal(1.5f, s.transform.localScale.x, 2);
        UITouchBehavior.DoubleTouchDone = false;
        UITouchBehavior.ampDIS = 0;
        Host.Run(2);
        Assert.Equal(1.2f, s.transform.localScale.x, 2);
    }

    /// <summary>
    /// The animator and type are wired before the object is enabled, so the control has them from
    /// its start.
    /// </summary>
    static (DouGongControl control, Animator animator, DouGongAniType type) DouGong()
    {
        MainCamera();
        var go = Go("dougong", active: false);
        go.AddComponent<Collider>();
        var animator = go.AddComponent<Animator>();
        var type = go.AddComponent<DouGongAniType>();
        var control = go.AddComponent<DouGongControl>();
        control.mAnimator = animator;
        control.mAniType = type;
        go.SetActive(true);
        return (control, animator, type);
    }

    [Fact]
    public void DouGongTapsAndClicksAdvanceTheAnimatorType()
    {
        var (control, animator, _) = DouGong();
        // A tap on the collider makes nType 1 on both the control and the Animator. A mouse click
        // advances it to 2.
        Tap(Center);
        Assert.Equal(1, control.nType);
        Assert.Equal(1, animator.GetInteger("nType"));
        Click(Center);
        Assert.Equal(2, animator.GetInteger("nType"));
    }

    [Fact]
    public void DouGongIgnoresMissesAndTapsDuringAnimationAndWrapsAfterSeven()
    {
        var (control, animator, type) = DouGong();
        // A miss leaves nType 0, and so does a tap while bAniStart is set. From 7 the next tap
        // wraps to 1.
        Tap(Corner);
        Assert.Equal(0, control.nType);
        type.bAniStart = true;
        Tap(Center);
        Assert.Equal(0, control.nType);
        type.bAniStart = false;
        control.nType = 7;
        Tap(Center);
        Assert.Equal(1, animator.GetInteger("nType"));
    }

    [Fact]
    public void SunMaoTapsCloseThenOpenInTurn()
    {
        MainCamera();
        // Successive taps on the collider alternate nOpen between 2 and 1, starting with 2.
        var s = Add<SunMaoControl>("sunmao", s => { s.gameObject.AddComponent<Collider>(); s.mAnimator = s.gameObject.AddComponent<Animator>(); });
        Tap(Center);
        Assert.Equal(2, s.mAnimator.GetInteger("nOpen"));
        Tap(Center);
        Assert.Equal(1, s.mAnimator.GetInteger("nOpen"));
        Tap(Center);
        Assert.Equal(2, s.mAnimator.GetInteger("nOpen"));
    }

    [Fact]
    public void ClickToHideShowsWakeUpAtTheFirstClick()
    {
        var wake = Go("wake", active: false);
        // Any click, even one away from the splash, hides the splash and shows wakeUp.
        var splash = Add<clickToHide>("splash", c => c.wakeUp = wake);
        Host.Frame();
        Assert.True(splash.gameObject.activeSelf);
        Click(Corner);
        Assert.False(splash.gameObject.activeSelf);
        Assert.True(wake.activeSelf);
    }

    [Fact]
    public void ClickToURLOpensItsUrlWhenItsColliderIsClicked()
    {
        MainCamera();
        // A click at the corner misses the collider, so no URL is opened.
        Add<clickToURL>("link", c => { c.url = "https://example.org/dougong"; c.gameObject.AddComponent<Collider>(); });
        Click(Corner);
        Assert.Null(Application.openedURL);
        Click(Center);
        Assert.Equal("https://example.org/dougong", Application.openedURL);
    }

    [Fact]
    public void TriggerSetActiveOnMouseUpWaitsForATapWhenAsked()
    {
        MainCamera();
        // onlyTouchAndEnd is cleared first. The plain trigger fires on the click, but the
        // needOnlyTouch one waits until a tap has set onlyTouchAndEnd.
        UITouchBehavior.onlyTouchAndEnd = false;
        Add<UITouchBehavior>("touch");
        var plain = Go("plain", active: false);
        var tapOnly = Go("tap only", active: false);
        Add<Collider>("button", c =>
        {
            c.gameObject.AddComponent<trigger_setActive>().target = plain;
            var t = c.gameObject.AddComponent<trigger_setActive>();
            t.target = tapOnly;
            t.needOnlyTouch = true;
        });
        Click(Center);
        Assert.True(plain.activeSelf);
        Assert.False(tapOnly.activeSelf);
        Tap(Corner);
        Click(Center);
        Assert.True(tapOnly.activeSelf);
    }

    [Fact]
    public void EscapeQuitsOutsideTheEditor()
    {
        // Escape is held the whole time. It quits only once isEditor is false.
        Add<EquitScript>("quit");
        Input.keysHeld.Add(KeyCode.Escape);
        Application.isEditor = true;
        Host.Frame();
        Assert.True(Host.running);
        Application.isEditor = false;
        Host.Frame();
        Assert.False(Host.running);
    }

    [Fact]
    public void DestroyWhenTriggerGoesWhenATriggerWithItsTagEnters()
    {
        // The untagged leaf trigger overlaps the target from the start without harm. The bullet is
        // far away at x 5 and only destroys the target once moved to 0.5.
        var target = Add<DestroyWhenTrigger>("target", d => { d.cName = "bullet"; d.gameObject.AddComponent<Collider>(); });
        Add<Collider>("leaf", c => c.isTrigger = true);
        var bullet = Add<Collider>("bullet", c => { c.isTrigger = true; c.gameObject.tag = "bullet"; });
        bullet.transform.position = V(5, 0, 0);
        Host.Frame();
        Assert.True(Alive(target));
        bullet.transform.position = V(0.5f, 0, 0);
        Host.Frame();
        Assert.False(Alive(target.gameObject));
    }

    [Fact]
    public void AddForceTurnsGravityOnAndPushesAfterTheDelay()
    {
        // Before the 0.5 s delay, gravity is off and the body has not moved. After it, gravity is
        // on and the upward push gives a y velocity above 1.
        var body = Add<Rigidbody>("ball", b =>
        {
            var f = b.gameObject.AddComponent<addForce>();
            f.force = 100;
            f.vector = "up";
            f.delay = 0.5f;
        });
        Host.Run(0.4f);
        Assert.False(body.useGravity);
        Assert.Equal(0, body.transform.position.y);
        Host.Run(0.2f);
        Assert.True(body.useGravity);
        Assert.True(body.velocity.y > 1);
    }

    [Fact]
    public void SwingFollowsItsGravityPointAndAClickSpawnsAnEffect()
    {
        // While the gravity point sits at the origin the lantern does not tilt. Moving the point
        // to (0,1,1) changes its x angle, a click spawns the effect at gumian, and after a second
        // speed lies between 0 and 2.
        MainCamera();
        var fx = Host.Prefab("fx");
        var gumian = At("gumian", V(1, 2, 3));
        var point = Go("point");
        var s = Add<swing>("lantern", s =>
        {
            s.gameObject.AddComponent<Collider>();
            s.gravityPoint = point;
            s.originGravityObj = Go("origin");
            s.sfx = new[] { fx };
            s.gumian = gumian;
        });
        Host.Run(0.2f);
        Assert.Equal(0, s.transform.eulerAngles.x);
        point.transform.position = V(0, 1, 1);
        Host.Run(0.2f);
        Assert.NotEqual(0, s.transform.eulerAngles.x);
        Click(Center);
        Near(V(1, 2, 3), GameObject.Find("fx(Clone)").transform.position);
        Host.Run(1);
        Assert.InRange(s.speed, 0, 2);
    }

    /// <summary>
    /// Wires combo to its label and xzm, and gives the ball prefab a collider, xiuqiu, and sound
    /// and spark prefabs to spawn.
    /// </summary>
    static (combo combo, UILabel label, GameObject ball) XiuqiuScene()
    {
        MainCamera();
        var xzm = Go("xzm");
        var label = Add<UILabel>("comboLabel");
        var c = Add<combo>("targetCombo", c => { c.comboo = label.gameObject; c.xzm = xzm; });
        var ball = Host.Prefab("ball");
        ball.AddComponent<Collider>();
        var x = ball.AddComponent<xiuqiu>();
        x.sound = Host.Prefab("sound");
        x.spark = Host.Prefab("spark");
        return (c, label, ball);
    }

    [Fact]
    public void TappedBallsAddToTheComboShownOnTheLabel()
    {
        var (c, label, ball) = XiuqiuScene();
        // A click at 0.5 s leaves the ball, and one at 0.7 s takes it. The ball only accepts taps
        // some time between those two points after it appears.
        var first = Object.Instantiate(ball, Vector3.zero, Quaternion.identity);
        Host.Run(0.5f);
        Click(Center);
        Assert.True(Alive(first));
        Host.Run(0.2f);
        Click(Center);
        Assert.False(Alive(first));
        Assert.Equal(1, c._combo);
        Assert.True(GameObject.Find("sound(Clone)") && GameObject.Find("spark(Clone)"));
        // At combo 1 the label stays hidden. The second ball raises the combo to 2, shows "2" and
        // enlarges the label above 1.2.
        Assert.False(label.gameObject.activeSelf);
        Object.Instantiate(ball, Vector3.zero, Quaternion.identity);
        Host.Run(0.7f);
        Click(Center);
        Assert.True(label.gameObject.activeSelf);
        Assert.Equal("2", label.text);
        Assert.True(label.transform.localScale.x > 1.2f);
    }

    [Fact]
    public void BallOnTheGroundClearsTheCombo()
    {
        var (c, _, ball) = XiuqiuScene();
        c._combo = 3;
        // The ground trigger is at y −5. The ball at y 5 does not reach it, while at −4.5 it does,
        // which clears the combo, removes the ball and spawns a spark.
        var ground = Add<Collider>("ground", g => { g.gameObject.tag = "ground"; g.isTrigger = true; });
        ground.transform.position = V(0, -5, 0);
        var b = Object.Instantiate(ball, V(0, 5, 0), Quaternion.identity);
        Host.Frame();
        Assert.Equal(3, c._combo);
        b.transform.position = V(0, -4.5f, 0);
        Host.Frame();
        Assert.Equal(0, c._combo);
        Assert.False(Alive(b));
        Assert.True(GameObject.Find("spark(Clone)"));
    }

    /// <summary>
    /// Returns the world point 10 units along the camera ray through a screen position.
    /// </summary>
    static Vector3 OnScreenAt(Camera cam, float x, float y)
    {
        var ray = cam.ScreenPointToRay(V(x, y, 0));
        return ray.origin + ray.direction * 10;
    }

    [Fact]
    public void UIViewportFitsItsCameraBetweenTheMarkers()
    {
        var cam = MainCamera();
        var tl = Go("top left");
        tl.transform.position = OnScreenAt(cam, 200, 450);
        var br = Go("bottom right");
        br.transform.position = OnScreenAt(cam, 600, 150);
        var view = Add<Camera>("viewport", v =>
        {
            var u = v.gameObject.AddComponent<UIViewport>();
            u.topLeft = tl.transform;
            u.bottomRight = br.transform;
            u.fullSize = 2;
        });
        Host.Frame();
        // The markers sit at screen (200,450) and (600,150), and the test expects the rect
        // (0.25,0.25,0.5,0.5). It also expects an orthographic size of 1 with fullSize 2 for this
        // half-height viewport.
        Assert.Equal(new[] { 0.25f, 0.25f, 0.5f, 0.5f }, new[] { view.rect.x, view.rect.y, view.rect.width, view.rect.height }, (a, b) => Mathf.Abs(a - b) < 1e-3f);
        Assert.Equal(1, view.orthographicSize, 3);
    }
}
