/*
 * Holds shared static state that is passed between scenes, such as the pending scene, the menu
 * screen to open and the shop tab. It also provides scene switching, festival detection and the
 * wiring of NGUI buttons to OnButtonClickListener ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameHelper {
	public static int NEXTSCENE = 0;
	/// <summary>
	/// LevelScene.Start reads this value to pick the screen to open and then resets it to -1.
	/// </summary>
	public static int menuButtonClickId = -1;
	public static int shopButtonId = -1;
	public static int shopBowIndex = -1;
	public static int shopArrowIndex = -1;
	public static int shopFrom = 0;
	public static int gameTimes = 0;
	public static bool isTutorialFromHelpButton = false;
	public static bool isTutorialShowed = false;
	/// <summary>
	/// Set by GlobalDefine.init.
	/// </summary>
	public static int nguiWidth;
	public static bool DEBUG_VS = false;
	public static bool UNLOCKALL = false;

	// MMDD of the first and last day of each festival
	public const int CHRISTMAS_START = 1220;
	public const int CHRISTMAS_END = 1231;

	private static GameHelper instance;
	private GameController gameController;

	public static GameHelper getInstance(){
		if(instance == null){
			instance = new GameHelper();
		}
		return instance;
	}

	public void SetGameController(GameController controller){
		gameController = controller;
	}

	public static Festivals GetFestivalType(){
		// The date is encoded as month times 100 plus day, so 25 December becomes 1225, which lies
		// within 1220 to 1231.
		int today = DateTime.Now.Month * 100 + DateTime.Now.Day;
		List<FestivalDate> dates = new List<FestivalDate>();
		dates.Add(new FestivalDate((int)Festivals.Christmas, CHRISTMAS_START, CHRISTMAS_END, today));
		// One entry is added for each festival and the list is sorted. The first entry's festival
		// is returned only when its is_festival flag is set.
		dates.Sort();
		return dates[0].is_festival ? (Festivals)dates[0].index : Festivals.None;
	}

	public static void GotoGameScene(GameMode mode){
		GameVar.gameMode = mode;
		// Loading.Start reads this value: 3 sends it to scene 2, and anything else sends it to
		// scene 1.
		NEXTSCENE = 3;
		Application.LoadLevel(0);
	}

	public static void InitButtonClickListener(GameObject button, int buttonId, OnButtonClickListener listener){
		// The handler is assigned rather than added, so wiring the same button again replaces its
		// earlier id and listener.
		UIEventListener.Get(button).onClick = delegate { listener.OnButtonClick(buttonId); };
	}

	public static void InitButtonClickListener(Component button, int buttonId, OnButtonClickListener listener){
		InitButtonClickListener(button.gameObject, buttonId, listener);
	}

	public static void InitButtonClickListener(GameObject button, ButtonIds buttonId, OnButtonClickListener listener){
		InitButtonClickListener(button, (int)buttonId, listener);
	}

	public static void InitButtonClickListener(Component button, ButtonIds buttonId, OnButtonClickListener listener){
		InitButtonClickListener(button.gameObject, (int)buttonId, listener);
	}

	public static void DismissDialog(GameObject dialog){
		// Dialogs that have a DialogDismissListener hide after its short delay; any other dialog
		// is hidden at once.
		DialogDismissListener listener = dialog.GetComponent<DialogDismissListener>();
		if(listener != null){
			listener.Dismiss();
		}else{
			dialog.SetActiveRecursively(false);
		}
	}

	public static void DismissDialog(Component dialog){
		DismissDialog(dialog.gameObject);
	}
}
