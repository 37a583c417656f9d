/*
 * Registers the static instance and attaches the AndroidProvider and TapjoySample components to
 * this object by name when the scene starts.
 */
using UnityEngine;

public class PlatFormConfig : MonoBehaviour
{

	private static PlatFormConfig _instance;	
	public static PlatFormConfig instance {
		get {
			return _instance;
		}
	}

	void Start ()
	{
		_instance = this;
		
		AndroidProvider _androidProvider = (AndroidProvider)gameObject.AddComponent ("AndroidProvider");
		TapjoySample _tapjoySample = (TapjoySample)gameObject.AddComponent("TapjoySample");
		
	}
	void Update ()
	{

	}
}
