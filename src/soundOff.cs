using UnityEngine;

public class soundOff : MonoBehaviour
{
	private bool off;
	
	// Use this for initialization
	void Start()
	{
		if(PlayerPrefs.GetInt("soundOff") == 1)
		{
			off = true;
		}
		else
		{
			off = false;
		}
		
		if(off) {
			audio.playOnAwake = false;
			audio.Stop();
		}else{
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
}
