/*
 * Tracks one car's unlock state in PlayerPrefs under its GameObject name and loads it in Awake,
 * where the car named 1 is always saved as open. CanOpenCar confirms an owned car, buys a locked
 * one from the Coins balance, or refuses.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelect : MonoBehaviour
{
    public int carValue;
    public float carSpeed;
    public float carHandle;
    public float carAcceleration;
    public bool isVip;
    public bool isOpen;
    private CarSelectionManager csm;

    private void Awake()
    {
        if(gameObject.name == "1" && PlayerPrefs.GetString(gameObject.name) != "open")
        {
            PlayerPrefs.SetString(gameObject.name, "open");
        }
        if (PlayerPrefs.GetString(gameObject.name, "close") == "open")
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }
        csm = FindObjectOfType<CarSelectionManager>();
    }
    // Start is called before the first frame update
    void Start()
    {
       
    }
    public bool CanOpenCar()
    {
        if (!isOpen)
        {
            // For example, with 120 coins and carValue 100, the balance drops to 20, the car is
            // saved as open and UIManager.CheckForExclamation runs; with 80 coins nothing changes
            // and only the click sound plays.
            if (PlayerPrefs.GetInt("Coins", 0) >= carValue)
            {
                csm.PlayBuyClip();
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - carValue);
                PlayerPrefs.SetString(gameObject.name, "open");
                isOpen = true;
                FindObjectOfType<UIManager>().CheckForExclamation();
                return true;
            }
            else
            {
                csm.PlayClickClip();
               
                return false;
            }
        }
        else
        {
            csm.PlayCarSelectClip();
            return true;
        }
    }

    public void UnlockRandom()
    {
        if (!isOpen)
        {
            PlayerPrefs.SetString(gameObject.name, "open");
            isOpen = true;
        }
    }
}
