/*
 * Checks the smaller work scripts one behaviour at a time: car carrier, object loader, train hook,
 * car scrapping, drilling, road roller passes, traffic path colliders, motion effects and mouse
 * dragging. Most tests build on Level for the track references, reset the GameManager counters and
 * flags each script reads, and drive the scripts with trigger messages and Engine.Play.
 */
using UnityEngine;
using Xunit;

public class WorkTests : GameTest
{
    [Fact]
    public void CarCarrier_PicksOneCar_DropsIt_AndTheNextDummyAppears()
    {
        Level(1);
        // Zero cars, not carrying and ready to pick: the state the carrier needs to take a car.
        game.countCars = 0;
        game.pickCar = false;
        game.dropCar = true;
        GameObject carrier = Make("Carrier");
        carrier.AddComponent<pickCars>();
        carrier.AddComponent<DropCar>();
        Engine.Frame(0.02f);
        Enter(carrier, Col("Car", "car"));
        // A second car while one is carried is ignored, so countCars stays 1.
        Enter(carrier, Col("Car", "car"));
        Assert.Equal(1, game.countCars);
        Assert.True(Shown("picked0"));
        Assert.True(Shown("Arrow"));
        // The dropCar zone hides picked0, shows droped0 and dummy1 and hides the arrow; the next
        // car then hides dummy1.
        Enter(carrier, Col("Zone", "dropCar"));
        Assert.False(Shown("picked0"));
        Assert.True(Shown("droped0"));
        Assert.True(Shown("dummy1"));
        Assert.False(Shown("Arrow"));
        Enter(carrier, Col("Car", "car"));
        Assert.False(Shown("dummy1"));
        Enter(carrier, Col("Zone", "dropCar"));
        Assert.True(Shown("droped1"));
    }

    [Fact]
    public void PickObjects_OneAtATime_AtMost5()
    {
        Level(1);
        game.pickedObjects = 0;
        game.pickObject = false;
        game.dropObject = true;
        GameObject loader = Make("Loader");
        loader.AddComponent<pickObjects>();
        Engine.Frame(0.02f);
        // The first Box is taken and hidden; a Crate arriving while one is held stays.
        Enter(loader, Col("Box", "objects"));
        Assert.False(Shown("Box"));
        Enter(loader, Col("Crate", "objects"));
        Assert.True(Shown("Crate"));
        // Each pass resets the flags as a drop would; six pickups in all leave the count at 5 with
        // a crate still shown.
        for (int i = 0; i < 5; i++)
        {
            game.pickObject = false;
            game.dropObject = true;
            Enter(loader, Col("Crate", "objects"));
        }
        Assert.Equal(5, game.pickedObjects);
        Assert.True(Shown("Crate"));
    }

    [Fact]
    public void PickTrain_RemovesTheTrain_AndShowsTheDummy()
    {
        GameObject dummy = Make("DummyTrain");
        dummy.SetActive(false);
        pickTrain hook = Make("Hook").AddComponent<pickTrain>();
        hook.dumTrain = dummy;
        // One frame after a "train" collider enters, the train is gone and the dummy given in
        // dumTrain shows.
        Enter(hook.gameObject, Col("Train", "train"));
        Engine.Frame(0.02f);
        Assert.False(Shown("Train"));
        Assert.True(Shown("DummyTrain"));
    }

    [Fact]
    public void Scrap_SlidesDownInPausedSteps_AndTheSecondCarFinishesTheLevel()
    {
        Level(1, stored: 1);
        game.countParts = 0;
        Make("Scrap1").AddComponent<carScrap>();
        // After 1.5 s ScrapPart shows; over the next 2 s the car keeps its height while it turns.
        Engine.Play(1.5f);
        Assert.True(Shown("ScrapPart"));
        float y = At("Scrap1").y;
        Engine.Play(2);
        Assert.Equal(y, At("Scrap1").y);
        Assert.NotEqual(0f, GameObject.Find("Scrap1").transform.eulerAngles.y);
        // By 14.5 s the first car and ScrapPart are gone without a win; a second car then wins the
        // level.
        Engine.Play(11);
        Assert.False(Shown("Scrap1"));
        Assert.False(Shown("ScrapPart"));
        Assert.False(paking.gameWin);
        Make("Scrap2").AddComponent<carScrap>();
        Engine.Play(14.5f);
        Assert.True(paking.gameWin);
    }

    [Fact]
    public void Scrap_OnLevel8_TheSecondCarRunsTheDeliveryStage()
    {
        Level(8);
        // With one part counted on level 8, the next scrapped car runs a delivery stage instead of
        // winning.
        game.countParts = 1;
        Make("DeliveryPoint").AddComponent<deliveryPoint>().rcccam = track.rccCam;
        Make("Scrap").AddComponent<carScrap>();
        Engine.Play(14.5f);
        Assert.Equal(1, game.parkCounter);
        Assert.False(paking.gameWin);
    }

