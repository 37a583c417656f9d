/*
 * Spawns visual effects from EffectParam events polled each frame. It picks a prefab by effect
 * type, rotates it, places it at the event's x,y and hands negated speeds to a MoveEffct on its
 * first child.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour {
	public	GameObject[] effectPres;
	public enum EFFECT_TYPE{
		Down=0,Left=1,Right=2,Bullet=3,mud=4,Gold=5
	}
	// Use this for initialization
	void Start () {
		// Only slots 0 to 3 are filled, so getEffetIndex must return an index within them.
		effectPres = new GameObject[10];
		effectPres[0] = Resources.Load("pre/effect/downEffect") as GameObject ;
		effectPres[1] = Resources.Load("pre/effect/eggEffect") as GameObject ;
		effectPres[2] = Resources.Load("pre/effect/mudEffect") as GameObject ;
		effectPres[3] = Resources.Load("pre/effect/goldEffect") as GameObject ;
	}
	
	// Update is called once per frame
	void Update () {
		EffectParam evt = EventManager.instance.getMessage(EffectParam.EFFECT_TYPE) as EffectParam;
		if (evt != null) {
			createEffect(evt);		
		}
	}
	private void createEffect(EffectParam evt){
		int effetIndex = getEffetIndex(evt.ety);
		GameObject pre = effectPres[effetIndex];
		GameObject ctr=Instantiate(pre) as GameObject ;
		ctr.transform.parent = transform;
		
		float rota=0;
		switch(evt.ety){
		case EFFECT_TYPE.Down:
			break;
		case EFFECT_TYPE.Left:
			rota=-90;
			break;
		case EFFECT_TYPE.Right:
			rota=90;
			break;
		case EFFECT_TYPE.Bullet:
			// Bullet effects follow the event's angle minus 90; e.g. rotaZ 180 gives 90.
			rota=evt.rotaZ-90;
			break;

		}
		ctr.transform.eulerAngles = new Vector3(0,0,rota);
		
		// z stays the manager's own; only x and y come from the event.
		Vector3 ps=transform.position;
		ps.x=evt.position.x;ps.y=evt.position.y;
		ctr.transform.position=ps;
		MoveEffct me = ctr.transform.GetChild(0).GetComponent("MoveEffct") as MoveEffct ;
		if(me!=null){
			// Speeds are negated, so an xSpeed of 5 moves the effect at -5 per second.
			me.xSpeeNum=-evt.xSpeed;
			me.ySpeeNum=-evt.ySpeed;
		}
	}
	private int getEffetIndex(EFFECT_TYPE et){
		switch(et){
		case EFFECT_TYPE.Down:
			return 0;
		case EFFECT_TYPE.Left:
			return 0;
		case EFFECT_TYPE.Right:
			return 0;
		case EFFECT_TYPE.Bullet:
			return 1;
		case EFFECT_TYPE.mud:
			return 2;
		case EFFECT_TYPE.Gold:
			return 3;

		}
		return 1;
	}
}
