/*
 * On the first Player-tagged entry, turns off both scene jumpers, plays two sounds, raises three
 * music flags and shows DontBack.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Cinemachine;

public class BAM_CHECK_TO_SOUND : MonoBehaviour
{
    public UNSOLVED_BACK_MUSIC _MUSIC;
    public AudioSource Wait;
    public AudioSource Knoker;
    public SCENE_JUMPER _JUMPER;
    public SCENE_JUMPER _CORRIDORJUMPER;
    public GameObject DontBack;
    /// <summary>
    /// Cleared after the first entry, so entering again does nothing.
    /// </summary>
    bool doit=true;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player") && doit)
        {
            _JUMPER.isActive = false;
            Wait.Play();
            Knoker.Play();
            _MUSIC.Detect_Cor_Horror_StartPlay = true;
            _MUSIC.StopStreetSnapper = true;
            _MUSIC.PlayToiletStoner = true;
            _CORRIDORJUMPER.isActive = false;
            DontBack.SetActive(true);
            doit = false;
        }
    }
}
