using UnityEngine;

/// <summary>
/// Tilts the flying egg toward its flight direction. EggController sets it upright again when it
/// stands.
/// </summary>
public class RotaUtil {
	/// <summary>
	/// Largest tilt either side, in degrees.
	/// </summary>
	public const float MAX_TILT=45;
	/// <summary>
	/// Degrees per second of the turn after a bounce or an air launch.
	/// </summary>
	public const float TURN_SPEED=360;
	private float targetZ;
	private bool isTurning;

	/// <summary>
	/// agl is the new flight direction in radians (0 right, PI/2 up). Mode 0 (ground launch, arrow
	/// hit) tilts the egg at once; mode 1 (bounce, air launch) turns it over the next frames.
	/// </summary>
	public void onChange2(float agl,Transform tf,int type){
		float z=agl*180/Mathf.PI-90;
		z=deltaAngle(0,z);
		if(z>MAX_TILT){
			z=MAX_TILT;
		}
		if(z<-MAX_TILT){
			z=-MAX_TILT;
		}
		targetZ=z;
		if(type==0){
			setZ(tf,targetZ);
			isTurning=false;
		}else{
			isTurning=true;
		}
	}
	/// <summary>
	/// Called each frame in the air: turns toward the tilt set by onChange2.
	/// </summary>
	public void rota(Transform tf){
		if(!isTurning){
			return;
		}
		float z=tf.eulerAngles.z;
		float diff=deltaAngle(z,targetZ);
		float step=TURN_SPEED*Time.deltaTime;
		if(Mathf.Abs(diff)<=step){
			setZ(tf,targetZ);
			isTurning=false;
		}else{
			setZ(tf,z+(diff>0?step:-step));
		}
	}
	private void setZ(Transform tf,float z){
		Vector3 agls=tf.eulerAngles;
		agls.z=z;
		tf.eulerAngles=agls;
	}
	/// <summary>
	/// Shortest signed turn from a to b, in -180..180.
	/// </summary>
	private static float deltaAngle(float a,float b){
		float d=(b-a)%360;
		if(d>180){
			d-=360;
		}
		if(d<-180){
			d+=360;
		}
		return d;
	}
}
