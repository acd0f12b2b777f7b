/*
 * On a left click while the pointer is over this object's collider, flips a sound flag, shows "ON"
 * or "OFF" in the TextMesh, and copies the state to MenuScript.vol.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour
{

    public TextMesh soundtext;
    bool sound = true;

    // Use this for initialization
    void Start()
    {
        sound = true;
    }

    void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            sound = !sound;
            soundchange();
        }
    }

    void soundchange()
    {
        if (sound)
        {
            soundtext.text = "ON";
            MenuScript.vol = true;
        }
        else
        {
            soundtext.text = "OFF";
            MenuScript.vol = false;
        }

    }


    // Update is called once per frame
    void Update()
    {
    }
}
