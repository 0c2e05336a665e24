using UnityEngine;

/// <summary>
/// The truck carousel: a tap on the NextTruck or PrevTruck arrow moves clickCount one step within
/// 0 to 4, and selectedBikeData shows the truck at that index.
/// </summary>
public class SelectCar : MonoBehaviour
{
	public static int clickCount;

	void Start ()
	{
		clickCount = 0;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 100)) {
				if (hit.transform.name == "NextTruck" && clickCount < 4) {
					clickCount++;
				}
				if (hit.transform.name == "PrevTruck" && clickCount > 0) {
					clickCount--;
				}
			}
		}
	}
}
