using UnityEngine;

/// <summary>
/// Holds Enemy and Player references for an enemy prefab; it has no behaviour of its own.
/// </summary>
public class PrefabsScriptEnemy : MonoBehaviour {
    public Enemy Enemy;
    public Player Player;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        
    }
}
