/*
 * Runs the economy of an idle clicking game: grams produced (_marfa), money (_capusta), their
 * lifetime totals, and the arrays of houses, upgrades, hires and achievements. Update produces
 * grams every frame and, unless dealers are stopped, sells them at _capusta_per_marfa money per
 * gram. It also runs three countdowns: a 3-second tick that saves and auto-hires dealers, a banker
 * timer that triggers offers, and an overflow timer that rolls for a short production boost.
 * Purchase methods change counts and balances, then call UpdateCashPerGram and UpdatePerSecValues,
 * which rebuild the derived rates; those rates are never saved. LoadStats calls InitializeData,
 * which replaces all four arrays with default data, before applying saved values read by fixed
 * position from the pipe-separated string that SaveStats writes.
 */
using UnityEngine;

public class Inventory : MonoBehaviour {
	
	//obiectele de tip Houses (case)
	public Houses[] houses;

	//obiectele tip upgrade
	public Upgrade[] upgrades;

	//obiectele tip Hires
	public Hires[] hires;

	//Achivment
	public Achivment[] achivments;



	//tin de ochi cat de curat e
	private float _marfa;
	/// <summary>
	/// Money balance, shown with a $ prefix. Sales and banker offers add to it, and purchases of
	/// houses, workers, upgrades-free hires and dealers subtract from it.
	/// </summary>
	private float _capusta;


	//totalul cumulativ
	private float _marfaTotal;
	/// <summary>
	/// Lifetime money earned. Sales and banker offers raise it and purchases never lower it. Update
	/// checks it against the 1 million, 1 billion and 1 trillion achievement thresholds.
	/// </summary>
	private float _capustaTotal;


	//indicator grame per secunda
	private float _marfa_per_sec;
	//indicator grame vindute per secunda
	private float _marfa_vind_sec;
	//timpul total de joc
	private double total_timp;


	//timpul pana la cumparare master dealer
	private float _time_master_dealer;
	/// <summary>
	/// Seconds until the banker makes an offer. It only drops during the 3-second tick, by 3 per
	/// banker hire level, so it stays at 1800 while hires[2].value is 0.
	/// </summary>
	private float _time_banker;
	/// <summary>
	/// Seconds until the next overflow roll. It is also lowered only by 3 per 3-second tick, so 300
	/// means a roll every 100 ticks, about five minutes.
	/// </summary>
	private float _time_overflow;

	/// <summary>
	/// Money earned per gram sold. InitializeData sets it to 15 and UpdateCashPerGram rebuilds it
	/// from purity. It is not part of the save, so LoadStats recomputes it.
	/// </summary>
	private int _capusta_per_marfa;

	//in cazul in care da cineva stop la vindut meth
	private bool _dealers_stop=false;

	//in caz de Overflow
	private byte _isOverFlow=0;

	//textul cu gaman per sec
	public TextMesh puritatea;
	/// <summary>
	/// Shows how many dealers HireDealers tries to buy on each 3-second tick.
	/// </summary>
	public TextMesh hire_per_sec;

	/// <summary>
	/// Count of distinct house types currently owned. BuyHouse raises it and caps it at 4,
	/// VindeCasa lowers it, and it is saved at field 76.
	/// </summary>
	private int _housesNr;

	//functia get
	public float Capusta{
		// Read-only views of the private balances. Only methods of this class change them.
		get{return _capusta;}
	}
	public float Marfa{
		get{return _marfa;}
	}
	public float CapustaTotal{
		get{return _capustaTotal;}
	}
	public float MarfaTotal{
		get{return _marfaTotal;}
	}

	void Start(){
		// Countdown lengths in seconds. LoadStats later overwrites _time_banker with the saved
		// value, but the 3 s and 300 s countdowns always restart from here.
		_time_master_dealer=3;
		_time_banker=1800;
		_time_overflow=300;
	}

	void Update(){
		//master dealer
		_time_master_dealer -= Time.deltaTime;

		//calculul timpului total dur de la inceputul jocului
		total_timp += Time.deltaTime;

		// 24*3600 is 86400 seconds of accumulated play. total_timp is saved and restored, so the
		// day can be spread over several sessions.
		if(total_timp>=24*3600 && achivments[9].value==0 ){
			game.SharedInstance.gameMenu.UnlockAchivment(9);	
		}
		//nivelul de venit
		if(!_dealers_stop){
			//vindem pana raman 0 grame
			if(_marfa_vind_sec*Time.deltaTime < _marfa){
				// This branch runs when this frame's sale is smaller than the stock. Example: with
				// _marfa_vind_sec at 10 and a 0.02 s frame, 0.2 g leaves stock and 0.2*15 = 3
				// money is added at the default price. Otherwise the else branch sells only what
				// is left (0.1 g at 15 gives 1.5) and sets stock to 0, so selling never drives
				// stock below zero.
				_marfa -= _marfa_vind_sec*Time.deltaTime;
				//ganiti bani
				_capusta  += _marfa_vind_sec*_capusta_per_marfa*Time.deltaTime;
				//crestem castigul cumulativ
				_capustaTotal += _marfa_vind_sec*_capusta_per_marfa*Time.deltaTime;

			}else{
				//ganiti ce mai ramas
				_capusta += _marfa * _capusta_per_marfa;
				//crestem castigul cumulativ
				_capustaTotal += _marfa * _capusta_per_marfa;
				//nu mai raman grame
				_marfa = 0;
			}

			// This chain checks the highest threshold first and unlocks at most one of these
			// achievements per frame. A lower one can only unlock once every higher condition is
			// false.
			if(_capustaTotal>=1000000000000 && achivments[11].value==0){
				game.SharedInstance.gameMenu.UnlockAchivment(11);	
			}else if(_capustaTotal>=1000000000 && achivments[12].value==0){
				game.SharedInstance.gameMenu.UnlockAchivment(12);	
			}else if(_capustaTotal>=1000000 && achivments[7].value==0){
				game.SharedInstance.gameMenu.UnlockAchivment(7);	
			}


		}//end if

		//fabricam meth
		_marfa += _marfa_per_sec * Time.deltaTime;
		// Lifetime grams count automatic production here. MarfaPlus adds click grams to the total,
		// but not the Science bonus.
		_marfaTotal += _marfa_per_sec * Time.deltaTime;

		if(_marfaTotal>=1000000000000 && achivments[10].value==0){
			game.SharedInstance.gameMenu.UnlockAchivment(10);	
		}

		// The value is floored and cast to ulong before N0 formatting, so the display never rounds
		// up: 1234.9 shows as $1,234.
		game.SharedInstance.SharedGameGUI.moneyTXT.text = "$"+((ulong)Mathf.Floor(_capusta)).ToString("N0");
		game.SharedInstance.SharedGameGUI.methTXT.text="G"+((ulong)Mathf.Floor(_marfa)).ToString("N0");

		// The 3-second tick. It drives the banker and overflow timers, the autosave and automatic
		// dealer hiring.
		if(_time_master_dealer<=0){
			_time_master_dealer=3;
			// With one banker hire level, 1800 falls by 3 per tick, so an offer arrives after 600
			// ticks, which is 30 minutes.
			_time_banker -=3*hires[2].value;
			_time_overflow-=3;
			// SaveStats runs before HireDealers, so each save holds the state from before this
			// tick's automatic dealer purchase.
			SaveStats();	
			HireDealers();
		}

		if(_time_banker<=0){
			_time_banker=1800;

			// The menu shows the offer. The player's answer comes back through BankerGetOffer with
			// a percentage.
			game.SharedInstance.gameMenu.BankerMakeOffer();
			game.SharedInstance.SharedGameGUI.ShowMessage(1,"Banker have an offer\nfor you",1.5f,0);
		}
		//overflow
		if(_time_overflow<=0){
			_time_overflow=300;
			// Resets before rolling, so a failed roll still waits another full 300 seconds.
			OverFlowChance();
		}


	} //end update

