/*
 * Works as a pressable button: on release it asks the details popup to try an upgrade, and while
 * held it dims itself slightly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelUpButton : MonoBehaviour
{
    GameObject DetailedPopup;
    // Use this for initialization
    void Start()
    {
        DetailedPopup = GameObject.Find("UpgradesDetails_popup");
    }

    // Update is called once per frame
    void Update()
    {

    }



    void OnMouseUp()
    {
        DetailedPopup.GetComponent<DetailedUpgradeScript>().TryUpgrade();
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
    }

    void OnMouseDown()
    {
        // Alpha 0.8 while held; OnMouseUp sets it back to full.
        GetComponent<SpriteRenderer>().material.color = new Color(1, 1f, 1f, .8f);
    }
}
