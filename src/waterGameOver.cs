using UnityEngine;

public class waterGameOver : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }



    //On Collision with water, player loses.
    void OnTriggerEnter(Collider other)
    {
        // Any collider entering counts; it is ignored once the run has ended.
        if (!GameObject.Find("Track").GetComponent<trackGameObjects>().crashed && !GameObject.Find("Track").GetComponent<trackGameObjects>().timeOver)
        {
            // Mark crashed before GameOver so further water contacts fail the check above.
            GameObject.Find("Track").GetComponent<trackGameObjects>().crashed = true;
            Handheld.Vibrate();
            GameObject.Find("Track").GetComponent<trackGameObjects>().GameOver();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

}
