/*
 * Fills this TextMesh with one figure about the house at casa_index in the shared inventory,
 * picked by infoType. OnEnable caches the mesh and refreshes it at once. Any failure while
 * reading, such as a bad index, blanks the text.
 */
using UnityEngine;

[RequireComponent (typeof (TextMesh))]
public class CasaInfo : MonoBehaviour {
	
	public int casa_index;
	
	public InfoType infoType;
	
	private TextMesh _ref_textMesh;
		
	public CasaInfo() {
		
		
	}
	
	void Start () {
		
				
	}

	void Update () {
		
		
	}
	
	void OnEnable () {
		
		_ref_textMesh = GetComponent<TextMesh>();
		
		UpdateInfo(-1);
		
	}

	public void UpdateInfo(int code) {
		
		// A negative code refreshes every label; otherwise only the label whose casa_index equals
		// code is rewritten.
		if (code == casa_index || code < 0) {
		
			if (infoType.Equals(InfoType.casaNr)) {
				
				
				try {
					_ref_textMesh.text = game.SharedInstance.SharedInventory.houses[casa_index].nr_case_Detin.ToString();
				}
				catch {
					_ref_textMesh.text = string.Empty;
				}
			}
			else if (infoType.Equals(InfoType.lucratorPret)) {
				
				
				try {
					_ref_textMesh.text = '$' + game.SharedInstance.SharedInventory.houses[casa_index].pretul_1Lucrator.ToString();
				}
				catch {
					_ref_textMesh.text = string.Empty;
				}
			}
			else if (infoType.Equals(InfoType.lucratorNr)) {
				
				try {
					_ref_textMesh.text = game.SharedInstance.SharedInventory.houses[casa_index].nr_lucratoriDetin.ToString();
					// Appends the capacity, which is max_lucratori times the houses held: 3 held,
					// max 5 and 2 houses shows "3/10".
					_ref_textMesh.text += '/' + 
						(game.SharedInstance.SharedInventory.houses[casa_index].max_lucratori * game.SharedInstance.SharedInventory.houses[casa_index].nr_case_Detin).ToString();
				}
				catch {
					_ref_textMesh.text = string.Empty;
				}
			}
		}
	}
}
