/*
 * Runs a cutscene started by the Player. It spawns GO at the player, points the Cinemachine camera
 * at it and drives it right at 10 units per second until it passes StopHell. Then the second
 * brother and the hatch appear. When lAdmin.hatchedOn is set, the hatch is destroyed, blood and
 * particles appear and FirstBrother spawns once beside library_dude_A. When LetsGoBack is set from
 * outside, the camera returns to the player, the after-scene replaces the before-scene, and
 * movement returns with the massacre sound played once.
 */
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using Cinemachine;

public class BEGIN_OF_HELL : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    GameObject GoEr;
    public GameObject GO;
    public GameObject Player;
    public PlayerMovement playerMovement;
    public GameObject SeconddBro;
    public GameObject Hattched;
    public GameObject StopHell;
    public LibraryAdmin lAdmin;
    public ParticleSystem P_k;
    public ParticleSystem P_l;
    public ParticleSystem P_n;
    public ParticleSystem P_m;
    public GameObject library_DUDE;
    public GameObject library_Blood;
    public GameObject FirstBrother;
    bool ComeBro;
    public Transform Pl_Obj_Pos;
    public GameObject library_dude_A;
    public GameObject AFTER_Hell;
    public GameObject Before_Hell;
    bool wetalkF;
    bool LetsGo;
    bool CanPMove;
    public bool LetsGoBack;
    [Header("HORRORSOUND")]
    public AudioSource MASSARCE;

    // Start is called before the first frame update
    void Start()
    {
        SeconddBro.SetActive(false);
        Hattched.SetActive(false);
        library_DUDE.SetActive(false);
        library_Blood.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        if (LetsGo)
        {
            // Only x is forced; y keeps its value so the spawned object still falls.
            GoEr.GetComponent<Rigidbody2D>().velocity = new Vector2(10, GoEr.GetComponent<Rigidbody2D>().velocity.y);
        }

        if (LetsGo && GoEr.transform.position.x > StopHell.transform.position.x)
        {
            LetsGo = false;
            GoEr.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            SeconddBro.SetActive(true);
            Hattched.SetActive(true);

        }

        if (lAdmin.hatchedOn)
        {
            Destroy(Hattched);
            library_DUDE.SetActive(true);
            library_Blood.SetActive(true);
            P_k.Play();
            P_l.Play();
            P_n.Play();
            P_m.Play();
            // Keeps the spawn to one, although this block repeats every frame while hatchedOn
            // holds. The particle Play calls do repeat.
            if (ComeBro == false)
            {
                Instantiate(FirstBrother, Pl_Obj_Pos.position, library_dude_A.transform.rotation);
                ComeBro = true;
            }

        }
        

        // The spawn point follows library_dude_A every frame, 10 units to its right. For example,
        // if the dude is at x = 3, FirstBrother appears at x = 13.
        Pl_Obj_Pos.position = new Vector2(library_dude_A.transform.position.x + 10, library_dude_A.transform.position.y);

        if (LetsGoBack)
        {
            CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
            CAM.LookAt = Player.transform;
            CAM.Follow = Player.transform;
            LetsGo = false;
            // wetalkF here and CanPMove below make these steps happen once. The camera and scene
            // switches repeat every frame while LetsGoBack stays true.
            if (wetalkF == false)
            {
                Player.GetComponent<Animator>().SetBool("TalkF", false);
                wetalkF = true;
            }
            AFTER_Hell.SetActive(true);
            Before_Hell.SetActive(false);


            if (CanPMove == false)
            {
                playerMovement.CanMove = true;
                MASSARCE.Play();
                CanPMove = true;
            }

        }
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // Checking LetsGoBack stops the chase from starting again after the return.
        if (TalkInfo.CompareTag("Player") && !LetsGoBack)
        {
            GoEr = Instantiate(GO, Player.transform.position, Player.transform.rotation);
            CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
            CAM.LookAt = GoEr.transform;
            CAM.Follow = GoEr.transform;
            LetsGo = true;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            playerMovement.CanMove = false;
        }
    }

}
