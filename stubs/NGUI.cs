// Stand-in for the NGUI widget kit: only the members the scripts call. Not the real NGUI.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public float alpha = 1;
	public string spriteName;
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	// The object's listener, added the first time.
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	// The message NGUI sends a clicked object.
	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}
}
