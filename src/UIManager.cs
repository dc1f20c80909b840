using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game UI: the car-selection screen, the play button, the coin label, the exclamation on the
/// cars button and the game-over view.
/// </summary>
public class UIManager : MonoBehaviour
{
    public Image carSelectionCanBG;
    public bool isCarSelection = true;
    public GameObject container;
    public GameObject exclamation;
    public GameObject gameOverPanel;
    public Text coinTxt;

    void Start()
    {
        CheckForExclamation();
    }

    void Update()
    {
        // The selection screen shows while isCarSelection is set.
        if (carSelectionCanBG.gameObject.activeSelf != isCarSelection)
        {
            carSelectionCanBG.gameObject.SetActive(isCarSelection);
        }
    }

    public void OnPlayBtn()
    {
        GlobalValue.canPlay = true;
        FindObjectOfType<CarManager>().PlayBgClip();
    }

    public void OnGameOver()
    {
        GlobalValue.canPlay = false;
        gameOverPanel.SetActive(true);
    }

    public void CollectCoin()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
        coinTxt.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    public void CheckForExclamation()
    {
        // Shown while the saved coins buy at least one locked car.
        bool canBuy = false;
        for (int i = 0; i < container.transform.childCount; i++)
        {
            CarSelect car = container.transform.GetChild(i).GetComponent<CarSelect>();
            if (!car.isOpen && PlayerPrefs.GetInt("Coins") >= car.carValue)
            {
                canBuy = true;
            }
        }
        exclamation.SetActive(canBuy);
    }
}
