using UnityEngine;
using System.Collections.Generic;

public class TransformUtil {
	/// <summary>
	/// Breadth-first search of root's descendants (inactive ones too) for an exact name, so the
	/// shallowest match wins when a name occurs in several subtrees. Null when there is none.
	/// </summary>
	public static Transform getChildByName(Transform root,string name){
		if(root==null){
			return null;
		}
		Queue<Transform> queue=new Queue<Transform>();
		queue.Enqueue(root);
		while(queue.Count>0){
			Transform tf=queue.Dequeue();
			foreach(Transform child in tf){
				if(child.name==name){
					return child;
				}
				queue.Enqueue(child);
			}
		}
		return null;
	}
}
