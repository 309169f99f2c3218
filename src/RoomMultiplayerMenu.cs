using UnityEngine;

public class RoomMultiplayerMenu : MonoBehaviour {

	/// <summary>
	/// The scope overlay that SniperScope fades in while aiming.
	/// </summary>
	public static UISprite zoomUi;

	void Awake()
	{
		zoomUi = GameObject.Find("zoomUi").GetComponent<UISprite>();
	}
}
