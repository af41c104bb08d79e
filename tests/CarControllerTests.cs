/*
 * Drives the truck's controls through host commands (pedal touches, the gear lever, tilt via
 * Input.acceleration) and checks what the car code leaves on the wheel colliders, the brake
 * lights, the gear lever's animation and the truck's engine sound. Each test starts the host
 * afresh, enters free mode and sets isGameStarted before touching a pedal.
 */
using UnityEngine;
using Xunit;
using static Play;

public class CarControllerTests
{
    /// <summary>
    /// Looks the wheel up by object name; Play.Get gives null when that object has no
    /// WheelCollider.
    /// </summary>
    static WheelCollider Wheel(string name) { return Get<WheelCollider>(name); }

    [Fact]
    public void ThePedalsDriveBrakeAndShiftTheTruck()
    {
        FreeMode();
        Do("call isGameStarted true", "touch Gas", "wait 0.3");
        Assert.Equal(39, Wheel("RL").motorTorque);
        Assert.Equal(39, Wheel("RR").motorTorque);
        // With four-wheel drive off, only the rear wheels are driven, so a front wheel stays at
        // zero torque.
        Assert.Equal(0, Wheel("FL").motorTorque);
        Assert.True(Get<AudioSource>("PlayerTruck").pitch > 1);

        // Each release is followed by a wait, because a lifted finger stays in Input as Ended for
        // one frame; the next touch would otherwise share the frame with it.
        Do("release", "wait 0.1", "touch Break", "wait 0.2");
        Assert.Equal(90, Wheel("FL").brakeTorque);
        Assert.Equal(90, Wheel("RR").brakeTorque);
        Assert.True(Active("BrakeLights"));

        Do("release", "wait 0.1", "touch Gearlevel", "wait 0.1");
        Assert.False(Get<CarController>("PlayerTruck").isForwardGear);
        Assert.Equal("GearDownAnimation", Get<Animation>("Gearlevel").playing);
    }

    [Fact]
    public void ReverseFourWheelDriveAndTiltSteering()
    {
        Start();
        // Set after Start and before free mode is chosen, so both options are already stored when
        // the game scene loads.
        PlayerPrefs.SetInt("fourwheeldrive", 1);
        PlayerPrefs.SetInt("steering", 1);
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Do("wait 0.2", "call SelectModeUp 1", "wait 0.2", "call isGameStarted true");
        Do("touch Gearlevel", "wait 0.1", "release", "wait 0.1", "touch Gas", "wait 0.2");

        // Reverse gear plus four-wheel drive gives every wheel the negative torque, the front
        // wheels included.
        Assert.Equal(-39, Wheel("RR").motorTorque);
        Assert.Equal(-39, Wheel("FL").motorTorque);
        Assert.Equal(10, Wheel("FL").steerAngle, 3);
        Assert.Equal(10, Wheel("FR").steerAngle, 3);

        // Gas held past full revs, then a second finger brakes: no wheel drives against the brake.
        Do("wait 5", "touch Break", "wait 0.2");
        Assert.Equal(90, Wheel("FL").brakeTorque);
        Assert.Equal(0, Wheel("FL").motorTorque);
    }

    [Fact]
    public void OnAnEditorTheMouseWorksThePedals()
    {
        Start();
        // Set after Start and before the game scene loads, so the pedals are read from the mouse
        // rather than from touches.
        Application.platform = RuntimePlatform.WindowsEditor;
        Do("wait 0.2", "call SelectModeUp 1", "wait 0.2", "call isGameStarted true", "touch Gas", "wait 0.2");
        Assert.Equal(39, Wheel("RR").motorTorque);

        Do("release", "wait 0.2");
        Assert.Equal(0, Wheel("RR").motorTorque);
        Do("touch Break", "wait 0.1");
        Assert.Equal(90, Wheel("RR").brakeTorque);
    }
}
