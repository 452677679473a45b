/// <summary>
/// Static flags and counters the scripts share; nothing here resets them, so they keep their values
/// across scene loads.
/// </summary>
public class Global
{
	public static bool isPause;
	public static bool attack;
	public static bool isSucess;
	public static bool selectGuns;
	public static bool attackOnPlayer;
	public static bool perachute;
	public static bool gun1;
	public static bool gun2;
	public static bool gun3;
	public static bool gun4;
	public static int enemyCounter;
	public static int deadCount;
	public static int GunCount;
}
