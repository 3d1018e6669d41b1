/*
 * Exercises slab loading: Loading builds a TruckTrigger with loadSlabs, the per-level parents,
 * four markers and the flatbed and buggy, and Crane adds a hook with pickContainers, a drop point
 * and guide arrows. Tests pass containers by sending OnTriggerEnter to the hook and then to the
 * truck, and check which slab item is reparented, under which parent, at which marker, with which
 * tag, and when the flatbed stops being kinematic while the buggy becomes kinematic. GameManager
 * counters such as countSlabs and onceTime are reset first because they outlive each test.
 */
using UnityEngine;
using Xunit;

public class LoadTests : GameTest
{
    GameObject[] markers;

    /// <summary>
    /// Slabs holds "Slab item 0" to "Slab item 4"; TruckSlabs and TruckSlabs1 get two parts each
    /// and Path3 six, so the first load lands at child index 2 (index 6 under Path3). Markers sit
    /// at x 10, 20, 30 and 40, turned 90 degrees about y.
    /// </summary>
    loadSlabs Loading()
    {
        GameObject slabs = Make("Slabs");
        for (int i = 0; i < 5; i++)
            Make("Slab item " + i, slabs);
        foreach (string truck in new[] { "TruckSlabs", "TruckSlabs1", "Path3" })
        {
            GameObject parent = Make(truck);
            for (int i = 0; i < (truck == "Path3" ? 6 : 2); i++)
                Make(truck + " part " + i, parent);
        }
        Make("button5");
        Make("arrowPoint51").AddComponent<MeshRenderer>().enabled = false;
        Make("Model_Trucks_Flatbed1").AddComponent<Rigidbody>().isKinematic = true;
        Make("Model_Misc_Buggy").AddComponent<Rigidbody>();
        loadSlabs load = Make("TruckTrigger").AddComponent<loadSlabs>();
        markers = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            markers[i] = Make("marker" + (i + 1));
            markers[i].transform.position = new Vector3(10 * (i + 1), 2, 0);
            markers[i].transform.eulerAngles = new Vector3(0, 90, 0);
        }
        load.slab1 = markers[0];
        load.slab2 = markers[1];
        load.slab3 = markers[2];
        load.slab4 = markers[3];
        game.countSlabs = 0;
        game.onceTime = true;
        game.rotArrows = game.firstArrow = game.secArrow = false;
        game.eighthlevelCounter = 0;
        return load;
    }

    /// <summary>
    /// Only guide0 starts active, and RotArrows stays hidden until a container is hooked.
    /// </summary>
    pickContainers Crane()
    {
        Make("huk");
        Make("showCont").AddComponent<dropContainer>();
        pickContainers pick = Make("Hook").AddComponent<pickContainers>();
        pick.col = Make("RotArrows");
        pick.col.SetActive(false);
        pick.Arrws = Many("guide", 4);
        pick.Arrws[0].SetActive(true);
        return pick;
    }

    static bool Kinematic(string name) { return GameObject.Find(name).GetComponent<Rigidbody>().isKinematic; }

    [Fact]
    public void HandOver_ParksTheFirstVehicle_FreesTheLoader_Once()
    {
        Level(1);
        Loading();
        game.stopRePos = false;
        repositionVehicle reposition = Make("Reposition").AddComponent<repositionVehicle>();
        reposition.FirstCarname = "Model_Trucks_Flatbed1";
        reposition.SecondCarName = "Model_Misc_Buggy";
        reposition.Pos = new Vector3(10, 0, 20);
        reposition.rot = new Vector3(0, 90, 0);
        // A collider other than the player's leaves stopRePos false and moves nothing.
        Enter(reposition.gameObject, Col("Rock"));
        Assert.False(game.stopRePos);
        // The player's Colliders place the flatbed at Pos and rot, keep it kinematic, leave the
        // buggy free and show arrowPoint51.
        Enter(reposition.gameObject, colliders);
        Assert.Equal(new Vector3(10, 0, 20), At("Model_Trucks_Flatbed1"));
        Assert.Equal(90f, GameObject.Find("Model_Trucks_Flatbed1").transform.eulerAngles.y);
        Assert.True(Kinematic("Model_Trucks_Flatbed1"));
        Assert.False(Kinematic("Model_Misc_Buggy"));
        Assert.True(GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled);
        // About a second later button5 is expected near x 4.
        Engine.Play(1.1f);
        Near(4f, At("button5").x);
        // A second entry with a new Pos leaves the flatbed at x 10, so the hand-over happens only
        // once.
        reposition.Pos = new Vector3(99, 0, 0);
        Enter(reposition.gameObject, colliders);
        Assert.Equal(10f, At("Model_Trucks_Flatbed1").x);
    }

    [Fact]
    public void HookedLoads_ReachTheTruckOneAtATime_AndTheLastHandsOverToTheFlatbed()
    {
        Level(1);
        Loading();
        pickContainers pick = Crane();
        Engine.Frame(0.02f);
        Collider container = Col("SlabContainer", "pickCont");
        Collider second = Col("SlabContainer", "pickCont");
        GameObject truck = GameObject.Find("TruckTrigger");
        Enter(pick.gameObject, container);
        Assert.Same(GameObject.Find("huk").transform, container.transform.parent);
        Near(-0.16f, container.transform.localPosition.x);
        Assert.True(Shown("RotArrows"));
        // While one container hangs from the hook a second is not picked up and keeps no parent.
        Enter(pick.gameObject, second);
        Assert.Null(second.transform.parent);

        // The first load moves "Slab item 1" after TruckSlabs' two parts, at marker1's position
        // with tag "slab", and hides arrowPoint51.
        Enter(truck, container);
        Transform loaded = GameObject.Find("TruckSlabs").transform.GetChild(2);
        Assert.Equal("Slab item 1", loaded.name);
        Assert.Equal("slab", loaded.tag);
        Assert.Equal(markers[0].transform.position, loaded.position);
        Assert.False(GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled);
        // Entering again with the same container adds nothing: TruckSlabs keeps three children.
        Enter(truck, container);
        Assert.Equal(3, GameObject.Find("TruckSlabs").transform.childCount);

        // Dropping the container at showCont frees the hook, so the second container can now be
        // hooked.
        Enter(GameObject.Find("showCont"), container);
        Assert.Same(GameObject.Find("showCont").transform, container.transform.parent);
        Enter(pick.gameObject, second);
        Assert.Same(GameObject.Find("huk").transform, second.transform.parent);
        Assert.True(Kinematic("Model_Trucks_Flatbed1"));
        // Level 1 takes two loads; the last one frees the flatbed, freezes the buggy and moves
        // PakingPoint to (184.8, 27.3, 95.1).
        Enter(truck, second);
        Assert.Equal(markers[1].transform.position, GameObject.Find("TruckSlabs").transform.GetChild(3).position);
        Assert.False(Kinematic("Model_Trucks_Flatbed1"));
        Assert.True(Kinematic("Model_Misc_Buggy"));
        Assert.Equal(new Vector3(184.8f, 27.3f, 95.1f), At("PakingPoint"));
        Engine.Play(1.1f);
        Near(8f, At("button5").x);
    }

    [Theory]
    [InlineData(2, "Path3", 6, "slab")]
    [InlineData(3, "TruckSlabs", 2, "cement")]
    [InlineData(4, "TruckSlabs", 2, "Brick")]
    [InlineData(8, "TruckSlabs1", 2, "cement")]
    public void EachLevelLoadsOntoItsOwnParent_WithItsTag_AndHandsOverOnItsLastLoad(int level, string parent, int first, string tag)
    {
        Level(level);
        Loading();
        // Level 8 takes four loads and the other levels two.
        int loads = level == 8 ? 4 : 2;
        for (int i = 1; i <= loads; i++)
        {
            Assert.True(Kinematic("Model_Trucks_Flatbed1"));
            // onceTime is cleared before every entry so each one counts as a new load.
            game.onceTime = false;
            Enter(GameObject.Find("TruckTrigger"), Col("SlabContainer"));
        }
        // The last load sits right after the earlier ones, e.g. level 2: Path3's six parts plus
        // load 1 put load 2, "Slab item 2", at index 7.
        Transform last = GameObject.Find(parent).transform.GetChild(first + 1);
        Assert.Equal("Slab item " + loads, last.name);
        Assert.Equal(tag, last.tag);
        Assert.Equal(markers[1].transform.position, last.position);
        // Only levels 4 and 8 in this data also turn the last load 90 degrees about y.
        if (level >= 4)
            Assert.Equal(90f, last.eulerAngles.y);
        Assert.False(Kinematic("Model_Trucks_Flatbed1"));
        // After the last load PakingPoint is expected turned 90 degrees about x.
        Assert.Equal(90f, GameObject.Find("PakingPoint").transform.eulerAngles.x);
        Assert.Equal(loads, game.countSlabs);
    }

    [Fact]
    public void Level8_FirstTwoLoadsGoToTheFirstTruckAtTheirMarkers()
    {
        Level(8);
        Loading();
        // On level 8 the first two loads go to markers 3 and 4 on TruckSlabs; the flatbed stays
        // kinematic because the hand-over waits for the fourth load.
        for (int i = 0; i < 2; i++)
        {
            game.onceTime = false;
            Enter(GameObject.Find("TruckTrigger"), Col("SlabContainer"));
            Transform loaded = GameObject.Find("TruckSlabs").transform.GetChild(2 + i);
            Assert.Equal(markers[2 + i].transform.position, loaded.position);
            Assert.Equal("slab", loaded.tag);
        }
        Assert.True(Kinematic("Model_Trucks_Flatbed1"));
    }

    [Fact]
    public void Hook_SwitchesEachLevelsArrows()
    {
        Level(3);
        pickContainers pick = Crane();
        // On level 3 hooking a container hides guide0, shows guide1 and sets objName to the
        // flatbed's name.
        game.objName = "";
        Enter(pick.gameObject, Col("Container", "pickCont"));
        Assert.False(Shown("guide0"));
        Assert.True(Shown("guide1"));
        Assert.Equal("Model_Trucks_Flatbed", game.objName);

        // Sets up level 8's second arrow step: counter 1, secArrow true, oneByOne off and guide2
        // active; hooking then moves to guide3 and clears secArrow.
        PlayerPrefs.SetInt("levelCondiotions", 8);
        game.eighthlevelCounter = 1;
        game.secArrow = true;
        GameObject.Find("showCont").GetComponent<dropContainer>().oneByOne = false;
        pick.Arrws[2].SetActive(true);
        Enter(pick.gameObject, Col("Container", "pickCont"));
        Assert.False(Shown("guide2"));
        Assert.True(Shown("guide3"));
        Assert.False(game.secArrow);
    }
}
