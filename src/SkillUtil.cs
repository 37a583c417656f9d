using UnityEngine;

public class SkillUtil {
	/// <summary>
	/// Description of shop item 0..8, in the buffer type order; empty for any other index.
	/// </summary>
	public static string getSkillInfo(int item){
		switch(item){
			case 0:
			return "Rocket: flies the egg straight up.";
			case 1:
			return "Invincible: no heart is lost for a while.";
			case 2:
			return "Spring shoes: bounce up from every floor.";
			case 3:
			return "Stop time: the floors stand still.";
			case 4:
			return "Slow time: the floors move slowly.";
			case 5:
			return "Teleport: jumps the egg higher up.";
			case 6:
			return "Super jump: jumps go higher.";
			case 7:
			return "First floor: a floor appears under the egg.";
			case 8:
			return "Triple jump: one more jump in the air.";
		}
		return string.Empty;
	}
}
