using UnityEngine;

/// <summary>
/// Loading screen: whoever loads it first sets levelName, the scene it goes on to.
/// </summary>
public class Loading : MonoBehaviour
{
	public static string levelName;

	void Start ()
	{
		Application.LoadLevel (levelName);
	}
}