	public void MarfaPlus(){
		// Grams per click are 1, plus 1 with double click, plus 1% of production per second with
		// Science. Example: both upgrades owned and 500 g/s gives 1+1+0.01*500 = 7 grams.
		_marfa	+= (1+upgrades[0].value +upgrades[11].value*0.01f*_marfa_per_sec);
		// The lifetime total gets only the base and double-click part, 2 grams in the example
		// above, and leaves out the Science share.
		_marfaTotal += 1+upgrades[0].value;

		// The first click during an overflow moves the state from 1 to 2. Because production is
		// multiplied by 1+23*_isOverFlow, this raises the boost from 24x to 47x until StopOverflow
		// resets it.
		if(_isOverFlow==1){
			_isOverFlow=2;
			UpdatePerSecValues();
		}

		// Achievement 13 is the first tap. MarfaVinde checks it as well, so either kind of tap
		// unlocks it.
		if(achivments[13].value==0){
			game.SharedInstance.gameMenu.UnlockAchivment(13);	
		}
		// Unlike Update, this formats _marfa without flooring, so N0 rounds to the nearest gram
		// until the next frame rewrites the text.
		game.SharedInstance.SharedGameGUI.methTXT.text="G"+_marfa.ToString("N0");

	}
	/// <summary>
	/// Sells exactly one gram by hand at the current _capusta_per_marfa price. With less than one
	/// gram in stock nothing is sold, but the first-tap achievement is still checked.
	/// </summary>
	public void MarfaVinde(){
		//marfa=marfa*val% && capusta=capusta*val%
		//inventory-=  500grame  && wallet+=ce primesc
		if(_marfa>=1){
			_marfa--;
			_capusta += _capusta_per_marfa ;
			_capustaTotal += _capusta_per_marfa;

			game.SharedInstance.SharedGameGUI.moneyTXT.text = "$"+_capusta.ToString("N0");
			game.SharedInstance.SharedGameGUI.methTXT.text="G"+_marfa.ToString("N0");
		}

		if(achivments[13].value==0){
			game.SharedInstance.gameMenu.UnlockAchivment(13);	
		}

	}
	//cumpar de catre player
	public bool CumparaVinzator(int quantity){

		//verificam daca e ok la limita
		if(houses[0].nr_lucratoriDetin<(houses[0].max_lucratori*houses[0].nr_case_Detin)){
			//caseste
			houses[0].nr_lucratoriDetin+=quantity;
			//verificam daca depoaiseste
			if(houses[0].nr_lucratoriDetin>(houses[0].max_lucratori*houses[0].nr_case_Detin)){
				// Dealers live in houses[0], whose cap is max_lucratori*nr_case_Detin. If the add
				// overshoots the cap, quantity is cut down to what actually fit. Example: cap
				// 1000, 998 owned, quantity 5 gives 1003, so 3 are removed and 2 are paid for.
				// Nothing is added when the count already sits at the cap. This method does not
				// compare the price with _capusta; HireDealers does that before calling.
				quantity -= (int)(houses[0].nr_lucratoriDetin-(houses[0].max_lucratori*houses[0].nr_case_Detin));
				houses[0].nr_lucratoriDetin=(houses[0].max_lucratori*houses[0].nr_case_Detin);
			}

			// 300000000L means 300 million dealers, which is reachable only after the expand
			// upgrades raise houses[0].nr_case_Detin.
			if(houses[0].nr_lucratoriDetin>=300000000L  && achivments[2].value==0){
				game.SharedInstance.gameMenu.UnlockAchivment(2);	
			}

			//platesc
			_capusta -= houses[0].pretul_1Lucrator*quantity;


			//crestem meth per sec
			if(quantity>=1){
				// Rates are rebuilt only when at least one dealer was actually added.
				UpdatePerSecValues();
			}
			//updatam informatiile despre cash
			foreach(CasaInfo cs in game.SharedInstance.gameMenu.vect_casaInfo){
				// Refreshes every house info panel in the menu with argument 0 so that the dealer
				// counts and prices shown there match.
				cs.UpdateInfo(0);
			}


			return true;
		} //end if
		// Returned when the selling spot was already full. No money changes hands.
		return false;
	}

	/// <summary>
	/// Adds one worker to house index when it is below its cap, charges one worker's price, then
	/// rebuilds purity and rates. UpdateCashPerGram must run first, because UpdatePerSecValues
	/// shows money per second using _capusta_per_marfa. Funds are not checked here; CanBuyWorker
	/// checks both money and capacity.
	/// </summary>
	public bool CumparaLucrator(int index){
		if(houses[index].nr_lucratoriDetin<(houses[index].max_lucratori*houses[index].nr_case_Detin)){
			//caseste
			houses[index].nr_lucratoriDetin+=1;

			//platesc
			_capusta -= houses[index].pretul_1Lucrator;

			//update puritate
			UpdateCashPerGram();
			//crestem meth per sec
			UpdatePerSecValues();

			return true;
		} //end if
		return false;
	} //end 
	//add all workers
	public bool CumparaMaxLucratori(int index){
		// Fills the house to its cap and charges for the gap. Example: a trailer with max 5
		// workers, 2 houses and 3 workers has a gap of 10-3 = 7, so it costs 7*500 = 3500.
		// CanBuyWorkerAll checks that the balance covers this amount.
		if(houses[index].nr_lucratoriDetin<(houses[index].max_lucratori*houses[index].nr_case_Detin)){
			//platesc			
			_capusta -= houses[index].pretul_1Lucrator*(houses[index].max_lucratori*houses[index].nr_case_Detin-houses[index].nr_lucratoriDetin);
			//caseste
			houses[index].nr_lucratoriDetin=houses[index].max_lucratori*houses[index].nr_case_Detin;
			//update puritate
			UpdateCashPerGram();
			//crestem meth per sec
			UpdatePerSecValues();

			return true;
		} //end if
		return false;
	} //end 