    /// <summary>The car arrives at a drill point of that name, with the count already at drilled.</summary>
    void Drill(string name, int drilled)
    {
        // Each call builds a fresh level, so Drill is used once per test.
        Level(1);
        game.drillCounter = drilled;
        game.drillPoint = 0;
        Make("Hand");
        Make("Hand2");
        GameObject point = Make(name);
        point.AddComponent<diggingProcess>();
        Engine.Frame(0.02f);
        Enter(point, colliders);
    }

    [Fact]
    public void Drilling_MovesTheCarToThePointsSpot_CountsAndRemovesThePoint()
    {
        // point2 makes the car kinematic; after 2.1 s drillPoint is 2, the count 1, the truck near
        // x 512.01, and the point goes 2.1 s later.
        Drill("point2", 0);
        Assert.True(colliders.transform.root.GetComponent<Rigidbody>().isKinematic);
        Engine.Play(2.1f);
        Assert.Equal(2, game.drillPoint);
        Assert.Equal(1, game.drillCounter);
        Assert.True(game.drillBtnbool);
        Near(512.01f, At("Truck").x);
        Assert.False(Shown("CarControls"));
        Assert.True(Shown("point2"));
        Engine.Play(2.1f);
        Assert.False(Shown("point2"));
    }

    [Fact]
    public void Drilling_CountStopsAt4_AndAnotherPointNameMovesNothing()
    {
        // With the count at 4 and a "point5" name, the count stays 4, drillPoint stays 0 and the
        // truck's x stays 0.
        Drill("point5", 4);
        Engine.Play(2.1f);
        Assert.Equal(4, game.drillCounter);
        Assert.Equal(0, game.drillPoint);
        Assert.Equal(0f, At("Truck").x);
    }

    [Fact]
    public void RoadRoller_FastPassesGrowCement_EveryThirdShowsPieces_3Finishes()
    {
        Level(1, stored: 1);
        game.countColliders = 0;
        game.cementScale = 0.8f;
        game.sandScale = 1.5f;
        GameObject roller = Make("RoadRoller");
        Rigidbody body = roller.AddComponent<Rigidbody>();
        // The roller replaces vehicles[1] and carries its own Colliders child.
        track.vehicles[1] = roller;
        Collider rollerColliders = Col("Colliders", parent: roller);
        Make("Tyre", roller).AddComponent<rotRollerTyres>();
        GameObject strip = Make("Strip");
        // Strip holds piece0 to piece8, hidden, and pass0 to pass3 with makeCementTexture.
        for (int i = 0; i < 9; i++)
            Make("piece" + i, strip).SetActive(false);
        for (int i = 0; i < 4; i++)
            Make("pass" + i, strip).AddComponent<makeCementTexture>();
        Engine.Play(0.5f);
        // With no velocity the tyre does not turn.
        Assert.Equal(0f, GameObject.Find("Tyre").transform.eulerAngles.x);
        body.velocity = new Vector3(2, 0, 0);
        // A pass at speed 2 counts nothing; the tyre's x angle is expected near 400 after one
        // second.
        Enter(GameObject.Find("pass0"), rollerColliders);
        Engine.Play(1);
        Assert.Equal(0, game.countColliders);
        Near(400f, GameObject.Find("Tyre").transform.eulerAngles.x);
        body.velocity = new Vector3(4, 0, 0);
        // Four passes at speed 4 take cementScale from 0.8 to 1.4 (+0.15 each) and sandScale from
        // 1.5 to 1.2 (−0.075 each), showing up to piece3.
        for (int i = 0; i < 3; i++)
            Enter(GameObject.Find("pass" + i), rollerColliders);
        Enter(GameObject.Find("pass0"), rollerColliders);
        Near(1.4f, game.cementScale);
        Near(1.2f, game.sandScale);
        Assert.True(Shown("piece3"));
        Assert.False(Shown("piece4"));
        // 2.1 s later pieces up to piece5 show, without a win yet.
        Engine.Play(2.1f);
        Assert.True(Shown("piece5"));
        Assert.False(Shown("piece6"));
        Assert.False(paking.gameWin);
        // From cementScale 2.9 one more pass finishes: exactly one printed line holds the marker
        // string, the level is won and countColliders is back to 0.
        game.cementScale = 2.9f;
        Enter(GameObject.Find("pass3"), rollerColliders);
        string printed = Printed(() => Engine.Frame(0.02f));
        Assert.Single(printed.Split('\n'), line => line.Contains("hghgfg"));
        Assert.True(paking.gameWin);
        Assert.Equal(0, game.countColliders);
    }

