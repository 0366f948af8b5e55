using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = System.Random;

/// <summary>
/// Drops at a steady Speed and destroys itself after 9 seconds.
/// </summary>
public class MONSTER_FALL : MonoBehaviour
{
    public float Speed;
    public bool CanMove = true;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SceneGo());
    }

    // Update is called once per frame
    void Update()
    {
        if (CanMove)
        {
            var rb = GetComponent<Rigidbody2D>();
            // The horizontal velocity is kept and only the vertical is forced, so gravity has no
            // effect while CanMove is true.
            rb.velocity = new Vector2(rb.velocity.x, -1f * Speed);
        }
    }

    private IEnumerator SceneGo()
    {
        yield return new WaitForSeconds(9f);
        Destroy(gameObject);
    }
}
