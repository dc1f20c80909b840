/*
 * Every 15 seconds this picks a random entry of colors into the shared GlobalValue.currentColor,
 * and each physics step eases this object's Image toward that color.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGColorManagement : MonoBehaviour
{
    public Color[] colors;
    private Image img;
    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();
        InvokeRepeating("ChangeColor", 0f, 15f);
    }
    void ChangeColor()
    {
        GlobalValue.currentColor = colors[Random.Range(0, colors.Length)];
    }
    void FixedUpdate()
    {
        img.color = Color.Lerp(img.color, GlobalValue.currentColor, 2f * Time.deltaTime);
    }
}
