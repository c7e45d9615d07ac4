/*
 * Runs a one-life wall-clock countdown per object, then harvests it. Enabling the object spends
 * the life and saves a deadline RegenInterval seconds ahead. Regenerate, repeated every second,
 * restores the life once Unix time reaches that deadline. AddLife then raises the crop's stored
 * count, lowers the matching GamePlay counter, deactivates the object and refreshes the bag.
 * Update shows the time left while the life is spent.
 */
using System;
using UnityEngine;



/// <summary>
/// Single refillable life on a wall-clock timer. Lives and the next refill time (Unix seconds)
/// persist in PlayerPrefs under keys of this plot's own, so the wait continues across sessions.
/// </summary>
public class energyBarValue: MonoBehaviour
{
    /// <summary>
    /// Holds the first instance to wake; later ones leave it unchanged.
    /// </summary>
    private static energyBarValue instance;

  
    public static energyBarValue Instance
    {
        get
        {
            return instance;
        }
    }
    private int lives = 1;
    private int maxLives = 1;

    private int nextLife;
    /// <summary>
    /// Measured in seconds and compared with Unix timestamps, so 12000 is 200 minutes.
    /// </summary>
    public int RegenInterval = 12000;


    public TextMesh nextlifetime;
    string timeString;
    // The crop's name and the plot's place, so each plant keeps its own lives and nextLife.
    string key;
    void Awake()
    {
        // Set in Awake because OnEnable, which runs next, already uses it in its PlayerPrefs keys.
        key = gameObject.name + transform.position;
        if (instance == null)
        {
            instance = this;
        }
        InvokeRepeating("Regenerate", 1.0f, 1.0f);
    }
    void Start()
    {
        lives = PlayerPrefs.GetInt(key + "lives", maxLives);
        nextLife = PlayerPrefs.GetInt(key + "nextLife");
        InvokeRepeating("Regenerate", 1.0f, 1.0f);
       
        InvokeRepeating("Regenerate", 1.0f, 1.0f);
        
        InvokeRepeating("Regenerate", 1.0f, 1.0f);
       
    }
    private void OnEnable()
    {
        // OnEnable runs before Start, so this reads the saved lives and nextLife first: a wait under
        // way goes on, and only a full plant spends its life and saves them, which Start reads back.
        lives = PlayerPrefs.GetInt(key + "lives", maxLives);
        nextLife = PlayerPrefs.GetInt(key + "nextLife");
        SubtractLife(1);
    }
    public void Update()
    {
        if (lives != maxLives)
        {
            nextlifetime.text = GetTimeString(SecondsRemaining());
        }
    }
    /// <summary>
    /// Pads minutes and seconds to two digits each: 125 gives 02:05 and 754 gives 12:34. Minutes
    /// never wrap into hours, so 12000 gives 200:00.
    /// </summary>
    public string GetTimeString(int timeTkn)
    {
        int min = timeTkn / 60;
        int seconds = timeTkn % 60;

        if (seconds < 10 && min < 10)
        {
            timeString = "0" + min + ":" + "0" + seconds;
        }
        else if (seconds > 9 && min < 10)
        {
            timeString = "0" + min + ":" + seconds;
        }
        else if (seconds < 10 && min > 9)
        {
            timeString = min + ":" + "0" + seconds;
        }
        else
        {
            timeString = min + ":" + seconds;
        }

        return timeString;
    }
    
 
   
    public void Regenerate()
    {
        int now = UnixTimestamp();
        if (lives < maxLives && now >= nextLife)
        {
            AddLife();
            // The new deadline is the old one plus RegenInterval, not now plus RegenInterval.
            nextLife = nextLife + RegenInterval;
            PlayerPrefs.SetInt(key + "nextLife", nextLife);
           
        }
    }
    public void AddLife()
    {
      
        // Does nothing when already full. Only the names Pumpkin, Watermelon, Cabbage and Carrot
        // are harvested and deactivated; any other name only restores the life and refreshes the
        // bag.
        if (lives < maxLives)
        {
            lives++;
            PlayerPrefs.SetInt(key + "lives", lives);
            print("pak gya hy");
            if (gameObject.name == "Pumpkin")
            {
                GamePlay.pumpkincounter--;
                PlayerPrefs.SetInt("pumpkin", PlayerPrefs.GetInt("pumpkin") + 1);
               print("pumpkin dhuz");
                gameObject.SetActive(false);
                print("pumpkin counter ki value" + GamePlay.pumpkincounter);
            }
            else if (gameObject.name == "Watermelon")
            {
                GamePlay.watermeloncounter--;
                PlayerPrefs.SetInt("watermelon", PlayerPrefs.GetInt("watermelon") + 1);
                print("watermelon dhuz");
                gameObject.SetActive(false);
            }
            else if (gameObject.name == "Cabbage")
            {
                GamePlay.cabbagecounter--;
                PlayerPrefs.SetInt("cabbage", PlayerPrefs.GetInt("cabbage") + 1);
                gameObject.SetActive(false);
            }
            else if (gameObject.name == "Carrot")
            {
                print("carrotooooooooooo");
                GamePlay.carrotcounter--;
                PlayerPrefs.SetInt("carrot", PlayerPrefs.GetInt("carrot") + 1);
                gameObject.SetActive(false);
            }
            GamePlay.instance.UpdateBagPack();

        }

    }
    

    public int UnixTimestamp()
    {
        // Gives whole seconds since 1970 UTC, truncated into an int.
        TimeSpan t = (DateTime.UtcNow - new DateTime(1970, 1, 1));
        return (int)Math.Truncate(t.TotalSeconds);
      
    }
    public int SecondsRemaining()
    {
        // Clamped at zero so the display reads 00:00 once the deadline has passed.
        return Mathf.Max(0, nextLife - UnixTimestamp());
    }
    /// <summary>
    /// The deadline is set only when starting full, so spending from a partial count keeps the
    /// running wait. Example with maxLives 1 at time 1000: lives goes from 1 to 0 and nextLife
    /// becomes 13000. With no lives left, it saves nothing and returns false.
    /// </summary>
    public bool SubtractLife(int livesToMinus)
    {
        if (lives > 0)
        {
            if (lives == maxLives)
            {
                nextLife = UnixTimestamp() + RegenInterval;
            }
            PlayerPrefs.SetInt(key + "nextLife", nextLife);

            lives = lives - livesToMinus;
            if (lives < 0)
            {
                lives = 0;
            }
            PlayerPrefs.SetInt(key + "lives", lives);
            Debug.Log(lives);
            return true;

        }
        else
            return false;
    }
   
}
