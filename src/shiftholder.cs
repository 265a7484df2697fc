using UnityEngine;

/// <summary>
/// The shift label and its textures: early, good, perfect, late.
/// </summary>
public class shiftholder : MonoBehaviour
{
	public static shiftholder mee;
	public GameObject shiftholders;
	public Texture[] shiftss;

	void Awake ()
	{
		mee = this;
	}
}