	public void BuyHouse(int index){


		// Only the first house of a type takes one of the 4 menu slots and adds a menu page.
		// Further houses of a type already owned take no slot.
		if(houses[index].nr_case_Detin==0){
			if(_housesNr<4){
				_housesNr++;
				game.SharedInstance.gameMenu.AdaugaCasa(houses[index].casaImg,index);
			}else{
				game.SharedInstance.SharedGameGUI.ShowMessage(-1,"No more place\nfor another house.\nSell one",1.5f);
				// Returns before any payment, so a refused purchase costs nothing.
				return;
			}


		}
		// Every house bought is charged, including extra houses of an owned type. Each one raises
		// that type's worker cap by max_lucratori. The balance is not checked here.
		_capusta -=houses[index].pretul_1casa;
		houses[index].nr_case_Detin++;

		// The hint appears only when the first house of this type is bought.
		if(houses[index].nr_case_Detin==1){
			game.SharedInstance.SharedGameGUI.ShowMessage(0,"You just bought\na new house.\nSlide right",2f,-1);
		}



	}

	public float GetCasaPret(int index){
		try {

			// The price of a single house of the type at this index.
			return houses[index].pretul_1casa;
		} catch {
			// Any exception, such as an index outside the array, returns 1000000000 in place of a
			// price.
			return 1000000000;
		}
	}

	public bool CanBuyWorker(int index){
		// Both conditions must hold: the balance covers one worker's price, and the house is below
		// its cap (houses owned times max_lucratori).
		if(_capusta >= houses[index].pretul_1Lucrator && 
		   houses[index].nr_lucratoriDetin < (houses[index].nr_case_Detin * houses[index].max_lucratori) ){
			return true;
		}
		return false;
	}

	public bool CanBuyWorkerAll(int index){
		// The required money is the price of the whole gap. Example: a cap of 10 with 3 workers at
		// 500 each needs at least 3500.
		if(_capusta >= (houses[index].max_lucratori*houses[index].nr_case_Detin-houses[index].nr_lucratoriDetin) * houses[index].pretul_1Lucrator && 
		   houses[index].nr_lucratoriDetin < (houses[index].nr_case_Detin * houses[index].max_lucratori) ){
			return true;
		}
		return false;
	}
	//OverFlowChance
	void OverFlowChance(){
		// The integer overload of Random.Range excludes its upper bound, so val is 0 to 99.
		int val = Random.Range(0,100);
		// Without the Super Chemist, values 0 to 30 succeed, a 31% chance. With hires[3].value at
		// 1 the threshold is 60, a 61% chance.
		if(val <= 30 + 30*hires[3].value){
			_isOverFlow=1;
			// The boost lasts 10 seconds, after which Unity calls StopOverflow by name.
			Invoke("StopOverflow",10);
			game.SharedInstance.gameMenu.OverFlowMode();
			// Rebuilds production with _isOverFlow at 1, which multiplies grams per second by 24.
			UpdatePerSecValues();

			if(achivments[0].value==0){
				game.SharedInstance.gameMenu.UnlockAchivment(0);	
			}
		}//end if

	} //end func
	void StopOverflow(){
		// Sets the state back to 0 from either 1 or 2 and rebuilds rates, which ends the 24x or
		// 47x multiplier. The menu's overflow display is called again.
		_isOverFlow=0;
		game.SharedInstance.gameMenu.OverFlowMode();
		UpdatePerSecValues();
	}

	/// <summary>
	/// Sells all houses of a type and refunds half of what the houses and their workers cost.
	/// Example: 2 trailers with 10 workers return 2000*2*0.5 + 500*10*0.5 = 4500.
	/// </summary>
	public void VindeCasa(int index){
		//platesc toti lucratori
		//vindem cu jumatate pret

		//primesc jumatate pret
		_capusta +=   houses[index].pretul_1casa*houses[index].nr_case_Detin * 0.5f + houses[index].pretul_1Lucrator*houses[index].nr_lucratoriDetin*0.5f;

		// This check runs before the counts are zeroed, because it needs the trailer's worker
		// count.
		if(index == 1 && houses[1].nr_lucratoriDetin>=100 && achivments[3].value==0){
			game.SharedInstance.gameMenu.UnlockAchivment(3);
		}

		//vindem casa
		houses[index].nr_case_Detin = 0;

		//platisem sclavii
		houses[index].nr_lucratoriDetin = 0;
		// Frees the menu slot that BuyHouse counted for this type.
		_housesNr--;


		//updatam
		UpdateCashPerGram();
		// Purity must be recomputed after workers are removed, because a house with no workers no
		// longer counts in the average.
		UpdatePerSecValues();
	}//end func vinde


	//context modificari meth
	public void UpdatePerSecValues(){

		//update meth per sec

		_marfa_per_sec = 0.23f*(
			 houses[1].eficienta* houses[1].nr_lucratoriDetin + houses[2].eficienta* houses[2].nr_lucratoriDetin +
			houses[3].nr_lucratoriDetin*houses[3].eficienta + houses[4].nr_lucratoriDetin*houses[4].eficienta 
			+houses[5].nr_lucratoriDetin*houses[5].eficienta + houses[6].nr_lucratoriDetin*houses[6].eficienta +
			houses[7].nr_lucratoriDetin*houses[7].eficienta + houses[8].nr_lucratoriDetin*houses[8].eficienta +
			houses[9].nr_lucratoriDetin*houses[9].eficienta + houses[10].nr_lucratoriDetin*houses[10].eficienta
			+houses[11].eficienta * houses[11].nr_lucratoriDetin + houses[12].eficienta * houses[12].nr_lucratoriDetin+
			houses[13].eficienta * houses[13].nr_lucratoriDetin + houses[14].eficienta * houses[14].nr_lucratoriDetin+
			houses[15].eficienta * houses[15].nr_lucratoriDetin)*(1+_isOverFlow*23f);


		//update $ per sec  ---->
		_marfa_vind_sec = 0.3f*houses[0].eficienta*houses[0].nr_lucratoriDetin * 
			(1+(upgrades[2].value + upgrades[10].value*2 + upgrades[12].value*3 + upgrades[8].value + upgrades[9].value) *0.1f);

		//miliard per sec
		if(_marfa_vind_sec*_capusta_per_marfa>=1000000000){

			// The outer if/else picks one threshold per call, so at 1e9 money per second or more
			// only achievement 4 is checked here.
			if(achivments[4].value==0){
				game.SharedInstance.gameMenu.UnlockAchivment(4);	
			}
		}else if(_marfa_vind_sec*_capusta_per_marfa>=1000000){
			if(achivments[5].value==0){
				game.SharedInstance.gameMenu.UnlockAchivment(5);	
			}	
			
		}//end if



		// Grams per second are 0.23 times the sum of eficienta*workers over houses 1 to 15, times
		// 1+23*_isOverFlow. Example: 5 trailer workers at eficienta 2 give 0.23*10 = 2.3 g/s,
		// which is the 0.46 g/sec per worker in the trailer description.
		game.SharedInstance.SharedGameGUI.meth_psecTXT.text = "G"+_marfa_per_sec.ToString("N2")+"/sec";
		// The sell rate is 0.3*eficienta*dealers of houses[0], times 1 plus 10% per upgrade
		// weight: u2, u8 and u9 count 1, u10 counts 2 and u12 counts 3. Example: 100 dealers with
		// Mathematics and Goatee sell 0.3*100*1.2 = 36 g/s. The money rate shown is that rate
		// times _capusta_per_marfa. Update limits real sales to the stock on hand.
		game.SharedInstance.SharedGameGUI.cash_psecTXT.text = "$"+((_marfa_vind_sec*_capusta_per_marfa).ToString("N2"))+"/sec";

	}


