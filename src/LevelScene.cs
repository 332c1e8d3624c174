/*
 * Awake loads the levels, sets the UI width, syncs the music and wires every button. The main menu
 * buttons use their screen ids 0, 1, 2 and 7 as button ids, and any id not handled by a switch
 * case falls to ShowScreen. The constants 10 to 17 stay clear of those screen ids. Escape and the
 * back button share one Back routine, which closes the topmost layer first. The coin label is
 * refreshed every frame.
 */
using UnityEngine;

// The menu scene: main menu, scene cards, VS opponent choice, online stages, shop and their dialogs.
// Screen ids are GameHelper.menuButtonClickId's: -1 main menu, 0 scene cards, 1 VS, 2 shop, 7 VS online.
public class LevelScene : MonoBehaviour, OnButtonClickListener {
	/// <summary>
	/// These ids must not equal a screen id, or a click would run a case instead of opening that
	/// screen.
	/// </summary>
	private const int BUTTON_BACK = 10;
	private const int BUTTON_COINS = 11;
	private const int BUTTON_PURCHASE_CLOSE = 12;
	private const int BUTTON_WARN_OK = 13;
	private const int BUTTON_WARN_CLOSE = 14;
	private const int BUTTON_VS_LEFT = 15;
	private const int BUTTON_VS_RIGHT = 16;
	private const int BUTTON_VS_PLAY = 17;

	public GameObject mainMenu;
	public GameObject levelBig;
	public GameObject vs;
	public VsOnlineStageManager vsOnline;
	public ShopScene shop;
	public GameObject panelPurchase;
	public GameObject dialogWarning;
	public GameObject btBack;
	public GameObject btCoins;
	public UILabel textCoins;
	public UILabel textTips;
	public UILabel textVsName;
	public UILabel textVsLock;
	public SoundManager soundManager;

	private int screen = -1;

	void Awake(){
		LevelLoader.LoadLevels();
		GlobalDefine.init();
		MusicManager.GetInstance().ChangeMusic();
		GameHelper.InitButtonClickListener(mainMenu.transform.Find("btPlay"), 0, this);
		GameHelper.InitButtonClickListener(mainMenu.transform.Find("btVS"), 1, this);
		GameHelper.InitButtonClickListener(mainMenu.transform.Find("btShop"), 2, this);
		GameHelper.InitButtonClickListener(mainMenu.transform.Find("btVSOnline"), 7, this);
		GameHelper.InitButtonClickListener(btBack, BUTTON_BACK, this);
		GameHelper.InitButtonClickListener(btCoins, BUTTON_COINS, this);
		GameHelper.InitButtonClickListener(panelPurchase.transform.Find("btClose"), BUTTON_PURCHASE_CLOSE, this);
		GameHelper.InitButtonClickListener(dialogWarning.transform.Find("panel/BtOK"), BUTTON_WARN_OK, this);
		GameHelper.InitButtonClickListener(dialogWarning.transform.Find("panel/BtClose"), BUTTON_WARN_CLOSE, this);
		GameHelper.InitButtonClickListener(vs.transform.Find("btLeft"), BUTTON_VS_LEFT, this);
		GameHelper.InitButtonClickListener(vs.transform.Find("btRight"), BUTTON_VS_RIGHT, this);
		GameHelper.InitButtonClickListener(vs.transform.Find("btPlay"), BUTTON_VS_PLAY, this);
	}

	void Start(){
		// The value is consumed and reset, so a later visit to this scene opens the main menu
		// unless another scene sets it again.
		int id = GameHelper.menuButtonClickId;
		GameHelper.menuButtonClickId = -1;
		// Any other value, including -1, opens the main menu.
		ShowScreen(id == 0 || id == 1 || id == 2 || id == 7 ? id : -1);
	}

	void Update(){
		textCoins.text = string.Empty + GameVar.GetUserCoins();
		if(Input.GetKeyUp(KeyCode.Escape)){
			Back();
		}
	}

