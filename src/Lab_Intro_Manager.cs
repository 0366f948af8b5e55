using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = System.Random;


/// <summary>
/// Fades the elevator cover out when the scene opens, then back in when DUDE arrives, and loads
/// Library once it is fully black.
/// </summary>
public class Lab_Intro_Manager : MonoBehaviour
{
	public INTRO_Libray_MUSIC iNTRO_Libray_MUSIC;
	public GameObject Elevator_Black;
	public Image ElevatorImageAlpha;
	public int Elevator_Black_Alpha;
	public bool dudeishere;
	

	// Start is called before the first frame update
	void Start()
	{
		// The value 1 means fully black, so the scene begins with the fade-out.
		Elevator_Black_Alpha = 1;
	}

	private void Update()
	{
		// Once DUDE is here the fade-in below takes over, even if this fade-out has not finished.
		if (Elevator_Black_Alpha == 1 && !dudeishere) //Если элеватор уже закрылся, нужно его начать открывать
		{
			Elevator_Black_OFF();

		}


		if (dudeishere) //Если чел на сцене
		{
			Elevator_Black_ON();
			// Set every frame while fading in so the music script starts its own fade together
			// with this one.
			iNTRO_Libray_MUSIC.sceneisend = true;
		}

	}



	private void OnTriggerEnter2D(Collider2D Info)
	{
		if (Info.name == "DUDE")
		{
			dudeishere = true;
		}

	}



	private void Elevator_Black_OFF() //Функция открытия дверей элеватора
	{
		if (Elevator_Black_Alpha == 1)
		{
			// The Image is fetched only at the start of a fade, while the state flag still holds
			// its old value.
			ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
		}

		// At 0.7 alpha per second, a full fade takes about 1.4 seconds.
		ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g,
			ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.7f * Time.deltaTime);
		if (ElevatorImageAlpha.color.a <= 0)
		{
			Elevator_Black_Alpha = 0;
		}

	}

	private void Elevator_Black_ON() //Функция закрытия дверей элеватора
	{
		if (Elevator_Black_Alpha == 0)
		{
			ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
		}

		ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g,
			ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.7f * Time.deltaTime);
		if (ElevatorImageAlpha.color.a >= 1)
		{
			Elevator_Black_Alpha = 1;
			SceneManager.LoadScene("Library"); //Переключение сцен
		}
	}
}
