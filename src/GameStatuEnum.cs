/// <summary>
/// Integer game-state codes, from free (0) through win (4).
/// </summary>
public class GameStatuEnum
{
	public const int GAME_FREE=0;
	public const int GAME_PLAY=1;
	public const int GAME_PAUSE=2;
	public const int GAME_FAIL=3;
	public const int GAME_WIN=4;
}
