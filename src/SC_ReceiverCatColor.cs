using UnityEngine;

/// <summary>
/// Holds no state or logic; both callbacks are empty.
/// </summary>
public class SC_ReceiverCatColor : MonoBehaviour {

    // Use this for initialization
    void Start() {
        
    }
	
	// Update is called once per frame
	void Update() {
	
	}
}
