using UnityEngine;

public class TexturePreloader : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		for(int i = 1; i <= 8; i++) {
			Debug.Log("Preload texture: " + i);
			Texture t = ResourceManager.loadTexture("textures/" + i);
			if(t != null) {
				Debug.Log ("OK");
			} 
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
