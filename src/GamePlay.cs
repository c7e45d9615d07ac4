/*
 * Runs the in-scene farming economy and keeps all lasting state in PlayerPrefs under the keys
 * coins, health, thurst and one stock count per vegetable. Update drains health and thirst while
 * the joystick is dragged, and calls Fail when either reaches zero. Eat, BuyVegetables and
 * SellVegetables change coins and stock, then call UpdateBagPack so the panel texts show the new
 * counts. Other scripts reach this class through the static instance that Start sets. The static
 * per-vegetable counters track how many farm slots have been filled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


public class GamePlay : MonoBehaviour {
	/// <summary>
	/// Set in Start; Farming and SwitchPanels call through it, so it is null until this object's
	/// Start has run.
	/// </summary>
	public static GamePlay instance;
	public Text game_start_txt;

	public Text coins_txt;
	public Text pumpkin_txt;
	public Text watermelon_txt;
	public Text cabbage_txt;
	public Text carrot_txt;

	/// <summary>
	/// Counts on the farming panel; the sell_ texts below show the same values on the selling
	/// panel, and UpdateBagPack refreshes both sets.
	/// </summary>
	public Text farmin_coins_txt;
	public Text farmin_pumpkin_txt;
	public Text farmin_watermelon_txt;
	public Text farmin_cabbage_txt;
	public Text farmin_carrot_txt;

   public Text sell_coins_txt;
   public Text sell_pumpkin_txt;
   public Text sell_watermelon_txt;
   public Text sell_cabbage_txt;
   public Text sell_carrot_txt;



	/// <summary>
	/// Set every frame in Update from stored health and thirst, which Eat and Thurst cap at 100.
	/// </summary>
	public Slider hunger_slider;
	public Slider thurst_slider;

	public GameObject fail_panel;
	public Text not_enough_stock;

	/// <summary>
	/// Per-frame copies only; PlayerPrefs holds the real values, so Eat, Thurst and Fail can change
	/// them between frames.
	/// </summary>
	private float health;
	private float thurst;
   /// <summary>
   /// Light intensity ramp raised by InvokeLight; it starts from whatever value the Inspector
   /// holds.
   /// </summary>
   public float t;
   public Light lightq;

   /// <summary>
   /// Static count of filled farm slots per vegetable, which is also the index of the next object
   /// to activate in the matching array below; being static, it keeps its value when the scene is
   /// reloaded in the same run.
   /// </summary>
   public static int pumpkincounter;
   public static int watermeloncounter;
   public static int cabbagecounter;
   public static int carrotcounter;

   /// <summary>
   /// Farm slot objects, activated one at a time in index order by BuyVegetables.
   /// </summary>
   public GameObject[] pumpkin;
   public GameObject[] watermelon;
   public GameObject[] cabbage;
   public GameObject[] carrot;


	void Start () {
      // Starts the light fade-in: InvokeLight runs every 0.2 s, beginning 1 s after start.
      InvokeRepeating("InvokeLight",1f,0.2f);
		game_start_txt.text = "FIRST GO TO THE DRESSING SHOP AND HAVE SOME GREAT STYLE!";
      Invoke("TextClose",8f);
		instance = this;

		// First run only: the flag key reads 0 until it is set, so health and thirst get their
		// starting values of 100 and 50 once, and later sessions keep their saved values.
		if(PlayerPrefs.GetInt("firsttimehealth")==0){
			PlayerPrefs.SetFloat("thurst",50);
			PlayerPrefs.SetFloat("health",100);
			PlayerPrefs.SetInt("firsttimehealth",1);
		}
		// Fills the panel texts from saved stock before any panel opens.
		UpdateBagPack();
	}
   public void InvokeLight()
   {
    // Adds 0.02 per call; from t = 0 that takes about fifty calls, roughly ten seconds, before
    // intensity reaches 1 and the repeat is cancelled.
    t += 0.02f;
     lightq.intensity = t;

      if(t >= 1)
      {
        CancelInvoke("InvokeLight");
      }
   }

	void Update () {

		// Read again each frame so that changes made by Eat, Thurst or Fail since the last frame
		// are picked up before draining.
		thurst = PlayerPrefs.GetFloat("thurst");
		health = PlayerPrefs.GetFloat("health");



		// Drains only while the joystick is dragged, scaled by frame time: health falls by 0.1 and
		// thirst by 0.3 per second, so the starting thirst of 50 lasts about 167 seconds of
		// movement.
		if(Joystick.instance.drag){
			health-=0.1f*Time.deltaTime;

			PlayerPrefs.SetFloat("health",health);

			thurst-=0.3f*Time.deltaTime;

			PlayerPrefs.SetFloat("thurst",thurst);
		}

		hunger_slider.value = health;
		thurst_slider.value = thurst;

		// Coins are refreshed every frame here, while the panel texts wait for UpdateBagPack.
		coins_txt.text=PlayerPrefs.GetInt("coins").ToString();

		// Fail raises any value under 20 back to 50, so on the next frame this check is false
		// again and Fail runs once per depletion rather than every frame.
		if(thurst <=0 ||health<=0)
		{
			Fail();

		}


	}
	public void TextClose()
   {
      game_start_txt.gameObject.SetActive(false);
   }

   /// <summary>
   /// Clears the shared message line; most messages schedule this call after 2 or 3 seconds.
   /// </summary>
   public void stockclose()
   {
      not_enough_stock.text = string.Empty;
   }

	/// <summary>
	/// Called from the well trigger; sets thirst to 100 whatever its current value.
	/// </summary>
	public void Thurst()
	{
		PlayerPrefs.SetFloat("thurst",100);
		not_enough_stock.text = "Ahhhhh! fresh";
      Invoke("stockclose",2);
	}

	/// <summary>
	/// Uses one of the named vegetable if any is stocked and adds health by kind (pumpkin 40,
	/// watermelon 50, cabbage 60, carrot 70), capped at 100; for example, health 80 plus a cabbage
	/// gives 140, which is stored as 100. An unknown name changes nothing.
	/// </summary>
	public void Eat(string vegetable)
	{
		if(vegetable=="pumpkin")
		{
         if(PlayerPrefs.GetInt("pumpkin")>=1)
         {
            PlayerPrefs.SetInt("pumpkin",PlayerPrefs.GetInt("pumpkin")-1);
            PlayerPrefs.SetFloat("health",PlayerPrefs.GetFloat("health")+40);
            if(PlayerPrefs.GetFloat("health") >100)
            {
              PlayerPrefs.SetFloat("health",100);
            }
         }
         else
         {
            not_enough_stock.text = "not enough stock";
            Invoke("stockclose",2);
         }
		}
		else if(vegetable=="watermelon")
		{
         if(PlayerPrefs.GetInt("watermelon")>=1)
         {
            PlayerPrefs.SetInt("watermelon",PlayerPrefs.GetInt("watermelon")-1);
            PlayerPrefs.SetFloat("health",PlayerPrefs.GetFloat("health")+50);
            if(PlayerPrefs.GetFloat("health") >100)
            {
              PlayerPrefs.SetFloat("health",100);
            }
         }
         else
         {
            not_enough_stock.text = "not enough stock";
            Invoke("stockclose",2);
         }
		}
		else if(vegetable=="cabbage")
		{
         if(PlayerPrefs.GetInt("cabbage")>=1)
         {
            PlayerPrefs.SetInt("cabbage",PlayerPrefs.GetInt("cabbage")-1);
            PlayerPrefs.SetFloat("health",PlayerPrefs.GetFloat("health")+60);
            if(PlayerPrefs.GetFloat("health") >100)
            {
              PlayerPrefs.SetFloat("health",100);
            }
         }
         else
         {
            not_enough_stock.text = "not enough stock";
            Invoke("stockclose",2);
         }
		}
		else if(vegetable=="carrot")
		{
         if(PlayerPrefs.GetInt("carrot")>=1)
         {
            PlayerPrefs.SetInt("carrot",PlayerPrefs.GetInt("carrot")-1);
            PlayerPrefs.SetFloat("health",PlayerPrefs.GetFloat("health")+70);
            if(PlayerPrefs.GetFloat("health") >100)
            {
              PlayerPrefs.SetFloat("health",100);
            }
         }
         else
         {
            not_enough_stock.text = "not enough stock";
            Invoke("stockclose",2);
         }
		}
      // Runs after every branch, failed ones included, so the panels match the stored counts.
      UpdateBagPack();
	}

	/// <summary>
	/// Spends coins to plant one seed: the price is 20, 30, 40 or 50 by kind, the next slot object
	/// is activated, the counter moves on and energyBarValue.Instance.SubtractLife(1) is called.
	/// Stock counts are not changed here. Money is checked before space, so a player short of coins
	/// sees the money message even when the farm is full.
	/// </summary>
	public void BuyVegetables(string vegetable)
	{

		if(vegetable == "pumpkin")
		{
         if(PlayerPrefs.GetInt("coins")>=20)
         {
            // Allows counter values 0 to 9, so there are ten pumpkin slots: at 9 the call fills
            // pumpkin[9], the counter becomes 10, and the next call reports no space.
            if(pumpkincounter <= 9)
            {
               pumpkin[pumpkincounter].SetActive(true);

               energyBarValue.Instance.SubtractLife(1);
               pumpkincounter++;

               PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-20);
               // Success messages set their own colour; failure texts keep whichever colour was
               // set last.
               not_enough_stock.color = new Color32(255,130,17,255);
               not_enough_stock.text = "1 pumpkIn seed added to farm";
               Invoke("stockclose",3f);                     
            }
            else
            {
              // No stockclose is scheduled here, so this text stays until a later message's timer
              // clears it.
              not_enough_stock.text = "not enough space left";
            }
        }
        else
        {
          not_enough_stock.text = "not enough money";
          Invoke("stockclose",2);
        }
		}
		else if(vegetable == "watermelon")
		{
         if(PlayerPrefs.GetInt("coins")>=30)
          {
             // Nine watermelon slots, indices 0 to 8.
             if(watermeloncounter <= 8)
             {
                watermelon[watermeloncounter].SetActive(true);

                energyBarValue.Instance.SubtractLife(1);
                watermeloncounter++;

                PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-30);
                not_enough_stock.color = new Color32(255,130,17,255);
                not_enough_stock.text = "1 watermelon seed added to farm";
                Invoke("stockclose",3f);          
            }
            else
            {
              not_enough_stock.text = "not enough space left";
            }
         }
         else
         {
            not_enough_stock.text = "not enough money";
            Invoke("stockclose",2);
         }
		}
		else if(vegetable=="cabbage")
		{
         if(PlayerPrefs.GetInt("coins")>=40)
         {
            // Fifteen cabbage slots, indices 0 to 14.
            if(cabbagecounter <= 14)
            {
               cabbage[cabbagecounter].SetActive(true);

               energyBarValue.Instance.SubtractLife(1);
               cabbagecounter++;

               PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-40);
               not_enough_stock.color = new Color32(72,142,11,255);
               not_enough_stock.text = "1 cabbage seed added to farm";
               Invoke("stockclose",3f);        
            }
            else
            {
              not_enough_stock.text = "not enough space left";
            }
         }
         else
         {
            not_enough_stock.text = "not enough money";
            Invoke("stockclose",2);
         }
		}
		else if(vegetable=="carrot")
		{
         if(PlayerPrefs.GetInt("coins")>=50)
         {
            // Sixteen carrot slots, indices 0 to 15.
            if(carrotcounter <= 15)
            {
               carrot[carrotcounter].SetActive(true);

               energyBarValue.Instance.SubtractLife(1);
               carrotcounter++;

               PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-50);
               not_enough_stock.color = new Color32(224,87,18,255);
               not_enough_stock.text = "1 carrot seed added to farm";
               Invoke("stockclose",3f);
            }
            else
            {
              not_enough_stock.text = "not enough space left";
            }
         }
         else
         {
            not_enough_stock.text = "not enough money";
            Invoke("stockclose",2);
         }
		}

      UpdateBagPack();
	}

   /// <summary>
   /// Sells one unit at a fixed price (pumpkin 25, watermelon 45, cabbage 50, carrot 70) if at
   /// least one is stocked. The branches are separate ifs, but the names differ, so at most one
   /// runs per call.
   /// </summary>
   public void SellVegetables(string vegetable)
   {
      if(vegetable == "pumpkin")
      {
         if(PlayerPrefs.GetInt("pumpkin")>=1)
         {
           PlayerPrefs.SetInt("pumpkin",PlayerPrefs.GetInt("pumpkin")-1);
           PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+25);
           not_enough_stock.color = new Color32(255,130,17,255);
           not_enough_stock.text = "1 pumpkIn sold";
           Invoke("stockclose",2);

         }
         else
         {
            not_enough_stock.text = "not enough pumpkIns";
            Invoke("stockclose",2);
         }

      }
      if(vegetable == "watermelon")
      {
         if(PlayerPrefs.GetInt("watermelon")>=1)
         {
           PlayerPrefs.SetInt("watermelon",PlayerPrefs.GetInt("watermelon")-1);
           PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+45);
           not_enough_stock.color = new Color32(120,150,92,255);
           not_enough_stock.text = "1 watermelon sold";
           Invoke("stockclose",2);
         }
         else
         {
            not_enough_stock.text = "not enough watermelons";
            Invoke("stockclose",2);
         }

      }
      if(vegetable == "cabbage")
      {
         if(PlayerPrefs.GetInt("cabbage")>=1)
         {
           PlayerPrefs.SetInt("cabbage",PlayerPrefs.GetInt("cabbage")-1);
           PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+50);
           not_enough_stock.color = new Color32(72,142,11,255);
           not_enough_stock.text = "1 cabbage sold";
           Invoke("stockclose",2);
         }
         else
         {
            not_enough_stock.text = "not enough cabbages";
            Invoke("stockclose",2);
         }

      }
      if(vegetable == "carrot")
      {
         if(PlayerPrefs.GetInt("carrot")>=1)
         {
           PlayerPrefs.SetInt("carrot",PlayerPrefs.GetInt("carrot")-1);
           PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+70);
           not_enough_stock.color = new Color32(224,87,18,255);
           not_enough_stock.text = "1 carrot sold";
           Invoke("stockclose",2);
         }
         else
         {
            not_enough_stock.text = "not enough carrots";
            Invoke("stockclose",2);
         }

      }
      UpdateBagPack();
   }

	/// <summary>
	/// Copies the stock and coin counts from PlayerPrefs into the bag pack, farming and selling
	/// texts; the bag pack set has no coin text because Update refreshes coins_txt.
	/// </summary>
	public void UpdateBagPack()
	{
		//bag pack
		pumpkin_txt.text =PlayerPrefs.GetInt("pumpkin").ToString();
		watermelon_txt.text =PlayerPrefs.GetInt("watermelon").ToString();
		cabbage_txt.text=PlayerPrefs.GetInt("cabbage").ToString();
		carrot_txt.text=PlayerPrefs.GetInt("carrot").ToString();

		//farming
		farmin_coins_txt.text=PlayerPrefs.GetInt("coins").ToString();
		farmin_pumpkin_txt.text =PlayerPrefs.GetInt("pumpkin").ToString();
		farmin_watermelon_txt.text =PlayerPrefs.GetInt("watermelon").ToString();
		farmin_cabbage_txt.text=PlayerPrefs.GetInt("cabbage").ToString();
		farmin_carrot_txt.text=PlayerPrefs.GetInt("carrot").ToString();

      //selling
      sell_coins_txt.text=PlayerPrefs.GetInt("coins").ToString();
      sell_pumpkin_txt.text =PlayerPrefs.GetInt("pumpkin").ToString();
      sell_watermelon_txt.text =PlayerPrefs.GetInt("watermelon").ToString();
      sell_cabbage_txt.text=PlayerPrefs.GetInt("cabbage").ToString();
      sell_carrot_txt.text=PlayerPrefs.GetInt("carrot").ToString();
	}

	/// <summary>
	/// Shows the fail panel and applies a penalty instead of ending the run: health or thirst under
	/// 20 is raised to 50, and one of each vegetable in stock is removed, with a count of 0 left at
	/// 0. Values of 20 or more are left as they are.
	/// </summary>
	public void Fail()
	{ 
		ads_code.instance.show_abmob_init();
		fail_panel.SetActive(true);

		if(PlayerPrefs.GetFloat("thurst")<20) PlayerPrefs.SetFloat("thurst",50);
		if(PlayerPrefs.GetFloat("health")<20) PlayerPrefs.SetFloat("health",50);

		if(PlayerPrefs.GetInt("pumpkin")>=1)PlayerPrefs.SetInt("pumpkin",PlayerPrefs.GetInt("pumpkin")-1);
		if(PlayerPrefs.GetInt("watermelon")>=1)PlayerPrefs.SetInt("watermelon",PlayerPrefs.GetInt("watermelon")-1);
		if(PlayerPrefs.GetInt("cabbage")>=1)PlayerPrefs.SetInt("cabbage",PlayerPrefs.GetInt("cabbage")-1);
		if(PlayerPrefs.GetInt("carrot")>=1)PlayerPrefs.SetInt("carrot",PlayerPrefs.GetInt("carrot")-1);
		UpdateBagPack();




	}
	
 public void something()
 {
	// Makes the same SubtractLife(1) call that each successful purchase makes.
	energyBarValue.Instance.SubtractLife(1);
 }
}
