/*
 * Counts down to a deadline stored as Unix seconds: Order sets the deadline, and Regenerate, run
 * once per second, saves it to PlayerPrefs and shows the time left as mm:ss.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {

    public static timer instance;

    /// <summary>
    /// Holds an absolute Unix-time deadline once Order runs, not a duration; 0 means no order yet,
    /// so Regenerate shows nothing.
    /// </summary>
    public int remainingtime = 0;
    public Text displaytime;





    private string timeString = "";
    public int timetocomplete = 10;

    void Start()

    {

        instance = this;

        InvokeRepeating("Regenerate", 1, 1);

    }

    void Update()

    {

    }

 

    public void Order()

    {

        // With timetocomplete at 10, an order at time T shows 00:10 and counts down to 00:00 at
        // T+10.
        remainingtime = UnixTimestamp() + timetocomplete;

    }



    public void Regenerate()

    {

        if (remainingtime > 0)

        {

            PlayerPrefs.SetInt("remainingtime", remainingtime);

            // Clamped at 0, so a passed deadline shows 00:00.
            displaytime.text = GetTimeString(Mathf.Max(0, PlayerPrefs.GetInt("remainingtime") - UnixTimestamp()));

        }

    }



    public int SecondsRemaining()

    {

        return Mathf.Max(0, PlayerPrefs.GetInt("remainingtime") - UnixTimestamp());

    }



    public int UnixTimestamp()

    {

        return (int)System.Math.Truncate((System.DateTime.UtcNow.Subtract(new System.DateTime(1970, 1, 1))).TotalSeconds);

    }



    public string GetTimeString(int timeTkn)

    {

        int minutes = timeTkn / 60;

        int seconds = timeTkn % 60;



        // Pads each part below 10 with a leading zero; for example, 125 seconds gives 02:05 and
        // 754 gives 12:34.
        if (seconds < 10 && minutes < 10)

        {

            timeString = "0" + minutes.ToString() + ":0" + seconds.ToString();

        }

        else if (seconds > 9 && minutes < 10)

        {

            timeString = "0" + minutes.ToString() + ":" + seconds.ToString();

        }

        else if (seconds < 10 && minutes > 9)

        {

            timeString = minutes.ToString() + ":0" + seconds.ToString();

        }

        else

        {

            timeString = minutes.ToString() + ":" + seconds.ToString();

        }

        return timeString;

    }

}
