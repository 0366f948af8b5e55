/*
 * Exposes a music AudioSource and a public sceneisend flag; Start and Update are empty.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;


public class PRATY_MUSIC : MonoBehaviour
{
    public bool sceneisend;

    [Header("Sounds")]
    public AudioSource _Music;
    private bool sceneisbegin = true;

    void Start()
    {
    }

    void Update()
    {

    }




}
