/*
 * Reacts to the player entering this object's trigger, choosing an action by this object's own
 * tag: farm and shop set SwitchPanels.panel_num to 0 or 1 and show the inventory button, well
 * refills thirst, and dressershop sets 2 and opens the dresser.
 */
using UnityEngine;

public class Farming : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnTriggerEnter (Collider col) {

		if(col.gameObject.tag=="Player"){
            if(gameObject.tag=="farm")
            {
               SwitchPanels.panel_num =0;
               SwitchPanels.instance.ShowInventoryBtn();
            }

            else if(gameObject.tag == "shop")
            {
              SwitchPanels.panel_num =1;
              SwitchPanels.instance.ShowInventoryBtn();
            }
            else if(gameObject.tag == "well")
            {
              GamePlay.instance.Thurst();
            }
            else if(gameObject.tag == "dressershop")
            {
              SwitchPanels.panel_num =2;
              SwitchPanels.instance.OpenDresser();
              Dressing.instance.DresserShop();
            }
		}


	}
	/// <summary>
	/// No tag is checked here, so any collider leaving hides the button.
	/// </summary>
	void OnTriggerExit () {
      SwitchPanels.instance.HideInventoryBtn();
	}
}
