using UnityEngine;

public class SWAT_WAKEN : MonoBehaviour {
	public GameObject SWAT_WAKER;

	// Start is called before the first frame update
	void Start(){
	}

    // Update is called once per frame
    void Update(){
    }

    /// <summary>
    /// Not called here; hides the sprite, enables SWAT_WAKER, then removes this object.
    /// </summary>
    void activeSWAT(){
    	GetComponent<SpriteRenderer>().enabled = false;
    	SWAT_WAKER.SetActive(true);
    	Destroy(gameObject);
    }

}
