/*
 * Shows a full-screen background, then loads the scene named in the static levelName two seconds
 * later.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    public GUITexture bg;
    public static string levelName;

    void Start()
    {
        bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // A null or empty name falls back to "menuIntro".
        if (levelName == string.Empty || levelName == null)
            levelName = "menuIntro";
        Invoke("LoadPage", 2);
    }

    void LoadPage()
    {
        Application.LoadLevel(levelName);
    }

    
    void Update()
    {

    }
}
