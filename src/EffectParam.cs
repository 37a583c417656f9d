/*
 * Event carrying one effect request; its type is fixed to the key EffectManager polls, and rotaZ,
 * xSpeed and ySpeed stay 0 unless the sender sets them.
 */
using UnityEngine;

public class EffectParam : Eventt{
	public  const string  EFFECT_TYPE="EFFECT_TYPE";
	public  const int EFFECT_HOSW_1=1;	
	public  const int EFFECT_HOSW_2=2;
	public  const int EFFECT_HOSW_3=3;
	public  const int EFFECT_HOSW_4=4;
	public Vector2 position;
	public int showType;
	public float rotaZ;
	public float xSpeed;
	public float ySpeed;
	public EffectManager.EFFECT_TYPE ety;
	public EffectParam(Vector2 ps,int sType,EffectManager.EFFECT_TYPE ety1):base(EFFECT_TYPE){
		showType=sType;
		position=ps;
		ety=ety1;
	}
}
