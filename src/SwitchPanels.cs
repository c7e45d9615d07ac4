/*
 * Opens and closes the game's UI panels by fixed index into panels: 0 buy, 1 sell, 2 bag pack, 3
 * info and 5 dresser. Farming's triggers store an index in the static panel_num and show the
 * inventory button; ShowPanel then refreshes GamePlay's counts and opens that panel. Scene changes
 * for restart and home are also handled here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchPanels : MonoBehaviour {
	public static SwitchPanels instance;

	public GameObject [] panels;
   public GameObject inventory_btn;
   /// <summary>
   /// Static so that Farming can set it without a reference; ShowPanel reads it.
   /// </summary>
   public static int panel_num;

	void Start () {
      instance = this;
	}

	void Update () {

	}

	public void OpenDresser()
	{
		panels [5].SetActive(true);
	}

	public void CloseDresser()
	{
		ads_code.instance.show_abmob_init();
		Dressing.instance.DresserShopExit();
		panels [5].SetActive(false);
	}

	public void OpenSell()
	{
         GamePlay.instance.UpdateBagPack();
		 panels [1].SetActive(true);
	}

	public void CloseSell()
	{
		ads_code.instance.show_abmob_init();
		panels [1].SetActive(false);
	}

	public void OpenBuy()
	{
		
		panels[0].SetActive(true);
	}

	public void CloseBuy()
	{
		ads_code.instance.show_abmob_init();
		panels [0].SetActive(false);
	}

	public void ShowInventoryBtn()
   {
      inventory_btn.SetActive(true);
	   
   }
   public void HideInventoryBtn()
   {
      inventory_btn.SetActive(false);
   }

	public void OpenBagPack()
	{
		panels[2].SetActive(true);
	}

	public void CloseBagPack()
	{
		panels[2].SetActive(false);
	}

	public void Restart()
	{
		SceneManager.LoadScene("GamePlay");
	}
   public void Home()
   {
      SceneManager.LoadScene("MainMenu");
   }

	public void InfoOpen()
	{
      panels[3].SetActive(true);
	}
   public void InfoClose()
   {
      panels[3].SetActive(false);
   }
   public void ShowPanel()
   {
      GamePlay.instance.UpdateBagPack();
      panels[panel_num].SetActive(true);
   }
}