    [Fact]
    public void Traffic_TheVehiclesCollidersSendTheNamedVehiclesAlong()
    {
        Level(1);
        string[] names = { "truck2", "car6", "car7", "car8", "truck3", "car11", "car12", "STANDARD_WOLF3" };
        foreach (string name in names)
            Make(name);
        GameObject road = Make("Road");
        road.AddComponent<pathcollider2>();
        road.AddComponent<pathcollider3>();
        road.AddComponent<pathcollider4>();
        road.AddComponent<pathcollider5>();
        road.AddComponent<pathcollider6>();
        road.AddComponent<colliderController>();
        // A collider other than the player's moves none of the vehicles.
        Enter(road, Col("Rock"));
        Engine.Play(5);
        Assert.Equal(0f, At("truck2").x);
        // The player's Colliders send all eight along; after 5 s each is checked at its expected
        // position.
        Enter(road, colliders);
        Engine.Play(5);
        float[] x = { -680.1f, -647.1f, -747.5f, -638f, -718f };
        for (int i = 0; i < 5; i++)
            Near(x[i], At(names[i]).x);
        Near(339f, At("car11").z);
        Near(266f, At("car12").z);
        Near(-484.8f, At("STANDARD_WOLF3").x);
    }

    [Fact]
    public void Effects_ArrowsBobAndPulse_MarkersSpin_TextureScrolls()
    {
        Make("Left").AddComponent<arrowPointLeft>();
        Make("Right").AddComponent<arrowPointRight>();
        Make("Bob").AddComponent<arroweffect2>().y = 2;
        Make("Pulse").AddComponent<scaleArrow>();
        Make("dest").AddComponent<LoopRotate>();
        Make("Wheel").AddComponent<LoopRotate>();
        Make("Stop 3D").AddComponent<rotateStop>();
        Make("Pointer").AddComponent<pointArrow>().name = "Target";
        Make("Target");
        Make("Road").AddComponent<MeshRenderer>();
        repeattex texture = GameObject.Find("Road").AddComponent<repeattex>();
        texture.scrollSpeed = 0.5f;
        // After 0.52 s the pulse's z plus its x scale is near 0.025.
        Engine.Play(0.52f);
        Near(0.025f, At("Pulse").z + GameObject.Find("Pulse").transform.localScale.x);
        Engine.Play(0.3f);
        // At 0.82 s the left and right arrows are near x −2.99 and 2.95, and the spinners have
        // turned.
        Near(-2.99f, At("Left").x);
        Near(2.95f, At("Right").x);
        Assert.True(GameObject.Find("dest").transform.eulerAngles.y > 300);
        Assert.True(GameObject.Find("Wheel").transform.eulerAngles.z > 300);
        Assert.True(GameObject.Find("Stop 3D").transform.eulerAngles.y > 50);
        Assert.True(At("Target").y < 0);
        // Scrolling at 0.5 per second gives an offset near −0.41 after 0.82 s.
        Assert.Equal(-0.41f, texture.rend.material.mainTextureOffset.y, 2);
        Engine.Play(0.7f);
        // At 1.52 s the bob with y 2 is near height 2, and at 1.62 s the left arrow is back near x
        // 0.
        Near(2f, At("Bob").y);
        Engine.Play(0.1f);
        Near(0f, At("Left").x);
    }

    [Fact]
    public void Drag_FollowsTheMouseOnZ0_KeepingTheGrabOffset()
    {
        // A camera tagged MainCamera is needed to turn mouse positions into world positions.
        Make("Camera", tag: "MainCamera").AddComponent<Camera>();
        GameObject box = Make("Box");
        box.AddComponent<BoxCollider>();
        Drag drag = box.AddComponent<Drag>();
        box.transform.position = new Vector3(5, 5, 3);
        int events = 0;
        drag.ActionDownEvent += () => events += 1;
        drag.ActionMoveEvent += () => events += 10;
        drag.ActionUpEvent += () => events += 100;
        Input.mousePosition = new Vector3(4, 4, 0);
        box.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(10, 0, 0);
        box.SendMessage("OnMouseDrag");
        // Grabbing at (4, 4) a box at (5, 5, 3) keeps the (1, 1) offset, so dragging to (10, 0)
        // puts it at (11, 1, 0) with z set to 0.
        Assert.Equal(new Vector3(11, 1, 0), box.transform.position);
        Cursor.visible = false;
        box.SendMessage("OnMouseUp");
        Assert.True(Cursor.visible);
        // 1 + 10 + 100 = 111 shows each event fired exactly once.
        Assert.Equal(111, events);
    }
}
