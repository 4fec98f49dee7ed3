/*
 * Scrolls this object's texture sideways by adding scrollSpeed to offset every frame. After
 * doStopBackground is called, the speed drops by slowrate each frame and is clamped at 0. With the
 * defaults, the background stops after 25 frames.
 */
using UnityEngine;

public class CSOffsetScroller : MonoBehaviour {

	public float scrollSpeed = 0.0125f;	
	public float slowrate = 0.0005f;
	public float offset;	
	public bool StopBackground;
	private Renderer rend;
	
	void Start ()
	{
		rend = GetComponent<Renderer>();
	}
	
	void Update ()
	{

		rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));

		if (StopBackground == true) {
			scrollSpeed = scrollSpeed - slowrate;
			if (scrollSpeed <= 0) {
				scrollSpeed = 0;
			}
		}

		offset = offset + scrollSpeed;
	}

	public void doStopBackground(){
		StopBackground = true;
	}
}
