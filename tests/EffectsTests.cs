/*
 * Checks components that animate lights, material values, particles and rigidbody rotation. Each
 * test steps the clock a known number of frames, then reads back the driven value and compares it
 * with the expected curve. The clock runs at 60 frames a second, so 15 frames are a quarter
 * second. Spinner builds the rigidbodies for the turning parts and hands each one to its component
 * by reflection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using Xunit;

/// <summary>Lights, flickers, material values, particles and turning parts.</summary>
public class EffectsTests : World
{
    [Fact]
    public void TheBlinkerAndTheFlickerDriveTheirLights()
    {
        var lamp = new GameObject("LAMP");
        var light = Add<Light2D>(lamp);
        var bulb = new GameObject("BULB"); // a street lamp's light on a child, set in the inspector
        bulb.transform.SetParent(new GameObject("STREET_LAMP").transform);
        var street = Add<BLINKER>(bulb.transform.parent.gameObject);
        street.LightSource = Add<Light2D>(bulb);
        // Both blinkers share phase 0 and frequency 1, so their intensity follows sin(2π·t): 1 at
        // 0.25 s and -1 at 0.75 s. The lamp's blinker has no LightSource set and drives the
        // Light2D on its own object; the street one drives the light on the child it is given.
        foreach (var blinker in new[] { Add<BLINKER>(lamp), street })
        {
            blinker.phase = 0;
            blinker.frequency = 1;
            blinker.minIntensity = 0;
            blinker.maxIntensity = 1;
        }
        var neon = new GameObject("NEON");
        var neonLight = Add<Light2D>(neon);
        var flicker = Add<LightChange>(neon);
        var remote = Add<LightChange>("REMOTE"); // its light given in the inspector, on another object
        remote.LightSource = Add<Light2D>("WINDOW_LIGHT");

        // On every one of the 15 frames, each flicker must have copied its lightIntensity into its
        // light, whether that light sits on the same object or was handed in.
        for (int i = 0; i < 15; i++)
        {
            Host.Frame();
            Assert.Equal(flicker.lightIntensity, neonLight.intensity);
            Assert.Equal(remote.lightIntensity, remote.LightSource.intensity);
        }
        Assert.Equal(1f, light.intensity, 0.001f);  // sin at a quarter of a cycle
        Host.Run(0.5f);
        Assert.Equal(-1f, light.intensity, 0.001f); // at three quarters
        Assert.Equal(-1f, street.LightSource.intensity, 0.001f);
    }

    [Fact]
    public void ThePredatorLightIsOnAtOnceAndEachShowingTurnsItOffAFifthOfASecondLater()
    {
        var predatorLight = new GameObject("PredatorLight");
        predatorLight.SetActive(false);
        Add<PredatorEffect>("PREDATOR").PredatorLight = predatorLight;
        Host.Frame();
        // The light is on from the first frame and goes off between 0.15 s and 0.25 s later.
        Assert.True(predatorLight.activeSelf);
        Host.Run(0.15f);
        Assert.True(predatorLight.activeSelf);
        Host.Run(0.1f);
        Assert.False(predatorLight.activeSelf);
    }

    [Fact]
    public void TheCardPulsesItsMaterialEveryTwoSecondsAndTheFingerBlinksOnlyWhenTold()
    {
        var cardMaterial = new Material();
        Add<Card_RED>("CARD").CardMaterial = cardMaterial;
        var guardMaterial = new Material();
        guardMaterial.SetFloat("_GuardAmount", 0.5f);
        var finger = Add<Active_by_finger>("FINGER");
        finger.GuardMaterial = guardMaterial;
        var guard = Part<KLO_Basement_Talk_2>("KLO_GUARD"); // its Finger animation's event starts the blink
        guard.active_By_Finger = finger;
        guard.playerMovement = Hero<PlayerMovement>("DUDE");
        guard.dialogManager = Dialogs();
        guard.service_elevator.AddComponent<Animator>();

        var card = new List<float>();
        // 130 frames cover about 2.17 s, which takes in the first pulse, its fade and the next
        // pulse. Index 118, about 1.98 s, is still before two seconds; from index 119 on, the
        // value has jumped back above 0.9.
        for (int i = 0; i < 130; i++)
        {
            Host.Frame();
            card.Add(cardMaterial.GetFloat("_SpiderAmount"));
        }
        Assert.All(card, v => Assert.InRange(v, 0f, 1f));
        Assert.InRange(card[2], 0.8f, 1f);     // the first pulse, on the first physics step
        Assert.True(card[118] < 0.01f);        // faded out before two seconds
        Assert.True(card.Skip(119).Max() > 0.9f); // pulsed again at two seconds
        Assert.Equal(0.5f, guardMaterial.GetFloat("_GuardAmount")); // no blink asked for

        // TimeToBlink reaches the finger through the guard. One frame later _GuardAmount is 0, the
        // next frame it is between 0.9 and 0.95, and within 0.5 s it falls below 0.1.
        guard.SendMessage("TimeToBlink");
        Host.Frame();
        Assert.Equal(0f, guardMaterial.GetFloat("_GuardAmount"));
        Host.Frame();
        Assert.InRange(guardMaterial.GetFloat("_GuardAmount"), 0.9f, 0.95f);
        Host.Run(0.5f);
        Assert.True(guardMaterial.GetFloat("_GuardAmount") < 0.1f); // the blink eases back out
    }

    [Fact]
    public void TheBloodSpeedsUpItsParticlesAndTheFanAndHatchTurn()
    {
        var blev = Add<ParticleSystem>("BLEV");
        var blood = Add<AddForceToBlev>("BLOOD");
        blood.Blev = blev;
        blood.blevspeed = 1;
        // Gravity scale 0 keeps the fan in place, while the hatch, at 1, falls as it turns.
        var fan = Spinner<Ventilator_Rotation>("VENTILATOR", 0);
        var hatch = Spinner<hatched_rotation>("HATCH", 1);
        Host.Run(0.5f); // 30 frames
        Assert.Equal(3.9f, blev.main.startSpeed.constant, 0.001f);
        Assert.Equal(150f, fan.transform.eulerAngles.z, 0.01f);  // 5 degrees a frame
        Assert.Equal(270f, hatch.transform.eulerAngles.z, 0.01f); // 9 degrees a frame
        // The hatch's horizontal velocity is held at exactly -15, yet its vertical velocity still
        // grows downward.
        Assert.Equal(-15f, hatch.velocity.x);
        Assert.True(hatch.velocity.y < -4f); // it still falls
    }

    static Rigidbody2D Spinner<T>(string name, float gravity) where T : MonoBehaviour
    {
        var rb = new GameObject(name).AddComponent<Rigidbody2D>();
        rb.gravityScale = gravity;
        T spinner = Add<T>(rb.gameObject);
        // Both spinner types need a public field named rb; for any other type GetField returns
        // null and SetValue throws.
        typeof(T).GetField("rb").SetValue(spinner, rb);
        return rb;
    }
}
