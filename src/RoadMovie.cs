/*
 * Reveals a ring of child stars one at a time. startMovie hides every child and gives it a new
 * Animator and a MovieStar. It then orders the children farthest-first from the local origin and
 * shows the first one. Each onStarMovieEnd call shows the next star, and after the last one the
 * parent's ButtonLevel unlock is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class RoadMovie : MonoBehaviour {
	private int showIndex;
	private ArrayList stars = new ArrayList();
	// Use this for initialization
	void Start () {
		this.transform.localPosition = new Vector3 (0, 0, 0);
	}
	// Update is called once per frame
	void Update () {
	}
	public void startMovie(){
		initStars ();
		showStar ();
	}
	void initStars(){
		foreach(Transform nn in transform){
			nn.gameObject.SetActive (false);
			// Each star gets the shared reveal controller at 1.2 speed; its MovieStar reports the
			// end of the reveal back to this object.
			Animator anim = nn.gameObject.AddComponent ("Animator") as Animator;
			RuntimeAnimatorController con = AnimationData.instance.getController("animation/levelStarShowMovie");
			anim.runtimeAnimatorController = con;
			anim.speed = 1.2f;
			nn.gameObject.AddComponent ("MovieStar");
			stars.Add (nn);
		}
		MyStarCompare c1 = new MyStarCompare();
		stars.Sort (c1);

		for (int i = 0; i<stars.Count; i++) {
			Transform tran = stars [i] as Transform;
			// This is the distance in the local XY plane: a star at (30, 40) names itself "0/50"
			// if it sorts first.
			float dd = Vector3.Distance(tran.localPosition,new Vector3(0,0,tran.localPosition.z));
			tran.gameObject.name = i+"/"+dd;
		}
		// The stars stay hidden and wait for showStar, even after this object becomes active.
		this.transform.gameObject.SetActive (true);
	}
	void showStar(){
		// showIndex starts at 0. With no children, this index throws ArgumentOutOfRangeException.
		Transform star = stars [showIndex] as Transform;
		star.gameObject.SetActive (true);
		SoundEffctManager.instance.playEffectSound2 (39);
	}
	public void onStarMovieEnd(){
		showIndex++;
		if (showIndex < stars.Count) {
			showStar ();
		} else {
			(this.transform.parent.GetComponent ("ButtonLevel") as ButtonLevel).showUnlock();
		}
	}
}
/// <summary>
/// Sorts by distance from the origin, descending; equal distances compare as 0.
/// </summary>
public class MyStarCompare : IComparer {

	public int Compare (object xx,object yy) {
		Transform cx = (Transform)xx;
		Transform cy =(Transform)yy;
		float dd1 = Vector3.Distance(cx.localPosition,new Vector3(0,0,cx.localPosition.z));
		float dd2 = Vector3.Distance(cy.localPosition,new Vector3(0,0,cy.localPosition.z));
		// Example: distances 10 and 20 return 1, so the star at 10 sorts after the star at 20.
		return dd2.CompareTo(dd1);
	}
}
