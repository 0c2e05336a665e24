using UnityEngine;

/// <summary>
/// Sits on each Sound button: a tap turns the sound off or back on. mute1 is static, so every
/// screen gives the sound back only when it is not muted.
/// </summary>
public class mute : MonoBehaviour
{
	public static bool mute1;

	void OnMouseDown ()
	{
		mute1 = !mute1;
		if (mute1) {
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
		}
	}
}
