/*
 * Runs a dressing shop that previews, sells and equips beards, hair and hats on a player model.
 * dressercounter picks the category, and beardcounter, haircounter or hatscounter picks the item,
 * which also indexes the matching price array. The category buttons reset the item to 0,
 * DresserNext and DresserPrevious step it, and each change calls UpdatePurchase. Ownership, coins
 * and the equipped index per category live in PlayerPrefs: Buy sets purchased flags and deducts
 * coins, keep writes current_dressing0 to 2, and dress_own shows those saved items on start and on
 * exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dressing : MonoBehaviour
{
    public static Dressing instance;
 public  GameObject player,maincamera,dressercamera,nextbtn,previousbtn,unlockedbtn;
   public GameObject[] beard,hair,hats;
    /// <summary>
    /// Selects the active category: 0 beard, 1 hair, 2 hats. Any other value makes every category
    /// branch in this class do nothing. Starts at 0.
    /// </summary>
    int dressercounter;
   public int beardcounter,haircounter,hatscounter;
   public Text prize_text, coins_txt;
   /// <summary>
   /// Read with the same counters as beard, hair and hats, so each price array must cover every
   /// index its counter reaches.
   /// </summary>
   public int[] beard_prizes, hair_prizes, hats_prizes;
    void Start()
    {
        coins_txt.text = PlayerPrefs.GetInt("coins").ToString();
        instance = this;
        // Item 0 of each category is marked owned on every start, so the default look never shows
        // unlockedbtn.
        PlayerPrefs.SetInt("purchasedbeard0", 1);
        PlayerPrefs.SetInt("purchasedhair0", 1);
        PlayerPrefs.SetInt("purchasedhats0", 1);
        dress_own();
    }

  
    void Update()
    {
        // Runs every frame: it shows the price of the previewed item, then shows or hides the next
        // and previous buttons from the item's position.
        if (dressercounter == 0)
        {
            prize_text.text = beard_prizes[beardcounter].ToString();
        }
        if (dressercounter == 1)
        {
            prize_text.text = hair_prizes[haircounter].ToString();
        }
        if (dressercounter == 2)
        {
            prize_text.text = hats_prizes[hatscounter].ToString();
        }
        if (dressercounter == 0)
        {
            if (beardcounter == 0)
            {
                nextbtn.SetActive(true);
                previousbtn.SetActive(false);
            }
            // Index 7 is the last beard index here, and DresserNext uses the same bound, so both
            // need changing if the beard array changes size.
            if(beardcounter==7)
            {
                nextbtn.SetActive(false);
                previousbtn.SetActive(true);
            }
            if (beardcounter>0 && beardcounter<7)
            {
                nextbtn.SetActive(true);
                previousbtn.SetActive(true);
            }
        }
        if (dressercounter == 1)
        {
            if (haircounter == 0)
            {
                nextbtn.SetActive(true);
                previousbtn.SetActive(false);
            }
            // Hair's last index is 8 and hats' below is 6. DresserNext does not bound these, so
            // hiding nextbtn here keeps those counters in range.
            if (haircounter == 8)
            {
                nextbtn.SetActive(false);
                previousbtn.SetActive(true);
            }
            if (haircounter > 0 && haircounter < 8)
            {
                nextbtn.SetActive(true);
                previousbtn.SetActive(true);
            }
        }
        if (dressercounter == 2)
        {
            if (hatscounter == 0)
            {
                nextbtn.SetActive(true);
                previousbtn.SetActive(false);
            }
            if (hatscounter == 6)
            {
                nextbtn.SetActive(false);
                previousbtn.SetActive(true);
            }
            if (hatscounter > 0 && hatscounter < 6)
            {
                nextbtn.SetActive(true);
                previousbtn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Hides every item at once and switches to the dresser camera. The player moves 0.6 seconds
    /// later in InvokeDresserShop, which Invoke finds by name.
    /// </summary>
    public void DresserShop()
    {
        Invoke("InvokeDresserShop", .6f);
       for(int i = 0; i < beard.Length; i++)
        {
            beard[i].SetActive(false);
        }
        for (int i = 0; i < hair.Length; i++)
        {
            hair[i].SetActive(false);
        }
        for (int i = 0; i < hats.Length; i++)
        {
            hats[i].SetActive(false);
        }
        maincamera.SetActive(false);
        dressercamera.SetActive(true);
    }
    void InvokeDresserShop()
    {
    
        beard[PlayerPrefs.GetInt("beard")].SetActive(false);
        // Needs an active scene object named playerposition, because GameObject.Find returns null
        // when there is none.
        player.transform.position = GameObject.Find("playerposition").transform.position;
        player.transform.rotation = GameObject.Find("playerposition").transform.rotation;
        UpdatePurchase();
    }
    /// <summary>
    /// Restores the main camera and replaces the previewed item with the outfit saved by keep, so
    /// an item that was not kept disappears on exit.
    /// </summary>
    public void DresserShopExit()
    {
        maincamera.SetActive(true);
        dressercamera.SetActive(false);
        dress_own();

    }
    public void DresserNext()
    {
        // Only one branch runs, since dressercounter is not changed inside. Example: beardcounter
        // 2 becomes 3, then beard[3] is shown and beard[2] hidden.
        if(dressercounter==0 && beardcounter!=7)
        {
            beardcounter++;
            beard[beardcounter].SetActive(true);
            beard[beardcounter - 1].SetActive(false);
            UpdatePurchase();
        }
        if (dressercounter == 1)
        {
            haircounter++;
            hair[haircounter].SetActive(true);
            hair[haircounter - 1].SetActive(false);
            UpdatePurchase();
        }
        if (dressercounter == 2)
        {
            hatscounter++;
            hats[hatscounter].SetActive(true);
            hats[hatscounter - 1].SetActive(false);
            UpdatePurchase();
        }
    }
    public void DresserPrevious()
    {
        // There is no lower bound check here; Update hides previousbtn at index 0, which keeps the
        // counters from reaching -1.
        if (dressercounter == 0)
        {
            beardcounter--;
            beard[beardcounter].SetActive(true);
            beard[beardcounter + 1].SetActive(false);
            UpdatePurchase();
        }
        if (dressercounter == 1)
        {
            haircounter--;
            hair[haircounter].SetActive(true);
            hair[haircounter + 1].SetActive(false);
            UpdatePurchase();
        }
        if (dressercounter == 2)
        {
            hatscounter--;
            hats[hatscounter].SetActive(true);
            hats[hatscounter + 1].SetActive(false);
            UpdatePurchase();
        }
    }
    /// <summary>
    /// Hides both the previewed beard and the one under the PlayerPrefs key beard, then restarts at
    /// item 0 of the beard category. Hair and Hats follow the same steps.
    /// </summary>
    public void Beard()
    {
        beard[beardcounter].SetActive(false);
        beard[PlayerPrefs.GetInt("beard")].SetActive(false);
        beardcounter = 0;
        beard[beardcounter].SetActive(true);
        dressercounter = 0;
        UpdatePurchase();
    }
    public void Hair()
    {
        hair[haircounter].SetActive(false);
        hair[PlayerPrefs.GetInt("hair")].SetActive(false);
        haircounter = 0;
        hair[haircounter].SetActive(true);
        dressercounter = 1;
        UpdatePurchase();
    }
    public void Hats()
    {
        hats[hatscounter].SetActive(false);
        hats[PlayerPrefs.GetInt("hat")].SetActive(false);
        hatscounter = 0;
        hats[hatscounter].SetActive(true);
        dressercounter = 2;
        UpdatePurchase();
    }
    /// <summary>
    /// Charges for the previewed item when coins cover its price; the loop acts only where i equals
    /// the counter. Example: with 500 coins and a price of 300, coins drop to 200 and
    /// purchasedbeard3 is set to 1 when beardcounter is 3.
    /// </summary>
    public void Buy()
    {
        if (dressercounter == 0)
        {
            for (int i = 0; i < beard.Length; i++)
            {
                if (beardcounter == i && PlayerPrefs.GetInt("coins") >= beard_prizes[i])
                {
                    PlayerPrefs.SetInt("purchasedbeard" + beardcounter, 1);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - beard_prizes[i]);
                    unlockedbtn.SetActive(false);
                }    
            }
        }
        if (dressercounter == 1)
        {
            for (int i = 0; i < hair.Length; i++)
            {
                if (haircounter == i && PlayerPrefs.GetInt("coins") >= hair_prizes[i])
                {
                    PlayerPrefs.SetInt("purchasedhair" + haircounter, 1);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - hair_prizes[i]);
                    unlockedbtn.SetActive(false);
                }
            }
        }
        if (dressercounter == 2)
        {
            for (int i = 0; i < hats.Length; i++)
            {
                if (hatscounter == i && PlayerPrefs.GetInt("coins") >= hats_prizes[i])
                {
                    PlayerPrefs.SetInt("purchasedhats" + hatscounter, 1);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - hats_prizes[i]);
                    unlockedbtn.SetActive(false);
                }
            }
        }
        coins_txt.text = PlayerPrefs.GetInt("coins").ToString();
    }
    /// <summary>
    /// Saves the previewed index under current_dressing plus the category number, which is the key
    /// that dress_own reads.
    /// </summary>
    public void keep()
    {
        if (dressercounter == 0)
        {
            PlayerPrefs.SetInt("current_dressing0", beardcounter);
        }
        if (dressercounter == 1)
        {
            PlayerPrefs.SetInt("current_dressing1", haircounter);
        }
        if (dressercounter == 2)
        {
            PlayerPrefs.SetInt("current_dressing2", hatscounter);
        }
    }
    /// <summary>
    /// Shows unlockedbtn when the item's purchased flag is anything but 1. Missing keys read as 0,
    /// so an item never bought shows it.
    /// </summary>
    public void UpdatePurchase()
    {
        if (dressercounter == 0)
        {
            if(PlayerPrefs.GetInt("purchasedbeard"+beardcounter)==1)
            {
                unlockedbtn.SetActive(false);
            }
            else
            {
                unlockedbtn.SetActive(true);
            }
        }
        if (dressercounter == 1)
        {
            if (PlayerPrefs.GetInt("purchasedhair" + haircounter) == 1)
            {
                unlockedbtn.SetActive(false);
            }
            else
            {
                unlockedbtn.SetActive(true);
            }
        }
        if (dressercounter == 2)
        {
            if (PlayerPrefs.GetInt("purchasedhats" + hatscounter) == 1)
            {
                unlockedbtn.SetActive(false);
            }
            else
            {
                unlockedbtn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// For each of the three categories, activates only the item whose index equals the saved
    /// current_dressing value and hides the rest. The else-if tests the opposite of the if. A saved
    /// index outside the array leaves that category with nothing shown.
    /// </summary>
    public void dress_own()
    {
        for(int i=0; i<3;i++)
        {
            if(i==0)
            {
                for (int j = 0; j < beard.Length; j++)
                {
                    if (PlayerPrefs.GetInt("current_dressing"+i) == j)
                    {
                        beard[j].SetActive(true);
                    }
                    else if (PlayerPrefs.GetInt("current_dressing" + i) != j)
                    {
                        beard[j].SetActive(false);
                    }
                }
            }
            if (i == 1)
            {
                for (int j = 0; j < hair.Length; j++)
                {
                    if (PlayerPrefs.GetInt("current_dressing" + i) == j)
                    {
                        hair[j].SetActive(true);
                    }
                    else if (PlayerPrefs.GetInt("current_dressing" + i) != j)
                    {
                        hair[j].SetActive(false);
                    }
                }
            }
            if (i == 2)
            {
                for (int j = 0; j < hats.Length; j++)
                {
                    if (PlayerPrefs.GetInt("current_dressing" + i) == j)
                    {
                        hats[j].SetActive(true);
                    }
                    else if (PlayerPrefs.GetInt("current_dressing" + i) != j)
                    {
                        hats[j].SetActive(false);
                    }
                }
            }
        }
    }
}
