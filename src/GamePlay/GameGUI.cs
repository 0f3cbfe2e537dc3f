/*
 * Shows popups: a coloured message banner, a settings box and achievement sprites. The banner and
 * the settings box are loaded from Resources prefabs on first use and then reused. They are hidden
 * by moving them 100 units up, so a y above 50 means hidden. ShowMessage schedules HideMessage
 * after the given time, and the settings calls also switch the main camera.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {
	
	public TextMesh methTXT, moneyTXT, purityTXT, meth_psecTXT, cash_psecTXT;

	public GameObject pfb_info, pfb_achivement;
	
	private GameObject pfb_settings_box;
	
	// Use this for initialization
	void Start () {
		
		

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ShowMessage(sbyte type, string mess, float time, sbyte arrow_dir = 0) {

	  	// Drops any pending hide so an earlier timer cannot cut this message short.
	  	CancelInvoke("HideMessage");
		
		if (pfb_info == null) {
			
			pfb_info = Instantiate(Resources.Load<GameObject>("Prefabs/InfoBKG")) as GameObject;
			
		} else {
				
		if (pfb_info.transform.position.y > 50) {
			pfb_info.transform.Translate(Vector3.up * -100);
		}
		
		}
									  		
		Color clr;
		
		try {
			pfb_info.transform.Find("Info_text").GetComponent<TextMesh>().text = mess;
			Vector3 arrow_scale = pfb_info.transform.Find("arrow").transform.localScale ;
			// Sets the arrow's direction: 1 gives x scale -0.06, -1 gives 0.06, and 0 collapses
			// the arrow to zero width.
			arrow_scale.x = -0.06f * arrow_dir;
			pfb_info.transform.Find("arrow").transform.localScale = arrow_scale;
		}
		catch(UnityException ue) {
			Debug.Log(ue.Message);
		}
		
		// A type of -1 is red, 1 is green, and any other value is a fixed blue.
		if (type == -1) {
			clr = Color.red;
		} else if (type == 1) {
			clr = Color.green;
		} else {
			clr = new Color32(68, 119, 187, 255);
		}
			
		try {
			pfb_info.GetComponent<SpriteRenderer>().color = clr;
		}
		catch {
			
		}
						
		Invoke("HideMessage", time);
		
	}
	
	public void ShowInfo() {
		

	}

	public void ShowSettings() {
		
		game.SharedInstance.ChangeMainCamera(2);
		
		if (!pfb_settings_box) {
			
			pfb_settings_box = Instantiate(Resources.Load<GameObject>("Prefabs/settings_Box")) as GameObject;
			
		} else {
			
			if (pfb_settings_box.transform.position.y > 50) {
					pfb_settings_box.transform.Translate(Vector3.up * -100);
				}
			
		}
		
	}	
	
	public void HideSetting () {
		
		if (pfb_settings_box)  {
			
			// Acts only while the box is shown, so repeated calls never push it further up or
			// switch the camera twice.
			if (pfb_settings_box.transform.position.y < 50) {
				
					pfb_settings_box.transform.Translate(Vector3.up * 100);
					
					game.SharedInstance.ChangeMainCamera((int)DrMeth.EObjValue.menu);
			}
			
		}
		

	}
	
	private void HideMessage() {
		
		if (pfb_info != null) {
			
			pfb_info.transform.Translate(Vector3.up * 100);
			
		}

	}
	
	public void AchievementUnlock(Sprite ach_spr) {
		
		GameObject b = Instantiate(pfb_achivement) as GameObject;
		
		b.GetComponent<SpriteRenderer>().sprite = ach_spr;
		
	}
	
}
