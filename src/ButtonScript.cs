/*
 * Keeps one of four named ability buttons marked as selected: PlayerController finds a button by
 * name and calls OnButtonDown on it, which enables the other buttons and disables this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour
{
    private Button[] buttons;

    private void Start()
    {
        buttons = new[] { GameObject.Find("Button1").GetComponent<Button>(), GameObject.Find("Button2").GetComponent<Button>(),
            GameObject.Find("Button3").GetComponent<Button>(), GameObject.Find("Button4").GetComponent<Button>() };
    }

    public void OnButtonDown()
    {
        foreach (var button in buttons)
        {
            button.interactable = true;
        }
        GetComponent<Button>().interactable = false;
    }
}
