using UnityEngine;

public class ShootArea : MonoBehaviour {
	
	public WeaponObj  WeaponObj_;
	
	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// The mouse position is read but nothing uses it.
	/// </summary>
	void OnClick()
	{
		Vector3 vec=Input.mousePosition;
	}
}
