using UnityEngine;

// The level's score: R_T is the part of the level's target still to reach.
public class GameScore : MonoBehaviour {

	public static int R_T;

	void Start () {
		R_T = GamePlayManager.targetNumber;
	}
}
