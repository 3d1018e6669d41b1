/*
 * Counts a timer down from its minutes and seconds fields and writes "minutes:seconds" to the
 * tk2dTextMesh on the same object.
 */
using UnityEngine;

public class TimeHandler : MonoBehaviour {

	tk2dTextMesh timer;
	public float f_Munites=0,f_Miliseconds=0,f_Seconds=50;

	void Start()
	{
		timer = gameObject.GetComponent<tk2dTextMesh>();
	}
	// Update is called once per frame
	void Update () {
		
		if(f_Miliseconds <=0)
		{
			if(f_Seconds <=0)
			{
				f_Munites -=1;
				f_Seconds=59;
				
			}else if(f_Seconds >=0)
			{
				f_Seconds -=1;
				
			}
			
			f_Miliseconds = 100;
		}
		// At 100 units per second, the store of 100 empties about once a second and takes off one
		// second.
		f_Miliseconds -= Time.deltaTime * 100;
		

		timer.text=string.Format( "{0}:{1}",f_Munites, f_Seconds);
	}
}
