/*
 * Stretches this object's GUITexture over the screen and fades it with iTween: to transparent over
 * one second at Start, and back to opaque on FadeOut.
 */
using UnityEngine;

public class BgFade : MonoBehaviour {

    public static BgFade mee;
	void Start () {
        mee = this;
        gameObject.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        FadeIn();
	}
	
    void FadeIn()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 1f, "delay", 0, "easetype", "linear"));
    }

    public void FadeOut()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 1f, "delay", 0, "easetype", "linear"));
    }
}
