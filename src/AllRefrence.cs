using UnityEngine;

/// <summary>
/// One place that holds every screen, level and player script, on the active object named
/// "Allref". Scripts cloned at run time find it through GameObject.Find("Allref").
/// </summary>
public class AllRefrence : MonoBehaviour {

	public RandomLevel ScriptOfRandomLevel;

	public Player ScriptOfPlayer;

	public Player2 ScriptOfPlayer2;

	public Player3 ScriptOfPlayer3;

	public Player4 ScriptOfPlayer4;

	public HomeScript ScriptOfHome;

	public ButtonController ScriptOfButtonController;

	public PlayerSelection ScriptOfPlayerSelection;

	public Category ScriptOfCategory;

	// The bomb template's script. Going home sets its homeclicked flag and stops its coroutines.
	public BombScript scriptOfbomb;
}
