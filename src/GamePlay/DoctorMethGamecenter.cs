/*
 * Holds two display flags and static achievement, score and score-view calls whose bodies are
 * empty, so calls return without effect.
 */
using UnityEngine;

public class DoctorMethGamecenter : MonoBehaviour {
	
	private bool showAcievementBanner = true;
	
	private bool showConnectionMsg = true;
	
	public DoctorMethGamecenter() {}	
	
	void Start () {
	
		
		
	}

	void Update () {
	
		
	}

	public static void Achievement(string name, double score) {}	
		
	public static void Score(string name, long score) {}
	
	public static void ShowScore() {}

}
