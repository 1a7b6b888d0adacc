/*
 * Picks a random tint at startup and applies it to the GUI, the camera background and the player,
 * and shows the highscore saved in PlayerPrefs. Start must find the player before UpdateColors
 * runs, because UpdateColors reads both gameColor and that player reference. SaveHighscore and
 * UpdateHighscore share the "highscore" key, so the best score carries over between sessions.
 */
using UnityEngine;
using TMPro;

public class GameController : MonoBehaviour
{
    [Header("GUI")]
    [SerializeField]
    private TMP_Text highscoreText;
    [SerializeField]
    private TMP_Text infoText;

    [Header("Game Color")]
    [SerializeField]
    private float gameColorDarkener = 0.3f;

    [Header("Settings")]
    public bool isMuted;
    
    private Color gameColor;
    private int score;
    private GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        UpdateHighscore();

        if (infoText != null)
        {
            infoText.text = "Sam Rivers - V" + Application.version;
        }
        
        player = GameObject.FindGameObjectWithTag("Player");

        CreatePalette();
        UpdateColors();
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void SaveHighscore()
    {
        score = Random.Range(0, 1000);
        
        // GetInt returns 0 when the key is missing, so the first save stores any positive score,
        // but a score of 0 is not written.
        if (PlayerPrefs.GetInt("highscore") < score)
        {
            PlayerPrefs.SetInt("highscore", score);
        }
        
        UpdateHighscore();
    }

    public void UpdateHighscore()
    {
        if (highscoreText != null && PlayerPrefs.HasKey("highscore"))
        {
            highscoreText.text = "Highscore:" + PlayerPrefs.GetInt("highscore");
        }
        else if (highscoreText != null)
        {
            // With no saved key the text is cleared rather than showing a score of 0.
            highscoreText.text = string.Empty;
        }
    }

    public void ToggleMute()
    {
        isMuted = !isMuted;
    }

    public void CreatePalette()
    {
        float r = Random.Range(0.7f, 1.1f);
        float g = Random.Range(0.6f, 1.1f);
        float b = Random.Range(0.5f, 1.1f);
        
        // The integer overload of Range excludes its upper bound, so this picks 0, 1 or 2 and
        // boosts exactly one channel.
        switch(Random.Range(0, 3)) {
            case 0:
                r += Random.Range(0.1f, 0.5f);
                break;
            case 1:
                g += Random.Range(0.1f, 0.5f);
                break;
            case 2:
                b += Random.Range(0.1f, 0.5f);
                break;
        }


        // A base value plus a boost can reach 1.6, so each channel is clamped to 0..1. For
        // example, r = 0.9 + 0.4 = 1.3 becomes 1.
        r = Mathf.Clamp(r, 0, 1);
        g = Mathf.Clamp(g, 0, 1);
        b = Mathf.Clamp(b, 0, 1);

        this.gameColor = new Color(r, g, b, 100);
    }

    public void UpdateColors()
    {
        GameObject[] guiElements = GameObject.FindGameObjectsWithTag("GUI_Color");
        for (int i = 0; i < guiElements.Length; i++)
        {
            if (guiElements[i].GetComponent<UnityEngine.UI.Image>()) // Is image component present
            {
                guiElements[i].GetComponent<UnityEngine.UI.Image>().color = (gameColor * gameColorDarkener);
            }

            if (guiElements[i].GetComponent<TMP_Text>()) // Is text component present
            {
                guiElements[i].GetComponent<TMP_Text>().faceColor = (gameColor * gameColorDarkener);
            }
        }

        float h, s, v;
        Color.RGBToHSV(gameColor, out h, out s, out v);
        s *= 0.5f; //Set de saturatie lager
        // The background keeps the undarkened hue and value, so it stays brighter than the
        // darkened GUI elements.
        Camera.main.backgroundColor = Color.HSVToRGB(h, s, v);

        // This needs a Player component on the Player-tagged object found in Start.
        player.GetComponent<Player>().SetColor(gameColor * gameColorDarkener);
    }

    public Color GetGameColor()
    {
        return gameColor;
    }
}
