using UnityEngine;

public class MovieBase : MonoBehaviour{

	protected Animator mov;

	public MovieBase(){
	}

	private void Awake(){
		// 获取 MovieClip 组件
		mov = this.gameObject.GetComponent("Animator") as Animator;
	}


	// 初始化
	protected virtual void Start(){

	}


	// 帧管理
	void Update(){
		
	}

	
	
	
	
	// 播放完毕
	// 播放完时调用某些方法
	public virtual void onMovieOK(){
	}
	



}
