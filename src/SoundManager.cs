/*
 * Keeps two on/off settings in PlayerPrefs, "Sound" for effects and "BGSound" for music, where 0
 * means on and 1 off. Start writes 0 for any missing key. Update reads both every frame and
 * applies the volumes and button sprites, while sound and BGsound only flip the stored value, so a
 * change appears on the next frame. A stored value other than 0 or 1 is left unchanged by the
 * toggles and changes nothing in Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    public AudioSource bg_music;
    public AudioSource moving_piece;
    public AudioSource center_piece;
    public AudioSource out_piece;
    public AudioSource dice;
    public AudioSource win;
    public Button Volume;
    public Button Music;
    public Sprite Volume_on, Volume_off;
    public Sprite music_on, music_off;
    /// <summary>
    /// 0 is the "on" value for both keys, so a new install starts with effects and music audible.
    /// </summary>
    int default_val = 0;

    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", default_val);
        }
        if (!PlayerPrefs.HasKey("BGSound"))
        {
            PlayerPrefs.SetInt("BGSound", default_val);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Polling every frame means a write to these keys from any script also takes effect here.
        int sound_no = PlayerPrefs.GetInt("Sound");

        if (sound_no == 0)
        {
            Volume.GetComponent<Image>().sprite = Volume_on;
            // Sources are silenced by volume rather than stopped, so a clip that is playing keeps
            // running muted and is heard again when volume returns to 1.
            dice.volume = 1;
            moving_piece.volume = 1;
            out_piece.volume = 1;
            center_piece.volume = 1;
            win.volume = 1;
        }
        else if (sound_no == 1)
        {
            Volume.GetComponent<Image>().sprite = Volume_off;
            dice.volume = 0;
            moving_piece.volume = 0;
            out_piece.volume = 0;
            center_piece.volume = 0;
            win.volume = 0;
        }
        int BG_music_no = PlayerPrefs.GetInt("BGSound");

        if (BG_music_no == 0)
        {
            bg_music.volume = 1;
            Music.GetComponent<Image>().sprite = music_on;
        }
        else if (BG_music_no == 1)
        {
            bg_music.volume = 0;
            Music.GetComponent<Image>().sprite = music_off;
        }
    }

    /// <summary>
    /// Flips the stored effects flag; for example 0 becomes 1, and the next Update sets the five
    /// effect volumes to 0 and shows Volume_off.
    /// </summary>
    public void sound()
    {
        int sound_no = PlayerPrefs.GetInt("Sound");
        if (sound_no == 0)
        {
            sound_no = 1;
        }
        else if (sound_no == 1)
        {
            sound_no = 0;
        }
        PlayerPrefs.SetInt("Sound", sound_no);
        Debug.Log("sound_No :" + sound_no);
    }

    /// <summary>
    /// Same toggle for music: 1 becomes 0, and the next Update sets bg_music to full volume and
    /// shows music_on.
    /// </summary>
    public void BGsound()
    {
        int BG_music_no = PlayerPrefs.GetInt("BGSound");
        if (BG_music_no == 0)
        {
            BG_music_no = 1;
        }
        else if (BG_music_no == 1)
        {
            BG_music_no = 0;
        }
        PlayerPrefs.SetInt("BGSound", BG_music_no);
        Debug.Log("BGsound_No :" + BG_music_no);
    }
}
