/*
 * While EXIT_ON is set, each frame sets the player's "isIN" animation, blocks movement and raises
 * a black overlay's alpha, and once the overlay is opaque it loads NextScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Exit_Scene : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public GameObject PlayerDUDE;
    public PlayerMovement Player;
    public string NextScene;
    public bool EXIT_ON;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(EXIT_ON)
        {
          PlayerDUDE.GetComponent<Animator>().SetBool("isIN", true); 
          Player.CanMove = false;
          Elevator_Black_ON();  
        }
        
    }
    void Elevator_Black_ON()
    {
		// The Image is looked up while Elevator_Black_Alpha is 0; it is set to 1 only when the
		// overlay becomes opaque.
		if(Elevator_Black_Alpha == 0)
		{
			ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
		}
        // Alpha grows by 0.9 per second, so starting from 0 the screen is fully black after about
        // 1.1 seconds.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.9f * Time.deltaTime);

		if(ElevatorImageAlpha.color.a >= 1)
		{
            Elevator_Black_Alpha = 1;
            SceneManager.LoadScene(NextScene, LoadSceneMode.Single);
            
        }
    }

}