	//updatam puritatea
	void UpdateCashPerGram(){

		// Averages the purity of houses that have workers. Example: a trailer (0.21) and a house
		// (0.34) both staffed give ct 0.55 and nr_h 2, an average of 0.275.
		float ct=0;
		byte nr_h=0;
		// Starts at 1 to leave out the selling spot, houses[0], whose puritatea is 0.
		for(int i=1;i<houses.Length;i++){
			if(houses[i].nr_lucratoriDetin>0){
				ct+=houses[i].puritatea;
				nr_h++;
			}
		}

		//calculul puritatii
		if(nr_h!=0)
			_capusta_per_marfa =(int)( (ct*100/nr_h)+ 
				(upgrades[5].value+upgrades[6].value+upgrades[7].value+upgrades[14].value+hires[3].value*30)*5+1) ;
		else
			_capusta_per_marfa = 14+(upgrades[5].value+upgrades[6].value+upgrades[7].value+upgrades[14].value)*5+1 ;

		// With workers, the price is (int)(average*100 + (u5+u6+u7+u14+30*h3)*5 + 1). The example
		// above with purify 1 gives 27.5+5+1 = 33.5, which is truncated to 33. With no workers it
		// is 14 + purify upgrades*5 + 1, which is 15 at the start. The Super Chemist's extra 150
		// applies only when some house has workers. The label shows the value followed by %.
		if(puritatea!=null){
			puritatea.text = string.Format("{0}%",_capusta_per_marfa);
		}
	}//end func

	/// <summary>
	/// The roll is taken on every call but is used only when the upgrade is not yet owned.
	/// </summary>
	public bool BuyUpgrade(int index){
		int val = Random.Range(0,100);
		//daca nu e upgradat buy
		if(upgrades[index].value == 0){
			// The price is taken from grams, not from money, and it is taken before the roll, so a
			// failed attempt still costs the full price.
			_marfa -= upgrades[index].price;

			//sansa 
			if(val <= upgrades[index].chance){

				//messaj success
				game.SharedInstance.SharedGameGUI.ShowMessage(1,"Success",1f);

				//aculizam
				upgrades[index].value = 1;

				//upgrades act
				//update include: meth per sec, meth per gram, costa per meth
				if(index == 1){ //extinde locul in 
					
					// Dealer capacity is max_lucratori (1000) times houses[0].nr_case_Detin, so
					// expand 1 gives 4000 dealers.
					houses[0].nr_case_Detin=4;
					
				}else if(index == 3){
					
					// Expand 2 sets capacity to 1000*500 = 500000.
					houses[0].nr_case_Detin=500;
					
					
				}else if(index == 4){
					
					// Expand 3 sets capacity to 1000*500000 = 500 million.
					houses[0].nr_case_Detin=500000;
					
				}else if(index == 13){
					// A new World sets capacity to 999,999,000. These values are assigned, not
					// added, so buying a smaller expansion after a larger one lowers the cap.
					houses[0].nr_case_Detin=999999;
				}else if(index == 5 || index == 6 || index ==7 || index ==14){
					
					//update pretul cashulu camai
					UpdateCashPerGram();
					// The purity upgrades change the price per gram, so the money-per-second
					// display needs both rebuilds, in this order.
					UpdatePerSecValues();
					
				}else if(index == 2 || index == 10 || index ==8 || index ==9 || index ==12){

					// The sales upgrades enter only the sell-rate formula.
					UpdatePerSecValues();
					
				}else if(index == 0){
					//succes de dezblocat
					if(achivments[8].value==0){
						// Science (11) and the dealer multipliers (15 to 17) need no rebuild here,
						// because MarfaPlus and HireDealers read their values each time they run.
						game.SharedInstance.gameMenu.UnlockAchivment(8);	
					}
				}


				return true;
			}else{
				//eestie
				game.SharedInstance.SharedGameGUI.ShowMessage(-1,"Failure",1f);
				// Each failure raises the chance by 5. A 50 chance becomes 55, so the odds move
				// from 51% toward certainty.
				upgrades[index].chance+=5;
			}


		}
		// Returned when the roll fails or the upgrade is already owned. Nothing is charged in the
		// second case.
		return false;
	}

	//hire the dealers
	void HireDealers(){
		// The Master Dealer count is doubled by each of Super Dealer, Slave Trader and Puppeteer.
		// Example: 2 hires with two of them owned gives 2*2*2*1 = 8 dealers per tick.
		int dealers = hires[0].value*(1+upgrades[15].value)*(1+upgrades[16].value)*(1+upgrades[17].value);
		// Buys only if the balance covers all of them. CumparaVinzator then clamps the count to
		// capacity and charges only for those added.
		if(_capusta >= houses[0].pretul_1Lucrator*dealers)
			CumparaVinzator(dealers);
		// The label is updated on every tick, even when nothing was bought.
		hire_per_sec.text = dealers.ToString()+"- every 3 s.";
	}//end func


	public void StopDealers(){
		// Toggles the flag. While it is set, Update skips selling, but production continues, so
		// stock builds up.
		_dealers_stop = !_dealers_stop;

		game.SharedInstance.gameMenu.StopWorkers();
		// Refreshes the per-second labels. The rates themselves do not depend on the flag.
		UpdatePerSecValues();
	}

	public void BuyHires(int index){
		if(index == 0){ //vinzatorii

			// Master Dealer can be bought again and again. Each purchase charges the price and
			// adds one level, which HireDealers multiplies.
			_capusta -= hires[0].price;
			hires[0].value++;

			if(hires[0].value == 1){
				game.SharedInstance.SharedGameGUI.ShowMessage(0,"You just hired someone\nslide right to see him",3,-1);
			}

		}else{//restul


			// Every other hire is a one-time purchase. Buying it again charges nothing, but
			// ActivateHired still runs below.
			if(hires[index].value == 0){
				hires[index].value = 1;
				_capusta -= hires[index].price;

				// The last argument sets which way the message tells the player to slide.
				if(index>1){
					game.SharedInstance.SharedGameGUI.ShowMessage(0,"You just hired someone\nslide left to see him",3,1);
				}else{
					game.SharedInstance.SharedGameGUI.ShowMessage(0,"You just hired someone\nslide right to see him",3,-1);
				}

				
			}
		}

		game.SharedInstance.gameMenu.ActivateHired(index);
		// Rebuilt because the Super Chemist adds 30*5 to the price per gram.
		UpdateCashPerGram();
	}//end func

