using UnityEngine;

public class SCENE_CHANGER : MonoBehaviour
{
    public GameObject NEXT_SCENE,CURRENT_SCENE;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Animation-event handler; the next scene is turned on before the current one is destroyed, so
    /// something is always shown.
    /// </summary>
    void ApplyNextScene()
    {
        NEXT_SCENE.SetActive(true);
        Destroy(CURRENT_SCENE);
    }
}
