/*
 * Cheat panel. Each Add method parses its input field and clears it, then acts on a STATIC_ATTR
 * total: a positive amount is added up to a cap, a negative amount zeroes the total, and zero
 * leaves it unchanged. Level ignores negatives. Every completed call plays a sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class debug_menu : MonoBehaviour
{
    public InputField addcoins_inputvalue;
    public InputField addgems_inputvalue;
    public InputField addsunstones_inputvalue;
    public InputField addlevel_inputvalue;
    private AudioSource audsource;
    // Use this for initialization
    void Start ()
    {
        audsource = GetComponent<AudioSource>();
    }
    public void AddCoins()
    {
        // double.Parse uses the current culture and throws on empty or non-numeric text, before
        // the field is cleared or the sound plays.
        double coins = double.Parse(addcoins_inputvalue.text);
        addcoins_inputvalue.text = string.Empty;
        if (coins > 0)
        {
            // When the sum would reach 1.7976e+307, money is set to exactly that cap instead.
            if (STATIC_ATTR.money + coins < 1.7976e+307)
            {
                STATIC_ATTR.money += coins;
            }
            else STATIC_ATTR.money = 1.7976e+307;
        }
        else if (coins < 0)
        {
            STATIC_ATTR.money = 0;
        }
        PlayCheaterSound();
    }
    public void AddGems()
    {
        long gems = long.Parse(addgems_inputvalue.text);
        addgems_inputvalue.text = string.Empty;
        if (gems > 0)
        {
            // Gems cap at 9223372036854775800, which is 7 below long.MaxValue.
            if (STATIC_ATTR.gems + gems <= 9223372036854775800L)
            {
                STATIC_ATTR.gems += gems;
            }
            else STATIC_ATTR.gems = 9223372036854775800L;
        }
        else if (gems < 0)
        {
            STATIC_ATTR.gems = 0;
        }
        PlayCheaterSound();
    }
    public void AddSunstones()
    {
        double ssun = double.Parse(addsunstones_inputvalue.text);
        addsunstones_inputvalue.text = string.Empty;
        if (ssun > 0)
        {
            if (STATIC_ATTR.sunstones + ssun < 1.7976e+307)
            {
                STATIC_ATTR.sunstones += ssun;
            }
            else STATIC_ATTR.sunstones = 1.7976e+307;
        }
        else if (ssun < 0)
        {
            STATIC_ATTR.sunstones = 0;
        }
        PlayCheaterSound();
    }
    public void AddLevel()
    {
        int level = int.Parse(addlevel_inputvalue.text);
        addlevel_inputvalue.text = string.Empty;

        // A positive amount raises the level up to 5000. The spawner then rebuilds its monster,
        // and max_level is set equal to the new level even if max_level was higher.
        if(level > 0)
        {
            if(STATIC_ATTR.level + level <= 5000)
            {
                STATIC_ATTR.level += level;
                GameObject.FindGameObjectWithTag("spawnertag").GetComponent<spawner>().monster_after_loading();
                STATIC_ATTR.max_level = STATIC_ATTR.level;
            }
            else
            {
                STATIC_ATTR.level = 5000;
                GameObject.FindGameObjectWithTag("spawnertag").GetComponent<spawner>().monster_after_loading();
                STATIC_ATTR.max_level = STATIC_ATTR.level;
            }
        }
        PlayCheaterSound();
    }
    private void PlayCheaterSound()
    {
        // Volume is a third of the sound setting, so a setting of 1 gives 0.33.
        audsource.volume = STATIC_ATTR.sound * 0.33f;
        audsource.Play();
    }
    public void OpenSceneDeleteSaves()
    {
        // Loads a scene by name, which Unity requires to be included in the build.
        SceneManager.LoadScene("delete_saves_scene");
    }
}
