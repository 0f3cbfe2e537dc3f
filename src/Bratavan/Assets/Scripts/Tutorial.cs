/*
 * Runs a step-by-step tutorial panel that watches the player's progress and slides into view with
 * the next message when a goal is met. While the main camera is left of x = 5, Update checks every
 * 0.3 s. The static _tutorialIndex picks which goal to test. When the goal is met, ShowTutorial
 * fills the panel via SetMessage, advances the index, switches the game camera and moves the panel
 * down by 100 units. HideTutorial reverses the move and the camera switch, and ShouldAppear resets
 * the index to the first step.
 */
using UnityEngine;

namespace DrMeth
{
	public class Tutorial : MonoBehaviour
	{
	    //all go in this array
		public Vector3[] imgPositions;
        public Sprite[] imgSprites;

        /// <summary>
        /// Cached after the first Resources.Load; a failed load leaves it null, so the load is
        /// tried again on each later read.
        /// </summary>
        private Sprite _tutorialImage;
        private Sprite tutorialImage
        {
            get
            {
                if (!_tutorialImage)
                {
                    _tutorialImage = Resources.Load<Sprite>("Images/tutorialImage");
                }
                return _tutorialImage;
            }
        }

		//all messages hold
		private string[] _tutorialMessages;
		private string[] tutorialMessages
		{
		    get
		    {
		        if (_tutorialMessages == null)
		        {
                    // Sized by the enum's totalMessages entry, so every message slot filled in
                    // Awake must lie below that count.
                    _tutorialMessages = new string[(int)EtutorialMessages.totalMessages];
		        }
		        return _tutorialMessages;
		    }
		}

		//Where camera is when you see the tutorial
		private Vector3 _onScreenPos;
		private Vector3 onScreenPos
		{
		    get
		    {
		        // A zero vector means "not yet set"; the first read gives (20, 0, -8), with y left
		        // at 0.
		        if (_onScreenPos == Vector3.zero)
		        {
		            _onScreenPos.x = 20f;
		            _onScreenPos.z = -8f;
		        }

		        return _onScreenPos;
		    }
		}
		//Where the camera is when you see the menu
		private Vector3 _outScreenPos;
		private Vector3 outScreenPos
		{
		    get
		    {
		        // Same lazy setup, giving (20, 100, -8); Show and Hide translate by the difference
		        // of the two positions, (0, -100, 0) or (0, 100, 0).
		        if (_outScreenPos == Vector3.zero)
		        {
		            _outScreenPos.x = 20f;
		            _outScreenPos.y = 100f;
		            _outScreenPos.z = -8f;
		        }
		        return _outScreenPos;
		    }
		}

		/// <summary>
		/// Countdown in seconds between goal checks in Update; it is reset to 0.3 after each check.
		/// </summary>
		private float _time = 0.3f;
		private TextMesh _textObj;
		private TextMesh textObj
		{
		    get
		    {
		        if (!_textObj)
		        {
                    // Needs a direct child named "text" with a TextMesh; otherwise Find returns
                    // null and GetComponent then throws.
                    _textObj = transform.Find("text").GetComponent<TextMesh>();
		        }
		        return _textObj;
		    }
		}


		/// <summary>
		/// Static, so the tutorial step is shared by all instances. It selects both the goal tested
		/// in Update and the message shown by SetMessage.
		/// </summary>
		static int _tutorialIndex;

		/// <summary>
		/// Fills the message table once; Awake runs before any Update, so the text is ready before
		/// the first goal check. The runs of spaces and blank lines are part of the displayed
		/// layout, so trimming them shifts the words that follow.
		/// </summary>
		void Awake()
		{
            //setting all messages
            tutorialMessages[(int)EtutorialMessages.firstMessage] = "Press                          button\n\n\n"+
                                    "and make 50 g of meth";
            tutorialMessages[(int)EtutorialMessages.secondMessage] = "Good.\nSlide right and go buy \n"+
                                    "double click upgrade";
            tutorialMessages[(int)EtutorialMessages.thirdMessage] = "Now you do 2x meth.\nGo back and do more meth,"+
                                    "\nsell it and get 1000$ cash\n\npress                          \nto sell";
            tutorialMessages[(int)EtutorialMessages.fourthMessage] = "That was easy ...\nSlide right 2x times\n"+
                                    "press on                   \n\nto buy a dealer\n";
            tutorialMessages[(int)EtutorialMessages.fifthMessage] = "This is your first dealer.\nHe would sell your meth."+
                                    "\nMake some meth and watch\nhow you cash increases\nGet 2500 $";
            tutorialMessages[(int)EtutorialMessages.sixthMessage] = "Good.\nSlide right and buy\nyour first teritory.\n" +
                                    "green region - buy it\nblack region - info";
            tutorialMessages[(int)EtutorialMessages.sevenMessage] = "Yes.\nSlide right\nA new house appeared\n" +
                                    "under that you seen earlier\npress on buy button\n";
            tutorialMessages[(int)EtutorialMessages.eighthMessage] = "That's all.\nNow, you would make milions"+
                                    "\nthen bilions,trilions and then\nyou would rule the universe.\n\n\nSee you later\n";
		}

