using UnityEngine;

/// <summary>
/// Holds no behaviour; Start and Update are empty.
/// </summary>
public class OfficeEventChar : MonoBehaviour {
    
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
