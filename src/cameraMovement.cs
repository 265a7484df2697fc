/// <summary>
/// True while the race camera is used by a menu; lvlcomplete moves no camera then.
/// </summary>
public class cameraMovement
{
	public static bool inMenu = false;
}