		private void SetMessage()
		{
			// Reads the step before ShowTutorial increments it, so step n shows message n, image
			// position n and sprite n. imgPositions and imgSprites need an entry for every step
			// shown.
			textObj.text = tutorialMessages[_tutorialIndex];
			// The child "img0" is looked up for both its position and its SpriteRenderer.
			transform.Find ("img0").localPosition = imgPositions[_tutorialIndex];
			transform.Find ("img0").gameObject.GetComponent<SpriteRenderer>().sprite = imgSprites[_tutorialIndex];
		}

		void Update()
		{
			// Goals are only checked while the main camera sits left of x = 5; elsewhere the
			// countdown pauses.
			if(Camera.main.transform.position.x < 5)
			{
				//asigurare ce verifica o vreme conditia
				_time -= Time.deltaTime;
				// At 60 fps the 0.3 countdown reaches zero after about 18 frames, then restarts.
				if(_time <= 0)
				{
					_time = .3f;
					// Each case tests the goal for the current step. When the goal is met,
					// ShowTutorial advances the step, so the next check tests the following goal;
					// a step with no case tests nothing.
					switch(_tutorialIndex)
					{
					case (int)ETutorialIndex.first_activated:
						if(game.SharedInstance.SharedInventory.Marfa >= 50)
							ShowTutorial();
						break;

					case (int)ETutorialIndex.second_activated:
						if(game.SharedInstance.SharedInventory.upgrades[0].value == 1)
							ShowTutorial();
						break;

					case (int)ETutorialIndex.third_activated:
						if(game.SharedInstance.SharedInventory.Capusta >= 1000)
							ShowTutorial();
						break;

					case (int)ETutorialIndex.fourth_activated:
						if(game.SharedInstance.SharedInventory.houses[0].nr_lucratoriDetin >= 1)
							ShowTutorial();
						break;

					case (int)ETutorialIndex.fiveth_activated:
						if(game.SharedInstance.SharedInventory.Capusta >= 2500)
							ShowTutorial();
						break;

					case (int)ETutorialIndex.sixth_activated:
						// Tests owned houses in the second_house_index slot; the next case tests
						// workers in that same slot.
						if(game.SharedInstance.SharedInventory.houses[(int)EInventoryValues.second_house_index].nr_case_Detin >= 1)
							ShowTutorial();
						break;

					case (int)ETutorialIndex.seventh_activated:
						if(game.SharedInstance.SharedInventory.houses[(int)EInventoryValues.second_house_index].nr_lucratoriDetin >= 1)
							ShowTutorial();
						break;
					}

				}
			}
		}

		public void ShowTutorial()
		{
			// Acts only while the panel is parked off screen, so repeat calls from the polling
			// loop while it is shown do nothing. Unity's Vector3 equality tolerates tiny float
			// error.
			if(transform.position == outScreenPos)
			{
				SetMessage ();
				_tutorialIndex++;
				game.SharedInstance.ChangeMainCamera((int)EObjValue.tutorial);
				// Translate moves by (0, -100, 0) along the panel's own axes.
				transform.Translate(onScreenPos - outScreenPos);
			}
		}
		
		public void HideTutorial()
		{
			// Mirrors ShowTutorial: it acts only when the panel is on screen, then hands the
			// camera back to the menu.
			if(transform.position == onScreenPos)
			{
				transform.Translate(outScreenPos - onScreenPos);
				game.SharedInstance.ChangeMainCamera((int)EObjValue.menu);
			}
		}

		public static bool ShouldAppear()
		{
			// Resets the step to the first goal on every call, whatever the result.
			_tutorialIndex = 0;
			// True only while the second house slot has no workers and the lifetime cash total is
			// below 50.
			return (game.SharedInstance.SharedInventory.houses[(int)EInventoryValues.second_house_index].nr_lucratoriDetin < 1 &&
			        game.SharedInstance.SharedInventory.CapustaTotal < 50);
		}
}
}
