/*
 * A clickable or tappable GUI button for a garage menu: it swaps between normal and highlighted
 * textures, plays a click sound and, on release, runs one action chosen by btns. On Android,
 * Update handles touches itself. On other platforms the mouse callbacks do the same work. Actions
 * hide or show the assigned windows, load another scene after showing the loading window, or open
 * an external page.
 */
using UnityEngine;

public class GarageButtons : MonoBehaviour {

    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public AudioClip soundClip;
    public AudioSource audio_Source;
    public GameObject windowOwned;
    public GameObject otherWindow;
    public GameObject loadingWindow;
    public enum GarageUIBtn
    {
        ShowRoom,
        Inventory,
        Main,
        Sell,
        Upgrade,
        Cutome,
        Next,
        SelectLevel,
        GameA,
        GameB,
        GameC,
        Garage,
        SetActive,
        SetNotActive
    }
    /// <summary>
    /// Picks which branch ActionUp runs, so each button instance is set to one value.
    /// </summary>
    public GarageUIBtn btns;
	// Use this for initialization
    bool isActive;
	void Start () {
	}

    void play_btn_sound(AudioClip clip)
    {
        // The sound plays only when the stored int under the key GC.Sound equals 1. A missing key
        // reads as 0 and stays silent.
        if (PlayerPrefs.GetInt(GC.Sound) == 1)
        {
            audio_Source.PlayOneShot(clip);
        }
    }

	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);

                // Every touch is checked, so a press that begins inside the button's screen
                // rectangle highlights it.
                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
                {
                        guiTexture.texture = selectr_texture;
                             play_btn_sound(soundClip);
                }

                // Any ending touch restores the normal texture, even one that began elsewhere. The
                // action runs only if the finger lifts inside the button.
                if (touch.phase == TouchPhase.Ended)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        ActionUp();
                    }
                    guiTexture.texture = normal_texture;
                }

            }
        }
	}

    void OnMouseEnter()
    {
        // The mouse callbacks do nothing on Android, so touch input there is handled only by
        // Update.
        if (!IsMobile())
        {
            guiTexture.texture = selectr_texture;
            play_btn_sound(soundClip);
        }
    }

    void OnMouseExit()
    {
        if (!IsMobile())
        {
            if(!isActive)
            guiTexture.texture = normal_texture;
        }
    }

    void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }

    bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    void showAds()
    {
        if (IsMobile())
        {
            // The message is sent by method name to the scene object found by that name.
            GameObject.Find("admobPrefab").SendMessage("interstitial_show");
        }
    }

    void ActionUp()
    {
        switch (btns)
        {
            case GarageUIBtn.Next:
                windowOwned.SetActive(false);
                // The own window hides at once and otherWindow appears half a second later. The
                // call names setViewActive as a string, so renaming that method stops it.
                Invoke("setViewActive", 0.5f);
                break;
            case GarageUIBtn.ShowRoom :
                windowOwned.SetActive(false);
                otherWindow.SetActive(true);
                 break;
            case GarageUIBtn.Inventory :
                    windowOwned.SetActive(false);
                    otherWindow.SetActive(true);
                 break;
            case GarageUIBtn.Main :
                    showAds();
                    // The loading window is shown before the blocking scene load, so it is visible
                    // while the load runs.
                    loadingWindow.SetActive(true);
                    Application.LoadLevel("Home");
                 break;
            case GarageUIBtn.Sell :
                    otherWindow.SetActive(true);
                 break;
            case GarageUIBtn.Upgrade:
                    otherWindow.SetActive(true);
                break;
            case GarageUIBtn.Cutome :
                    windowOwned.SetActive(false);
                    otherWindow.SetActive(true);
                 break;
            case GarageUIBtn.SelectLevel:
                    showAds();
                    loadingWindow.SetActive(true);
                    Application.LoadLevel("LevelSelect");
                break;
            case GarageUIBtn.GameA :
                    // GameA, GameB and GameC each open a fixed external store page.
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.one");
                 break;
            case GarageUIBtn.GameB :
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.two");
                 break;
            case GarageUIBtn.GameC:
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.three");
                 break;
            case GarageUIBtn.Garage:
                    showAds();
                    loadingWindow.SetActive(true);
                    Application.LoadLevel("Garage");
                break;
            case GarageUIBtn.SetActive:
                    // These two cases only toggle windowOwned and leave the other windows alone.
                    windowOwned.SetActive(true);
                break;
            case GarageUIBtn.SetNotActive:
                    windowOwned.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Called only through the delayed Invoke in the Next case.
    /// </summary>
    void setViewActive()
    {
        otherWindow.SetActive(true);
    }

}
