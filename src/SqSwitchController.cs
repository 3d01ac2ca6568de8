using UnityEngine;
/// <summary>
/// Empty behaviour; it adds nothing beyond its MonoBehaviour presence.
/// </summary>
public class SqSwitchController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