	public void OnButtonClick(int buttonId){
		if(soundManager != null){
			soundManager.PlaySound(SoundIds.SOUND_BUTTON);
		}
		switch(buttonId){
		case BUTTON_BACK:
			Back();
			break;
		case BUTTON_COINS:
			ShowPurchasePanel(true);
			break;
		case BUTTON_PURCHASE_CLOSE:
			ShowPurchasePanel(false);
			break;
		case BUTTON_WARN_OK:
			dialogWarning.SetActive(false);
			// The shop opens on tab 0.
			GameHelper.shopButtonId = 0;
			ShowScreen(2);
			break;
		case BUTTON_WARN_CLOSE:
			dialogWarning.SetActive(false);
			break;
		case BUTTON_VS_LEFT:
			GameVar.DifficultyLevelChange(-1);
			ShowOpponent();
			break;
		case BUTTON_VS_RIGHT:
			GameVar.DifficultyLevelChange(1);
			ShowOpponent();
			break;
		case BUTTON_VS_PLAY:
			// Play works only for an unlocked opponent; a locked one just keeps its lock text
			// showing.
			if(GameVar.GetVSStatus(GameVar.DifficultyGet())){
				GameVar.DifficultyLevelSave();
				GameHelper.GotoGameScene(GameMode.Vs);
			}
			break;
		default:
			ShowScreen(buttonId);
			break;
		}
	}

	void Back(){
		// The order is: purchase panel, then warning dialog, then the online stages, which get
		// -100, then the shop's own back handling. Only after all of these does it return to the
		// main menu.
		if(panelPurchase.activeSelf){
			ShowPurchasePanel(false);
		}else if(dialogWarning.activeSelf){
			dialogWarning.SetActive(false);
		}else if(screen == 7){
			vsOnline.OnButtonClick(-100);
		}else if(screen != 2 || !shop.OnButtonBackClick()){
			ShowScreen(-1);
		}
	}

	void ShowScreen(int id){
		screen = id;
		EnableTopButtons(id != -1, true);
		mainMenu.SetActive(id == -1);
		levelBig.SetActive(id == 0);
		vs.SetActive(id == 1);
		shop.gameObject.SetActive(id == 2);
		// The online screen is switched off for every id. For id 7, its Show call displays the
		// stage-select stage.
		vsOnline.gameObject.SetActive(false);
		if(id == 1){
			ShowOpponent();
		}else if(id == 7){
			vsOnline.Show(VsOnlineStageManager.STAGE_SELECT);
		}
	}

	void ShowOpponent(){
		int i = GameVar.DifficultyGet();
		// The difficulty index starts at 0 but is shown starting at 1: index 2 appears as "3.".
		textVsName.text = (i + 1) + ". " + Var.vsOppoNames[i];
		if(GameVar.GetVSStatus(i)){
			textVsLock.text = string.Empty;
		}else if(i == 0){
			// The first opponent is unlocked by level 10 of the first scene; each later opponent
			// by beating the one before it.
			textVsLock.text = "LOCKED: pass level 10 of " + Var.sceneNames[0] + " to unlock";
		}else{
			textVsLock.text = "LOCKED: beat " + Var.vsOppoNames[i - 1] + " to unlock";
		}
	}

	public void SelectLevelBig(int levelIndex, LevelBigData data){
		if(data.locked){
			// levelIndex starts at 1, so the star count and scene name come from index levelIndex
			// - 1.
			textTips.text = "Collect " + Var.LEVEL_PASS_STAR_COUNT[levelIndex - 1] + " stars in the previous scene to unlock " + Var.sceneNames[levelIndex - 1];
			return;
		}
		GameVar.levelBig = levelIndex - 1;
		// The start level is the unlocked count capped at 29: 30 unlocked levels open level index
		// 29.
		GameVar.levelSmall = Mathf.Min(GameVar.GetLevelSmallUnlockCount(GameVar.levelBig), 29);
		int mapType = LevelLoader.getLevel(GameVar.levelBig, GameVar.levelSmall).mapType;
		// The map type of the chosen level decides the mode: a gift map gives Gift, a reward map
		// gives Reward, and any other map gives Single.
		GameHelper.GotoGameScene(mapType == LevelLoader.MAP_TYPE_GIFT ? GameMode.Gift : mapType == LevelLoader.MAP_TYPE_REWARD ? GameMode.Reward : GameMode.Single);
	}

	public void ShowPurchasePanel(bool show){
		panelPurchase.SetActive(show);
	}

	public void EnableTopButtons(bool back, bool coins){
		btBack.SetActive(back);
		btCoins.SetActive(coins);
	}

	public void WarnDistance(){
		dialogWarning.SetActive(true);
	}
}
