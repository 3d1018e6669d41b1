/*
 * Follows the delivery stages of levels 5 and 8: the player's Colliders entering a deliveryPoint
 * freeze the truck and hide controls and map, and about two seconds later the camera, map target,
 * icons and PakingPoint move to a vehicle in track.vehicles, with parkCounter counting stages.
 * Delivery adds the point and plays one frame so its Start has run before any trigger.
 */
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
    GameObject Delivery()
    {
        GameObject point = Make("DeliveryPoint");
        point.AddComponent<deliveryPoint>().rcccam = track.rccCam;
        Engine.Frame(0.02f);
        return point;
    }

    /// <summary>
    /// Null until a stage has switched the camera to a vehicle.
    /// </summary>
    Transform Followed() { return track.rccCam.GetComponent<RCCCarCamera>().playerCar; }

    [Fact]
    public void Level5Stage_SwitchesToTheNextVehicle_ThenControlsAndTimerComeBack()
    {
        Level(5);
        GameObject point = Delivery();
        Enter(point, colliders);
        Assert.True(colliders.transform.root.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Shown("CarControls"));
        Assert.False(Shown("Map"));
        // After 2.1 s level 5 switches to vehicles[3] near x 578.45, shows playerIcon3 and
        // desIcon1, moves PakingPoint near x 85.6 and resets parkCounter to 0.
        Engine.Play(2.1f);
        Assert.True(Shown("Map"));
        Assert.Same(track.vehicles[3], track.map.GetComponent<KGFMapSystem>().target);
        Assert.Same(track.vehicles[3].transform, Followed());
        Assert.False(track.vehicles[3].GetComponent<Rigidbody>().isKinematic);
        Near(578.45f, At("vehicle3").x);
        Assert.True(Shown("playerIcon3"));
        Assert.True(Shown("desIcon1"));
        Assert.False(track.mapPlayerIcons[0].GetComponent<KGFMapIcon>().visible);
        Near(85.6f, At("PakingPoint").x);
        Assert.Equal(0, game.parkCounter);
        Assert.False(Shown("CarControls"));
        // Controls and the timer return only 0.6 s later, with Timer back at y 4.5.
        Engine.Play(0.6f);
        Assert.True(Shown("CarControls"));
        Assert.True(track.starttime);
        Near(4.5f, At("Timer").y);
    }

    [Fact]
    public void Level8_RunsThreeStages_AndTheLastStartsOver()
    {
        Level(8);
        GameObject point = Delivery();
        Enter(point, colliders);
        Engine.Play(2.6f);
        // Level 8's first stage switches to vehicles[1] and counts 1.
        Assert.Same(track.vehicles[1].transform, Followed());
        Assert.False(track.vehicles[1].GetComponent<Rigidbody>().isKinematic);
        Assert.True(Shown("playerIcon1"));
        Assert.Equal(1, game.parkCounter);

        // The second stage hands over to the crane: CraneCam, block2 and crane controls show,
        // vehicles[0] moves near x 816 and the count reaches 2.
        Enter(point, colliders);
        Engine.Play(2.6f);
        Assert.True(Shown("CraneCam"));
        Assert.False(Shown("RCCCamera"));
        Assert.True(Shown("block2"));
        Assert.True(Shown("CraneControls"));
        Assert.False(Shown("CarControls"));
        Near(816f, At("vehicle0").x);
        Assert.Equal(2, game.parkCounter);

        // The third stage starts from callTrigger, not a collider; it switches to vehicles[2],
        // swaps block2 for block3, moves PakingPoint near x 791.05 and resets the count to 0.
        point.GetComponent<deliveryPoint>().callTrigger();
        Engine.Play(2.6f);
        Assert.Same(track.vehicles[2].transform, Followed());
        Assert.True(Shown("RCCCamera"));
        Assert.False(Shown("CraneCam"));
        Assert.True(Shown("block3"));
        Assert.False(Shown("block2"));
        Assert.True(Shown("CarControls"));
        Assert.False(Shown("CraneControls"));
        Near(791.05f, At("PakingPoint").x);
        Assert.Equal(0, game.parkCounter);
    }

    [Fact]
    public void AStageIgnoresAnyColliderButTheVehicles()
    {
        Level(5);
        GameObject point = Delivery();
        // A collider other than the vehicles' leaves the count at 0 and the camera following
        // nothing.
        Enter(point, Col("Rock"));
        Engine.Play(2.6f);
        Assert.Equal(0, game.parkCounter);
        Assert.Null(Followed());
    }
}
