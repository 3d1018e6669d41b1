using UnityEngine;

public class GameOver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    private void OnTriggerExit(Collider other)
    {

        // Rocks leaving the zone before startgame is set are ignored.
        if (other.gameObject.tag == "rock" && GameObject.Find("Track").GetComponent<trackGameObjects>().startgame)
            GameObject.Find("Track").GetComponent<trackGameObjects>().GameOver();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
