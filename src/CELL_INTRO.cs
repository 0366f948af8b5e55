/*
 * Fades a black UI image out after start by lowering its alpha by 0.6 per second; from an alpha of
 * 1, this takes about 1.7 seconds. Elevator_Black_Alpha acts as an on flag: Start sets it to 1,
 * and it drops to 0 once alpha reaches zero, which stops Update from calling the fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class CELL_INTRO : MonoBehaviour
{
    public GameObject Elevator_Black;
    public int Elevator_Black_Alpha;
    public Image ElevatorImageAlpha;

    // Start is called before the first frame update
    void Start()
    {
        Elevator_Black_Alpha = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Elevator_Black_Alpha == 1)
        {
            Elevator_Black_OFF();
        }
    }

    void Elevator_Black_OFF()
    {
        if (Elevator_Black_Alpha == 1)
        {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.6f * Time.deltaTime);

        if (ElevatorImageAlpha.color.a <= 0)
        {
            Elevator_Black_Alpha = 0;
        }
    }
}
