/*
 * Animates the settings screen into place and routes taps by what a physics ray hits. The tweens
 * start at 0, 1 and 2 seconds, each lasting 0.6 seconds with spring easing, so the integer title
 * moves first, the settings title next and the three buttons together last.
 */
using UnityEngine;

/// <summary>
/// Settings screen: brings its titles and buttons in, then answers taps on Home and MoreGames.
/// </summary>
public class settingsnew : MonoBehaviour
{
	public GameObject Home;
	public GameObject Sound;
	public GameObject MoreGames;
	public GameObject IntegerTitle;
	public GameObject Setting_Title;

	private void  Start()
	{
		SettingsGo();
	}

	void fbShareSuccess()
	{
		Debug.Log("Shared Successfully");
	}

	private void  Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}

	}

	void SettingsGo(){

		iTween.MoveTo(IntegerTitle.gameObject, iTween.Hash("z", -1.153331f, "time", 0.6, "islocal", true, "delay", 0, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(Setting_Title.gameObject, iTween.Hash("y", 3.934602f, "time", 0.6, "islocal", true, "delay", 1, "easetype", iTween.EaseType.spring));

		iTween.MoveTo(Home.gameObject, iTween.Hash("y", -1.28789f, "time", 0.6, "islocal", true, "delay",2, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(Sound.gameObject, iTween.Hash("y", -1.28789f, "time", 0.6, "islocal", true, "delay",2, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(MoreGames.gameObject, iTween.Hash("y", -1.28789f, "time", 0.6, "islocal", true, "delay",2, "easetype", iTween.EaseType.spring));

	}

	void MovementControl(Vector2 position){
		// Needs a Camera on this object. Physics.Raycast reports the nearest collider, and its
		// exact object name picks the action, so a tap on Sound has no handler here.
		Ray ray = camera.ScreenPointToRay(position);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
		{
			if (hit.transform.name == "Home")
			{
				Application.LoadLevel("Menu");
			}
			if (hit.transform.name == "MoreGames")
			{
				PromiseAdsManager.Instance.ShowMoreGamesNew();
			}
		}
	}
}
