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
		
		Androidovider _add = (Androidovider)gameObject.AddComponent ("Androidovider");
		TapjoySample _tapjoySample = (TapjoySample)gameObject.AddComponent("TapjoySample");
		
	}
	void Update ()
	{

	}
}
