using UnityEngine;

public class CardScale : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Reset every frame, so any scale applied to this transform never lasts.
        transform.localScale = Vector3.one;
    }
}
