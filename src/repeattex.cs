using UnityEngine;

public class repeattex : MonoBehaviour {
    public float scrollSpeed;
    public float offset;
    public Renderer rend;

    // Use this for initialization
    void Start () {
        rend = GetComponent<Renderer>();
    }
	
	// Update is called once per frame
	void Update () {
        // The offset grows without bound. For example, speed 0.5 at time 4 s gives offset 2, and
        // the negative v scrolls the texture one way.
        offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(0, -offset));
	}
}
