/*
 * Counts road-roller passes over a set of trigger objects and grows cement coverage as they add
 * up. Each trigger accepts one pass from the object named Colliders under the root RoadRoller, and
 * only while vehicle 1 of trackGameObjects moves faster than 3, raising cementScale by 0.2 and
 * lowering sandScale by 0.1. Every third pass reveals the next three siblings one second apart,
 * and Update reacts once cementScale reaches 3.
 */
using UnityEngine;
using System.Collections;

public class makeCementTexture : MonoBehaviour {

    int count;
    bool once; static bool once1;
    trackGameObjects MainScript;

    void Start()
    {
        count = 0;
        MainScript = GameObject.Find("Track").GetComponent<trackGameObjects>();
        once = false;
        once1 = false;
    }
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name=="Colliders" && other.transform.root.gameObject.name =="RoadRoller" && !once)
        {
            if (MainScript.vehicles[1].GetComponent<Rigidbody>().velocity.magnitude >3)
            {
                once = true;
                GameManager.Instance.countColliders++;

                if(GameManager.Instance.cementScale < 3)
                {
                    GameManager.Instance.cementScale += 0.2f;
                }
                if(GameManager.Instance.sandScale > 0)
                {
                    GameManager.Instance.sandScale -= 0.1f;
                }

                // Example: the sixth pass gives div 2, so children 6, 7 and 8 of the parent are
                // turned on one after another.
                int div = GameManager.Instance.countColliders / 3;
                if (GameManager.Instance.countColliders % 3 == 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        this.gameObject.transform.parent.gameObject.transform.GetChild((div * 3) + i).gameObject.SetActive(true);

                        yield return new WaitForSeconds(1);

                    }
                }

            }
        }

    }

    void Update()
    {
        // Runs once across every instance of this trigger, as once1 is shared. It fakes the parking
        // point's trigger entry with MainScript.col to finish the level.
        if(GameManager.Instance.cementScale >= 3 && !once1)
        {
            once1 = true;
            GameManager.Instance.countColliders = 0;
            GameObject.Find("PakingPoint").GetComponent<collisionDetector>().OnTriggerEnter(MainScript.col);
        }
    }
   
}
