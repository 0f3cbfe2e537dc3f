/*
 * Sends touch input to scene objects by message name. When a touch begins, a ray from the main
 * camera picks an object, which gets OnPressedMe and is remembered; Moved sends it OnDragMe, and
 * Ended sends OnReleaseMe and clears it. The shared menu gets matching calls, with press and drag
 * only while the camera x is below 5. A touch that hits nothing while x is above 5 hides the
 * settings box.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour {
	
	
	/// <summary>
	/// One slot shared by all touches, so a second finger's press replaces the first's target.
	/// </summary>
	GameObject clickedObj;
	
	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		
			
		if (Input.touchCount > 0) {
			
			for (int i = 0; i < Input.touchCount; i++) {
				
				
		Vector2 touchPos =Input.GetTouch(i).position;
		
		TouchPhase _touch_phase = Input.GetTouch(i).phase;
		
		
					
		if (_touch_phase.Equals(TouchPhase.Began)) {
				
				Ray ray = Camera.main.ScreenPointToRay(touchPos);
				RaycastHit hit;
				
				if (Physics.Raycast(ray,out hit)) {
							
					clickedObj = hit.collider.gameObject;
					
					clickedObj.SendMessage("OnPressedMe", SendMessageOptions.DontRequireReceiver);
					
			} else {
					
					if (Camera.main.transform.position.x > 5) {
						
					game.SharedInstance.SharedGameGUI.HideSetting();
						
					}
				
					
			}
			
			
			
			if (Camera.main.transform.position.x < 5) {	
				
				try {
					game.SharedInstance.gameMenu.OnPressedMe();
				}
				catch {
				}
				
				
			}
			
			
		} else if (_touch_phase.Equals(TouchPhase.Moved)) {
			
					if (clickedObj != null) {
				
						clickedObj.SendMessage("OnDragMe", SendMessageOptions.DontRequireReceiver);
				
					}
			
			if (Camera.main.transform.position.x < 5) {	
				
				try {
					game.SharedInstance.gameMenu.OnDragMe();
				}
				catch {
				}
				
				
			}
					
		} else if (_touch_phase.Equals(TouchPhase.Ended)) {
				
					if (clickedObj != null) {
				
						clickedObj.SendMessage("OnReleaseMe", SendMessageOptions.DontRequireReceiver);
						clickedObj = null;
					}
			
			try {
			game.SharedInstance.gameMenu.OnReleaseMe();
			}
			catch {
			}
			
			
			
		}
								
				
			}
			
			
		}
		

	}
	
	public Vector3 GetPosition() {
		
		
		Vector3 mousePos = Input.mousePosition; 
		// A depth of 9 sets how far in front of the camera the screen point is placed in world
		// space.
		mousePos.z = 9.0f;
		
		return Camera.main.ScreenToWorldPoint(mousePos);
		
		
	}
	
	public Vector3 GetPosition(byte index) {
		
		
		Vector3 mousePos = Input.GetTouch(index).position; 
		mousePos.z = 9.0f;
		
		return Camera.main.ScreenToWorldPoint(mousePos);
		
		
	}
	
	/// <summary>
	/// Tells the pressed object to reset and forgets it, so the later release reaches no object.
	/// </summary>
	public void CancelButton() {
		
		if (clickedObj != null) {
			clickedObj.SendMessage("ResetButton", SendMessageOptions.DontRequireReceiver);
			clickedObj = null;
		}
		
		
	}
	
}
