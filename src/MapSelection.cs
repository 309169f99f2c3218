/*
 * Drives a menu of three NGUI button groups: maps, game modes and player counts. Awake caches each
 * button's UISprite and routes every click to one handler. The handler stores the clicked button's
 * 1-based position within its group. Update redraws every frame, making each chosen sprite opaque
 * and dimming the rest to half alpha.
 */
using UnityEngine;

public class MapSelection : MonoBehaviour {
	public GameObject[] btnMaps;
	public GameObject[] borders;
	public GameObject[] btnGameModes;
	public GameObject[] btnPlayerCount;
	
	UISprite[] mapSprites;
	UISprite[] gameModeSprites;
	UISprite[] playerCountSprites;
	 
	/// <summary>
	/// Update subtracts one from each of these to index the arrays, so each starts on the first
	/// button of its group.
	/// </summary>
	int selectedMap = 1;
	int selectedGameMode = 1;
	int selectedPlayerCount = 1;

	void Awake()
	{
		mapSprites = new UISprite[btnMaps.Length];
		gameModeSprites = new UISprite[btnGameModes.Length];
		
		playerCountSprites = new UISprite[btnPlayerCount.Length];
		
		for (int i = 0; i < btnMaps.Length; ++i)
		{
			mapSprites[i] = btnMaps[i].GetComponent<UISprite>();
			// All three groups share AnswerButtonClick, which finds the group by searching every
			// array for the clicked object.
			UIEventListener.Get(btnMaps[i]).onClick = AnswerButtonClick;
			
		}
		
		for (int i = 0; i < btnGameModes.Length; ++i)
		{
			gameModeSprites[i] = btnGameModes[i].GetComponent<UISprite>();
			UIEventListener.Get(btnGameModes[i]).onClick = AnswerButtonClick;
			
		}
		
		for (int i = 0; i < btnPlayerCount.Length; ++i)
		{
			playerCountSprites[i] = btnPlayerCount[i].GetComponent<UISprite>();
			UIEventListener.Get(btnPlayerCount[i]).onClick = AnswerButtonClick;
		}
		
	}	
	
	
	void AnswerButtonClick(GameObject button)
	{
		for (int i = 0; i < btnMaps.Length; ++i)
		{
			if(btnMaps[i].gameObject ==button)
			{
				// Example: clicking btnMaps[2] sets selectedMap to 3.
				selectedMap = i + 1;
				print(selectedMap);
			}
		}
		
		
		for (int i = 0; i < btnGameModes.Length; ++i)
		{
			if(btnGameModes[i].gameObject ==button)
			{
				selectedGameMode = i + 1;
				print(selectedGameMode);
			}
		}
		
		for (int i = 0; i < btnPlayerCount.Length; ++i)
		{
			if(btnPlayerCount[i].gameObject ==button)
			{
				selectedPlayerCount = i + 1;
				print(selectedPlayerCount);
			}
		}
		
	}
	
	void Update () {
	
		//For Map Selection
		mapSprites[selectedMap - 1].alpha = 1;
		// The selected map's border is shown and the branches below hide the other two, so the
		// maps and borders arrays need matching order and at least three entries.
		borders[selectedMap - 1].SetActive(true);
		if(selectedMap == 1)
		{
			mapSprites[1].alpha = 0.5f;
			mapSprites[2].alpha = 0.5f;
			borders[1].SetActive(false);
			borders[2].SetActive(false);
		}
		else if(selectedMap == 2)
		{
			mapSprites[0].alpha = 0.5f;
			mapSprites[2].alpha = 0.5f;
			borders[0].SetActive(false);
			borders[2].SetActive(false);
		}
		else 
		{
			mapSprites[0].alpha = 0.5f;
			mapSprites[1].alpha = 0.5f;
			borders[0].SetActive(false);
			borders[1].SetActive(false);
		}
		
		//For GameMode Selection
		gameModeSprites[selectedGameMode - 1].alpha = 1;
		
		// Any game mode other than 1 dims only index 0, covering two mode buttons.
		if(selectedGameMode == 1)
		{
			gameModeSprites[1].alpha = 0.5f;
		}
		else
		{
			gameModeSprites[0].alpha = 0.5f;
		}
		
		//For Player Count Selection
		playerCountSprites[selectedPlayerCount - 1].alpha = 1;
		
		// Example: selectedPlayerCount 3 makes sprite 2 opaque and dims sprites 0, 1 and 3. These
		// branches index up to 3, so four player-count buttons are needed.
		if(selectedPlayerCount == 1)
		{
			playerCountSprites[1].alpha = 0.5f;
			playerCountSprites[2].alpha = 0.5f;
			playerCountSprites[3].alpha = 0.5f;
		}
		else if(selectedPlayerCount == 2)
		{
			playerCountSprites[0].alpha = 0.5f;
			playerCountSprites[2].alpha = 0.5f;
			playerCountSprites[3].alpha = 0.5f;
		}
		else if(selectedPlayerCount == 3)
		{
			playerCountSprites[0].alpha = 0.5f;
			playerCountSprites[1].alpha = 0.5f;
			playerCountSprites[3].alpha = 0.5f;
		}
		else if(selectedPlayerCount == 4)
		{
			playerCountSprites[0].alpha = 0.5f;
			playerCountSprites[1].alpha = 0.5f;
			playerCountSprites[2].alpha = 0.5f;
		}
	}
}
