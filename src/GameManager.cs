/*
 * Holds game-wide flags, counters and tuning values in one shared object that is created lazily
 * and reached through GameManager.Instance. Because the constructor is private, Instance is the
 * only way to get it. Its fields are therefore one shared state: a value written by one script is
 * what every other script reads.
 */
using UnityEngine;

public class GameManager 
{
    public bool arrowPos=false,nextLevel=false;
    public bool firsttimetag=true;
    public int parkCounter=0;
    public int rockCounter=0;
    public bool showtag = false;
    public bool stopRePos = false;
    public string objName = "Model_Trucks_Flatbed";
    public bool liftslabs=false;
    public float cementScale=0.8f;
    public float sandScale=1.5f;
    public bool dropObject=true;
    public bool dropCar=true;
    public int countSlabs=0;
    public bool rotArrows=false;
    public bool first=false;
    public bool ShowButtons=false;
    public bool firstArrow=false;
    public bool secArrow=false;
    public int countCont=0;
    public int eighthlevelCounter=0;
    public int eighthlevelCounter1 = 0;
    public int eighthlevelCounter2 = 0;
    public int countContainers=0;
    public bool showCraneControls=false;
    public bool FadeProcess = false;
    public bool firstCarKin = false;
    public bool secCarKin = false;
    public bool drillBtnbool = false;
    public float drillBarCount=0;
    public int drillCounter=0; 
    public int drillPoint=0;
    public bool b_ExitDialogEnable=false;
    public bool onceTime=true;
    public int countColliders=0;
    public int pickedObjects = 0;
    public int dropedObjects = 0;
    public bool pickObject=false;
    public bool hideCarControlls=false;
    public bool showMap = false;
    public int countCars=0;
    public bool pickCar=false;
    /// <summary>
    /// carScrap.checkCars adds one here, and the second addition fires the parking or delivery
    /// point.
    /// </summary>
    public int countParts=0;
    public bool soundPlay=false;

    private GameManager ()
    {
    }

    private static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            // The first read creates the instance, and every later read returns that same object.
            if (instance == null)
            {
                instance = new GameManager ();
            }
            return instance;
        }
        
    }

}