	//ajunge ofata de la banker
	public void BankerGetOffer(int percent){

		// Adds a percentage of current cash to both the balance and the lifetime total. Example:
		// 1,000,000 at 20 gives 200,000.
		float offer = _capusta*(percent/100f);

		_capusta+=offer;
		_capustaTotal+=offer;

		//trebuie sa astepti pentru o oferta noua
		if(percent == 0){
			// Shows the remaining banker time in whole minutes. Right after a reset, 1800/60 gives
			// 30.
			game.SharedInstance.SharedGameGUI.ShowMessage(0,"Wait "+ Mathf.RoundToInt(_time_banker/60f).ToString() + " minutes\nfor next offer",2f);
		}
	}



	//Save and LOAD
	public void SaveStats(){

		// Field layout when split on '|': 0 is "m&c", 1 to 5 are the balances and play time, 6 is
		// "c", 7 to 28 are house and worker counts for houses 0 to 10, 29 is "u", 30 to 47 are the
		// 18 upgrades, 48 is "a", 49 to 63 are the 15 achievements, 64 is "h" and 65 to 69 are the
		// 5 hires. LoadStats reads these exact positions.
		string gameStats ="m&c|"+ _marfa.ToString()+"|"+_marfaTotal.ToString()+ "|"+_capusta.ToString() + "|"+ _capustaTotal.ToString()+ "|"+total_timp.ToString()+"|c|"
			+ houses[0].nr_case_Detin.ToString() + "|"+ houses[0].nr_lucratoriDetin.ToString()+"|"+ houses[1].nr_case_Detin.ToString()+ "|"+ houses[1].nr_lucratoriDetin.ToString()
				+"|"+ houses[2].nr_case_Detin.ToString() + "|"+ houses[2].nr_lucratoriDetin.ToString()+"|"+ houses[3].nr_case_Detin.ToString()+ "|"+ houses[3].nr_lucratoriDetin.ToString()
				+"|"+ houses[4].nr_case_Detin.ToString() + "|"+ houses[4].nr_lucratoriDetin.ToString()+"|"+ houses[5].nr_case_Detin.ToString()+ "|"+ houses[5].nr_lucratoriDetin.ToString()
				+"|"+ houses[6].nr_case_Detin.ToString() + "|"+ houses[6].nr_lucratoriDetin.ToString()+"|"+ houses[7].nr_case_Detin.ToString()+ "|"+ houses[7].nr_lucratoriDetin.ToString()
				+"|"+ houses[8].nr_case_Detin.ToString() + "|"+ houses[8].nr_lucratoriDetin.ToString()+"|"+ houses[9].nr_case_Detin.ToString()+ "|"+ houses[9].nr_lucratoriDetin.ToString()
				+"|"+ houses[10].nr_case_Detin.ToString() + "|"+ houses[10].nr_lucratoriDetin.ToString()+
			//upgrades
				"|u|"+upgrades[0].value.ToString()+"|"+upgrades[1].value.ToString()+"|"+upgrades[2].value.ToString()+"|"+upgrades[3].value.ToString()+"|"+upgrades[4].value.ToString()
					+"|"+upgrades[5].value.ToString()+"|"+upgrades[6].value.ToString()+"|"+upgrades[7].value.ToString()+"|"+upgrades[8].value.ToString()+"|"+upgrades[9].value.ToString()
					+"|"+upgrades[10].value.ToString()+"|"+upgrades[11].value.ToString()+"|"+upgrades[12].value.ToString()+"|" +upgrades[13].value.ToString()+ "|" +upgrades[14].value.ToString()
					+"|"+upgrades[15].value.ToString()+"|"+upgrades[16].value.ToString()+"|"+upgrades[17].value.ToString()+
				//achivment
				"|a|"+achivments[0].value.ToString()+"|"+achivments[1].value.ToString()+"|"+achivments[2].value.ToString()+"|"+achivments[3].value.ToString()+"|"+achivments[4].value.ToString()
					+"|"+achivments[5].value.ToString()+"|"+achivments[6].value.ToString()+"|"+achivments[7].value.ToString()+"|"+achivments[8].value.ToString()+"|"+achivments[9].value.ToString()
					+"|"+achivments[10].value.ToString()+"|"+achivments[11].value.ToString()+"|"+achivments[12].value.ToString()+"|" +achivments[13].value.ToString()+ "|" +achivments[14].value.ToString()+
				//angajati
				"|h|"+hires[0].value.ToString()+"|"+hires[1].value.ToString()+"|"+hires[2].value.ToString()+"|"+hires[3].value.ToString()+"|"+hires[4].value.ToString();


		// The menu appends its own house data here. LoadStats reads _housesNr at 76 and
		// _time_banker at 77, so this appended part must fill positions 70 to 75.
		game.SharedInstance.gameMenu.SaveHouses(ref gameStats);

		// These are positions 76 and 77, then the music and sound flags.
		gameStats += "|"+_housesNr.ToString()+"|"+_time_banker.ToString()+"|"+game.SharedInstance.game_settings.isMusic.ToString()+"|"+game.SharedInstance.game_settings.isSound.ToString();
		game.SharedInstance.SaveGame(ref gameStats);

	}//

	public void LoadStats(ref string[] values){

		// Resets every array and the price per gram to defaults, so a missing save leaves a fresh
		// game.
		InitializeData();

		if(values==null){
			return;
		}
					
		//converting from string to float / long

		_marfa =  System.Convert.ToSingle(values[1]);
		_marfaTotal =  System.Convert.ToSingle(values[2]);
		_capusta =  System.Convert.ToSingle(values[3]);
		_capustaTotal =  System.Convert.ToSingle(values[4]);
		total_timp = System.Convert.ToSingle(values[5]);
		

		// The menu reads its own part of the save before the loop below asks it to place houses.
		game.SharedInstance.gameMenu.LoadHouseArrayOrd(ref values);	
		
		for(int i =0;i<11;i++){
			// Each house takes two consecutive fields starting at 7: house i uses 7+2i for houses
			// and 8+2i for workers, so house 10 uses 27 and 28.
			houses[i].nr_case_Detin =  System.Convert.ToInt64(values[7+2*i]);
			houses[i].nr_lucratoriDetin =  System.Convert.ToInt64(values[8+2*i]);
			
			//checking if houses are sold ;at least one
			if(houses[i].nr_case_Detin>0){
				// Only types with at least one house get a menu page, matching what BuyHouse
				// created.
				game.SharedInstance.gameMenu.LoadHouses(i,houses[i].casaImg, houses[i].lucratorImg,houses[i].nr_lucratoriDetin);
			}
		}
		//Upgrades
		for(int i =0;i<18;i++){
			// Upgrades start at 30, right after the "u" marker at 29.
			upgrades[i].value =  System.Convert.ToInt32(values[30+i]);

			//checking if needs to create new upgrades
			if(upgrades[i].value>=1){
				game.SharedInstance.gameMenu.LoadUpgrade(i);
			} 
		}
		
		//Achivment
		for(int i =0;i<15;i++){
			// Achievements start at 49, right after the "a" marker at 48.
			achivments[i].value =  System.Convert.ToInt32(values[49+i]);
			
			//checking if needs to create new upgrade
			if(achivments[i].value>=1){
				game.SharedInstance.gameMenu.LoadAchievement(i);
			} 
			
		}


		for(int i=0;i<5;i++){
			// Hires start at 65, right after the "h" marker at 64.
			hires[i].value =  System.Convert.ToInt32(values[65+i]);
			
			if(hires[i].value>=1){
				game.SharedInstance.gameMenu.ActivateHired(i);
			}
		}
		_housesNr =  System.Convert.ToInt32(values[76]);
		_time_banker =  System.Convert.ToSingle(values[77]);

		//call update 
		UpdateCashPerGram();
		// Derived rates are not stored, so they are rebuilt from the loaded counts, purity first.
		UpdatePerSecValues();


	    //adding achievement load game
		if(achivments[1].value==0){
			
			// Unlocks the loaded-game achievement the first time a save is applied. The null
			// return above skips it for a fresh game.
			game.SharedInstance.gameMenu.UnlockAchivment(1);	
		}

	}


