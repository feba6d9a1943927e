using UnityEngine;

public class ScrollScript : MonoBehaviour {
    public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	   // Offset grows with elapsed time, so the texture scrolls continuously at speed units per
	   // second.
	   renderer.material.mainTextureOffset = new Vector2(Time.time * speed, 0);
	}
}
