/*
 * Drives the scene that GameTest builds, frame by frame, and checks four behaviours: the
 * background colour cycle, the camera following the car, the joystick's maths and reset, and that
 * only the first premium manager survives.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void BackgroundEasesTowardAColourPickedEvery15Seconds()
    {
        Color red = new Color(1, 0, 0), blue = new Color(0, 0, 1);
        scene.background.colors = new[] { red };
        Frames(1);
        Assert.True(GlobalValue.currentColor.Equals(red));
        Assert.InRange(scene.background.GetComponent<Image>().color.g, 0.5f, 0.99f);
        scene.background.colors = new[] { blue };
        // Fourteen seconds is short of the 15-second pick, so red stays; another 1.5 seconds
        // passes it and blue is chosen.
        Engine.Frame(14f);
        Assert.True(GlobalValue.currentColor.Equals(red));
        Engine.Frame(1.5f);
        Assert.True(GlobalValue.currentColor.Equals(blue));
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        car.transform.position = new Vector3(2, 3, 0);
        Frames(1);
        Assert.Equal(new Vector3(2, 3, -10), scene.mainCamera.transform.position);
    }

    [Fact]
    public void JoystickMeasuresFromItsBackgroundAndResets()
    {
        Frames(1);
        FixedJoystick stick = scene.joystick;
        stick.OnPointerDown(new PointerEventData { position = new Vector2(200, 150) });
        // Horizontal 0.5 at x=200 and 0 at x=150 put the background centre at x=150 with a
        // 100-unit radius, so the handle moves 50 units; y=450 lies beyond that radius and reads
        // as Vertical 1.
        Assert.True(stick.Horizontal == 0.5f && stick.handle.anchoredPosition.x == 50);
        stick.OnDrag(new PointerEventData { position = new Vector2(150, 450) });
        Assert.True(stick.Horizontal == 0 && stick.Vertical == 1);
        stick.OnPointerUp(new PointerEventData());
        Assert.True(stick.Vertical == 0 && stick.handle.anchoredPosition.y == 0);
        stick.OnDrag(new PointerEventData { position = new Vector2(50, 150) });
        // Without OnPointerUp, the next frame must notice the released mouse and reset the stick
        // itself.
        Input.mouseReleased = true;
        Frames(1);
        Assert.True(stick.Horizontal == 0 && stick.handle.anchoredPosition.x == 0);
    }

    [Fact]
    public void TheFirstPremiumManagerStaysAndLaterOnesGo()
    {
        PremiumFeaturesManager first = PremiumFeaturesManager.Instance;
        new GameScene();
        GameObject second = new GameObject("Second", typeof(PremiumFeaturesManager));
        // Unity's bool conversion is false for a destroyed object, so the first manager lived and
        // the extra one was removed.
        Assert.True(first && !second);
        Assert.Same(first, PremiumFeaturesManager.Instance);
    }
}