	/// <summary>
	/// Fills in the default game data: the price per gram, 16 house types, 18 upgrades, 5 hires and
	/// 15 achievement descriptions. Each description's g/sec figure equals 0.23*eficienta, the
	/// production factor in UpdatePerSecValues.
	/// </summary>
	void InitializeData(){

		//valuarea de la intiuri
		_capusta_per_marfa=15;
			//initilizam casele cu noile qua
			houses = new Houses[16];
			
			//treiler
			houses[1].nr_case_Detin=0;
			houses[1].nr_lucratoriDetin=0;
			
			houses[1].max_lucratori=5;
			houses[1].pretul_1Lucrator=500;
			houses[1].pretul_1casa=2000;
			// puritatea is a fraction. UpdateCashPerGram multiplies the average by 100, so 0.21
			// means 21%.
			houses[1].puritatea = 0.21f;
			// 0.23*2 = 0.46 g/sec per worker, as the description says.
			houses[1].eficienta = 2;
			houses[1].casaImg = Resources.Load <Sprite> ("Images/Casele/treiler");
			houses[1].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/crackhead");
			
			houses[1].denumireaCasei = "Trailer";
			houses[1].descrierea ="Support 5 workers\n" +
				              "1 worker make:\n*0.46 g/sec\n*21% purity";

			
			
			//cafeneua
			houses[2].nr_case_Detin=0;
			houses[2].nr_lucratoriDetin=0;
			
			houses[2].max_lucratori=10;
			houses[2].pretul_1Lucrator=5000;
			houses[2].pretul_1casa=100000;
			houses[2].puritatea = 0.34f;
			// 0.23*22 = 5.06 g/sec.
			houses[2].eficienta = 22;
			houses[2].casaImg = Resources.Load <Sprite> ("Images/Casele/cafe");
			houses[2].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/nerd");
			
			houses[2].denumireaCasei = "House";
			houses[2].descrierea ="Support 10 workers\n" +
				              "1 worker make:\n*5.06 g/sec\n*34% purity";
			
			
			//facility
			houses[3].nr_case_Detin=0;
			houses[3].nr_lucratoriDetin=0;
			
			houses[3].max_lucratori=30;
			houses[3].pretul_1Lucrator=50000;
			houses[3].pretul_1casa=1000000;
			houses[3].puritatea = 0.38f;
			// 0.23*69 = 15.87 g/sec.
			houses[3].eficienta = 69;
			houses[3].casaImg = Resources.Load <Sprite> ("Images/Casele/facility");
			houses[3].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/chemist");
			
			houses[3].denumireaCasei = "Facility";
			houses[3].descrierea ="Support 30 workers\n" +
				              "1 worker make:\n*15.87 g/sec\n*38% purity";
			
			
			//Versaille
			houses[4].nr_case_Detin=0;
			houses[4].nr_lucratoriDetin=0;
			
			houses[4].max_lucratori=40;
			houses[4].pretul_1Lucrator=50000;
			houses[4].pretul_1casa=30000000;
			houses[4].puritatea = 0.40f;
			// 0.23*416 = 95.68 g/sec.
			houses[4].eficienta = 416;
			houses[4].casaImg = Resources.Load <Sprite> ("Images/Casele/pliaj");
			houses[4].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/indian");
			
			houses[4].denumireaCasei = "Island";
			houses[4].descrierea ="Support 40 workers\n" +
				              "1 worker make:\n*95.68 g/sec\n*40% purity";
			
			
			
			//louvrae
			houses[5].nr_case_Detin=0;
			houses[5].nr_lucratoriDetin=0;
			
			houses[5].max_lucratori=45;
			houses[5].pretul_1Lucrator=90000;
			houses[5].pretul_1casa=100000000;
			houses[5].puritatea = 0.44f;
			// 0.23*760 = 174.8 g/sec.
			houses[5].eficienta = 760;
			houses[5].casaImg = Resources.Load <Sprite> ("Images/Casele/lab");
			houses[5].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/slave");
			
			houses[5].denumireaCasei = "Hideout";
			houses[5].descrierea ="Support 45 workers\n" +
				              "1 worker make:\n*174.8 g/sec\n*44% purity";
			
			//desi mexic
			houses[6].nr_case_Detin=0;
			houses[6].nr_lucratoriDetin=0;
			
			houses[6].max_lucratori=100;
			houses[6].pretul_1Lucrator=500000;
			houses[6].pretul_1casa=2000000000;
			houses[6].puritatea = 0.45f;
			// 0.23*3910 = 899.3 g/sec.
			houses[6].eficienta = 3910;
			houses[6].casaImg = Resources.Load <Sprite> ("Images/Casele/china");
			houses[6].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/chinese");
			
			houses[6].denumireaCasei = "China";
			houses[6].descrierea ="Support 100 workers\n" +
				              "1 worker make:\n*899.3 g/sec\n*45% purity";


			//moon
			houses[7].nr_case_Detin=0;
			houses[7].nr_lucratoriDetin=0;
			
			houses[7].max_lucratori=50;
			houses[7].pretul_1Lucrator=50000000;
			houses[7].pretul_1casa=50000000000L;
			houses[7].puritatea = 0.51f;
			// 0.23*122800 = 28244 g/sec.
			houses[7].eficienta = 122800;
			houses[7].casaImg = Resources.Load <Sprite> ("Images/Casele/moon");
			houses[7].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/astroman");
			
			houses[7].denumireaCasei = "Moon";
			houses[7].descrierea ="Support 50 workers\n" +
				              "1 worker make:\n*28244 g/sec\n*51% purity";
			

			//star die
			houses[8].nr_case_Detin=0;
			houses[8].nr_lucratoriDetin=0;
			
			houses[8].max_lucratori=100;
			houses[8].pretul_1Lucrator=50000000000L;
			houses[8].pretul_1casa=9000000000000L;
			houses[8].puritatea = 0.62f;
			// 0.23*9150000 = 2104500 g/sec.
			houses[8].eficienta = 9150000;
			houses[8].casaImg = Resources.Load <Sprite> ("Images/Casele/methstar");
			houses[8].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/methtrooper");
			
			houses[8].denumireaCasei = "Meth star";
			houses[8].descrierea ="Support 100 workers\n" +
				              "1 worker make:\n*2104500 g/sec\n*62% purity";
			
			//planet
			houses[9].nr_case_Detin=0;
			houses[9].nr_lucratoriDetin=0;
			
			houses[9].max_lucratori=200;
			houses[9].pretul_1Lucrator=100;
			houses[9].pretul_1casa=45000000000000L;
			houses[9].puritatea = 0.76f;
			// 0.23*13000000 = 2990000 g/sec.
			houses[9].eficienta = 13000000;
			houses[9].casaImg = Resources.Load <Sprite> ("Images/Casele/planet");
			houses[9].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/farmer");
			
			houses[9].denumireaCasei = "Planet of meth";
			houses[9].descrierea ="Support 200 workers\n" +
				              "1 worker make:\n*2990000 g/sec\n*76% purity";
			
			//sun
			houses[10].nr_case_Detin=0;
			houses[10].nr_lucratoriDetin=0;
			
			houses[10].max_lucratori=1;
			houses[10].pretul_1Lucrator=50000000000L;
			houses[10].pretul_1casa=99000000000000L;
			houses[10].puritatea = 0.89f;
			// 0.23*5200000000 = 1196000000 g/sec. Houses 11 to 15 use the same efficiency, so they
			// differ only in cap, prices and purity.
			houses[10].eficienta = 5200000000L;
			houses[10].casaImg = Resources.Load <Sprite> ("Images/Casele/sun2");
			houses[10].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/core");
			
			houses[10].denumireaCasei = "An actual star";
			houses[10].descrierea ="Support 1 meth core\n" +
				              "1 core make:\n*1196000000 g/sec\n*89% purity";


		//*mexican cores
			houses[11].nr_case_Detin=0;
			houses[11].nr_lucratoriDetin=0;
			
			houses[11].max_lucratori=10;
			houses[11].pretul_1Lucrator=15000000000L;
			houses[11].pretul_1casa=99000000000000L;
			houses[11].puritatea = 0.99f;
			houses[11].eficienta = 5200000000L;
			houses[11].casaImg = Resources.Load <Sprite> ("Images/Casele/mexic");
			houses[11].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/mexicanti");
			
			houses[11].denumireaCasei = "Mexic";
			houses[11].descrierea ="Support 10 Mexican core\n" +
				              "1 core make:\n*1196000000 g/sec\n*89% purity";

		//*cores of mountain
			houses[12].nr_case_Detin=0;
			houses[12].nr_lucratoriDetin=0;
			
			houses[12].max_lucratori=15;
			houses[12].pretul_1Lucrator=150000000000000L;
			houses[12].pretul_1casa=9999000000000000L;
			// Purity above 1 gives more than 100 from this house toward the average in
			// UpdateCashPerGram.
			houses[12].puritatea = 1.09f;
			houses[12].eficienta = 5200000000L;
			houses[12].casaImg = Resources.Load <Sprite> ("Images/Casele/munti");
			houses[12].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/alpinisti");
			
			houses[12].denumireaCasei = "Mountains";
			houses[12].descrierea ="Support 15 alpinist core\n" +
				              "1 core make:\n*1196000000 g/sec\n*89% purity";

		//*Ocean
			houses[13].nr_case_Detin=0;
			houses[13].nr_lucratoriDetin=0;
			
			houses[13].max_lucratori=20;
			houses[13].pretul_1Lucrator=1500000000099L;
			houses[13].pretul_1casa=99999000000000000L;
			houses[13].puritatea = 1.15f;
			houses[13].eficienta = 5200000000L;
			houses[13].casaImg = Resources.Load <Sprite> ("Images/Casele/ocean");
			houses[13].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/scandru");
			
			houses[13].denumireaCasei = "Ocean";
			houses[13].descrierea ="Support 20 core\n" +
				              "1 core make:\n*1196000000 g/sec\n*89% purity";

		//*naves cosmice
			houses[14].nr_case_Detin=0;
			houses[14].nr_lucratoriDetin=0;
			
			houses[14].max_lucratori=10;
			houses[14].pretul_1Lucrator=100;
			houses[14].pretul_1casa=99000000000000L;
			houses[14].puritatea = 1.25f;
			houses[14].eficienta = 5200000000L;
			houses[14].casaImg = Resources.Load <Sprite> ("Images/Casele/naveCosmice");
			houses[14].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/inoplaniteani");
			
			houses[14].denumireaCasei = "Ozene";
			houses[14].descrierea ="Support 10 allience core\n" +
				              "1 core make:\n*1196000000 g/sec\n*125% purity";


		//*planet ozen
			houses[15].nr_case_Detin=0;
			houses[15].nr_lucratoriDetin=0;
			
			houses[15].max_lucratori=13;
			houses[15].pretul_1Lucrator=1300000;
			houses[15].pretul_1casa=99000000000000L;
			houses[15].puritatea = 1.3f;
			houses[15].eficienta = 5200000000L;
			houses[15].casaImg = Resources.Load <Sprite> ("Images/Casele/ozene");
			houses[15].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/extraterestri");
				
			houses[15].denumireaCasei = "An actual star";
			houses[15].descrierea ="Support 13 meth core\n" +
				              "1 core make:\n*1196000000 g/sec\n*130% purity";
			
			//lcoul de vanzare
			houses[0].nr_case_Detin=1;//ofer cu deafault
			// houses[0] is the selling spot. It starts with one "house", so the dealer cap is
			// 1000*1 = 1000 until an expand upgrade replaces nr_case_Detin.
			houses[0].nr_lucratoriDetin=0;
			
			houses[0].max_lucratori=1000;
			// Each dealer costs 1000, the price CumparaVinzator and HireDealers multiply by the
			// count.
			houses[0].pretul_1Lucrator=1000;
			houses[0].pretul_1casa=2000;
			houses[0].puritatea = 0;
			// With eficienta 1, each dealer sells 0.3 g/s before sales upgrades.
			houses[0].eficienta = 1;
			houses[0].casaImg = Resources.Load <Sprite> ("Images/Casele/street");
			houses[0].lucratorImg = Resources.LoadAll <Sprite> ("Images/Lucratori/dealer");

		//initilizam upgraduri
		
		upgrades = new Upgrade[18];
		
		upgrades[0].name = "double click";  //x2g per click
		upgrades[0].price =50;
		// chance is the roll threshold in BuyUpgrade: a value from 0 to 99 at or below it
		// succeeds, so 100 always succeeds.
		upgrades[0].chance =100;
		upgrades[0].value = 0;
		upgrades[0].description = "1 click gives 2 grams";
		
		upgrades[1].name = "expand 1";
		upgrades[1].price =20000;
		upgrades[1].chance =50;
		upgrades[1].value = 0;
			
		upgrades[1].description = "expand teritory \nto 4000 dealers";
		
		upgrades[2].name = "Mathematics";//
		upgrades[2].price =40000;
		upgrades[2].chance =100;
		upgrades[2].value = 0;
		upgrades[2].description = "increase profit by 10%";

		upgrades[3].name = "expand 2";
		upgrades[3].price =500000;
		upgrades[3].chance =20;
		upgrades[3].value = 0;
			
		upgrades[3].description = "expand teritory \nto 500000 dealers";
		
		upgrades[4].name = "expand 3";
		// 600*100000 = 60,000,000, in int arithmetic.
		upgrades[4].price =600*100000;
		upgrades[4].chance =10;
		upgrades[4].value = 0;
			
		upgrades[4].description = "expand teritory \nto 500000000 dealers";

		upgrades[5].name = "purify 1";
		upgrades[5].price =100000;
		upgrades[5].chance =75;
		upgrades[5].value = 0;
			
		upgrades[5].description = "Increase purity by 5%";
		
		

		upgrades[6].name = "purify 2";
		upgrades[6].price =10000000;
		upgrades[6].chance =50;
		upgrades[6].value = 0;

		upgrades[6].description = "Increase purity by 5%";
		
		upgrades[7].name = "purify 3";
		// Long integer arithmetic: 1,600,000,000,000/1200 truncates to 1,333,333,333.
		upgrades[7].price =1600000L*1000000/1200;
		upgrades[7].chance =25;
		upgrades[7].value = 0;
		
		upgrades[7].description = "Increase purity by 5%";

		//global upgrades
		upgrades[8].name = "Goatee";
		// 100000*16 = 1,600,000.
		upgrades[8].price =100000*16;
		upgrades[8].chance =100;
		upgrades[8].value = 0;

		upgrades[8].description = "Dealer sell rate +10%";

		upgrades[9].name = "Secret ingredient";
		upgrades[9].price =32000000;
		upgrades[9].chance =75;
		upgrades[9].value = 0;
		
		upgrades[9].description = "Dealer sell rate +10%";

		upgrades[10].name = "Politician";
		upgrades[10].price =100000000;
		upgrades[10].chance =50;
		upgrades[10].value = 0;
		
		upgrades[10].description = "Dealer sell rate +20%";

		upgrades[11].name = "Science"; //+1 % * g_s
		upgrades[11].price =300000;
		upgrades[11].chance =50;
		upgrades[11].value = 0;
		
		upgrades[11].description = "Each clicks earn \n1% of curent g/sec";

		upgrades[12].name = "Diplomat";
		upgrades[12].price =999999999999L;
		upgrades[12].chance =20;
		upgrades[12].value = 0;
		
		upgrades[12].description = "Dealer sell rate +30%";

		//nave spatiale
		upgrades[13].name = "A new World";
		upgrades[13].price = 7000000000000L;
		upgrades[13].chance = 9;
		upgrades[13].value = 0;
		
		upgrades[13].description = "Increases max dealers a lot";

		//Upgrade Star
		upgrades[14].name = "Dark Matter";
		upgrades[14].price = 11111111111111L;
		upgrades[14].chance = 11;
		upgrades[14].value = 0;
			
		upgrades[14].description = "Increase purity by 5%";


		upgrades[15].name = "Super Dealer"; 
		upgrades[15].price = 10000000000L;
		upgrades[15].chance = 75;
		upgrades[15].value = 0;

		upgrades[15].description = "Hires dealers twice";
		
		upgrades[16].name = "Slave Trader"; 
		upgrades[16].price = 3000000000000L;
		upgrades[16].chance = 40;
		upgrades[16].value = 0;

		upgrades[16].description = "Hires dealers twice";

		upgrades[17].name = "Puppeteer"; 
		upgrades[17].price = 40000000000000L;
		upgrades[17].chance = 15;
		upgrades[17].value = 0;

		upgrades[17].description = "Hires dealers twice";



		// value is the hire level. Index 0 grows with each purchase, and the others stay at 0 or
		// 1.
		hires = new Hires[5];
		
		hires[0].name = "Master Dealer";
		hires[0].description = "Hires 1 dealer \nevery 3 seconds";
		hires[0].price = 500000;
		hires[0].value = 0;
		hires[0].required_achivements = 0;
		hires[0].message = "Need more meth";
		
		hires[1].name = "Corrupt cop";
		hires[1].description = "Freezes dealers at your will";
		hires[1].price = 500000000;
		hires[1].value = 0;
		// Achievement thresholds for the hires, kept with the hire data for the menu.
		hires[1].required_achivements = 5;
		hires[1].message = "For your money,\nI am your dog";
		
		hires[2].name = "Banker";
		hires[2].description = "Invests your money.\nGives you an offer \nevery 30 min";
		hires[2].price = 500000000000L;
		hires[2].value = 0;
		hires[2].required_achivements = 10;
		
		hires[3].name = "Super Chemist"; // overflow mode
		hires[3].description = "Increases purity a lot\nand chance for overflow";
		hires[3].price = 28000000000000L;
		hires[3].value = 0;
		hires[3].required_achivements = 13;
		hires[3].message = "I have the \ncorect formula";
		
		hires[4].name = "Master Chef";
		hires[4].description = "Gives option to buy all";
		hires[4].price = 1500000000;
		hires[4].value = 0;
		hires[4].required_achivements = 7;
        hires[4].message = "...You heared about \nsecret achievements?";

			//initilizam achievement
			achivments = new Achivment[15];
			
			//primul achievment cu 1 overflow
			achivments[0].description = "Achived 1 overflow";
			
			// Array positions are the achievement ids passed to UnlockAchivment elsewhere in this
			// class, for example 9 for one day played and 13 for the first tap.
			achivments[1].description = "Loaded 1 time the game";
			achivments[2].description = "Achieved dealers more\n then 300 milion";
			
			achivments[3].description = "Sold out trailer with\n more then 100 workers";
			achivments[4].description = "Make a bilion $ per sec";

			achivments[5].description = "Make a milion $ per sec";
			
			achivments[6].description = "shared on facebook";

			
			achivments[7].description = "made a total of \n1 milion $";
			
			achivments[8].description = "got double click upgrade";
			
			achivments[9].description = "played 1 day";
			
			achivments[10].description = "made a total of 1 trilion meth";
			achivments[11].description = "made a total of 1 trilion $";
			achivments[12].description = "made a total of 1 bilion $";
			
			achivments[13].description = "you first tap in game";
			
			achivments[14].description = "invited 3 friends";

	}//end func


}//end clas
