/*
 * Tests the scene GameScene builds, driven through helpers inherited from GameTest (scene, car,
 * Frames, Road, Car, Logged). Every test runs a frame before any button or message, so each
 * script's Start has run, then sends physics messages through scene.Touch or SendMessage and
 * checks components afterwards. Theories repeat the same steps with a flag or index changed and
 * expect the outcome to follow it. Most asserts join several conditions with &&, so a failure does
 * not say which part broke.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class CarTests : GameTest
{
    [Theory]
    [InlineData(5, "ambulance")]
    [InlineData(8, "police")]
    [InlineData(2, null)]
    public void SavedCarSetsSpriteSpeedLightAndCollider(int index, string light)
    {
        // Set before the first frame so Start reads it; child 5 is the car named 6, whose speed is
        // 3 + 6 * 0.5 = 6.
        PlayerPrefs.SetInt("CurrentCar", index);
        Frames(1);
        GameObject lights = car.transform.GetChild(2).gameObject;
        Assert.True(car.GetComponent<SpriteRenderer>().sprite == car.carSprite[index] && car.moveSpeed == Car(index).carSpeed);
        // Only indices 5 and 8 expect the light child shown, with a sprite named for its vehicle;
        // index 2 expects it hidden.
        Assert.Equal(light, lights.activeSelf ? lights.GetComponent<SpriteRenderer>().sprite.name : null);
        Assert.NotNull(car.GetComponent<PolygonCollider2D>());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheCarDrivesByTheJoystickOnlyAfterPlay(bool play)
    {
        Frames(1);
        if (play) scene.ui.OnPlayBtn();
        scene.joystick.OnPointerDown(new PointerEventData { position = new Vector2(250, 150) });
        Frames(50);
        Vector3 at = car.transform.position;
        // All four parts hold together or none does: without play the car must stay near the
        // origin, silent and without smoke.
        Assert.Equal(play, at.x > 0.5f && at.y > 0.5f && car.smoke.isPlaying && car.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(play, car.transform.GetChild(0).GetComponent<Animator>().enabled);
    }

    [Fact]
    public void EndRoadLaysAnotherPieceAheadAndTheDestroyerRecyclesItsOwn()
    {
        Frames(1);
        scene.Touch("OnTriggerEnter2D", Road(0));
        // Exactly one other piece must be laid, one piece length (6.4) ahead, to three digits.
        Assert.Equal(6.4f, car.path.Single(p => p != car.path[0] && p.activeSelf).transform.position.y, 3);
        scene.Touch("OnTriggerEnter2D", Road(4));
        // The coin is taken before the Destroyer is reached, so the recycled piece must show its
        // coin again.
        scene.Touch("OnTriggerEnter2D", Road(1));
        Assert.False(car.path[0].activeSelf);
        Assert.True(Road(4).GetComponent<SpriteRenderer>().enabled && Road(4).GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void CoinIsCountedHiddenAndSparkles()
    {
        Frames(1);
        scene.Touch("OnTriggerEnter2D", Road(4));
        // Expects 1, so the count starts at 0 here, unlike the example's 150.
        Assert.True(PlayerPrefs.GetInt("Coins") == 1 && scene.ui.coinTxt.text == "1");
        Assert.False(Road(4).GetComponent<SpriteRenderer>().enabled || Road(4).GetComponent<Collider2D>().enabled);
        Assert.Equal(Road(4).position, car.coinParticle.transform.position);
        Assert.True(car.coinParticle.GetComponent<ParticleSystem>().isPlaying && car.coinAudio.isPlaying && Logged("Vibration"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CrashEndsTheRunAndFadesTheCar(bool speedBreaker)
    {
        Frames(1);
        scene.ui.OnPlayBtn();
        // A speed breaker reaches the car as a collision, the edge as a trigger.
        if (speedBreaker) car.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Road(3).gameObject));
        else scene.Touch("OnTriggerEnter2D", Road(2));
        Frames(30);
        AudioSource au = car.GetComponent<AudioSource>();
        Assert.True(au.clip == car.hitclip && au.isPlaying && au.volume == 1f && car.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(scene.ui.gameOverPanel.activeSelf && !GlobalValue.canPlay);
        // After 30 frames (0.6 s) the red channel must be below 0.1.
        Assert.True(car.GetComponent<SpriteRenderer>().color.r < 0.1f && !car.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void TheStarterTurnsToRoadOnlyOnceTheSelectionCloses()
    {
        Frames(1);
        scene.Touch("OnTriggerExit2D", scene.starter.transform);
        Assert.Equal("Starter", scene.starter.tag);
        // The second exit counts only after a frame has passed with the selection closed.
        scene.ui.isCarSelection = false;
        Frames(1);
        scene.Touch("OnTriggerExit2D", scene.starter.transform);
        Assert.Equal("Road", scene.starter.tag);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheSoundSettingSetsVolumes(bool sound)
    {
        GlobalValue.isSound = sound;
        Frames(1);
        scene.ui.OnPlayBtn();
        scene.selection.OnBackBtn();
        AudioSource carAudio = car.GetComponent<AudioSource>(), selectionAudio = scene.selection.GetComponent<AudioSource>();
        float on = sound ? 1f : 0f;
        // The engine plays at 0.4 with sound on; every checked volume is 0 with it off.
        Assert.True(carAudio.volume == 0.4f * on && car.coinAudio.volume == on && selectionAudio.volume == on);
        Assert.Equal(sound, carAudio.isPlaying && selectionAudio.isPlaying);
    }

    [Fact]
    public void LeavingTheBridgeSwapsItsColliders()
    {
        Frames(1);
        // The message goes straight to BridgeExit with the car's collider, as if the car had left
        // it.
        scene.bridge.gameObject.SendMessage("OnTriggerExit2D", car.GetComponent<Collider2D>());
        GameObject deck = scene.bridge.transform.parent.gameObject;
        Assert.True(deck.GetComponents<EdgeCollider2D>().All(e => !e.enabled) && deck.GetComponent<SpriteRenderer>().sortingOrder == 3);
        Assert.True(scene.bridge.enableCollider.GetComponents<EdgeCollider2D>().All(e => e.enabled));
    }
}
