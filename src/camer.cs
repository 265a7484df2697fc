/// <summary>
/// The race's camera view flags, set by the track triggers.
/// </summary>
public class camer
{
	public static bool camview;
	public static bool camchange1;
	public static bool camchange2;
	public static bool camchange3;
	public static bool camchange4;
}
