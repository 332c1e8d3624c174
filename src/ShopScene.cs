/*
 * Drives a four-tab shop screen for bows, arrows, parts and characters, chosen by shopStatus 0 to
 * 3, and routes every button through OnButtonClick by an integer id. A tab tap calls PanelShow,
 * which activates one container and calls the matching Show* method. The left and right buttons
 * step a wrapped index and call the same Show* method. Each Show* stores the index, reads
 * ownership and equip state from GameVar, toggles the shared Buy and Equip buttons, and then
 * UpdateInfoText refreshes the description. Buy and Equip act on the current tab and index; part 0
 * is a quiver whose purchase and upgrades go through a confirm panel.
 */
using System;
using UnityEngine;

public class ShopScene : MonoBehaviour, OnButtonClickListener {
	/// <summary>
	/// Ids 0 to 3 belong to the tab headers and 7 to 14 to the left/right buttons (7 plus array
	/// position), so these constants must stay outside those ranges.
	/// </summary>
	private const int BUTTON_BUY = 5;
	private const int BUTTON_EQUIP = 6;
	
	private const int BUTTON_UPGRADE_OK = 20;
	private const int BUTTON_UPGRADE_CANCEL = 21;
	private const int BUTTON_INFO = 22;
	
	public GameObject[] buttonHeaders;
	public GameObject buttonEquip;
	public GameObject buttonBuy;
	public GameObject buttonInfo;
	
	public GameObject[] buttonLeftAndRights;
	public UILabel textBuyCoins;
	public UILabel textUpgradeCoin;
	
	public UIWidget panelUpgrade;
	public GameObject buttonUpgradeOK;
	public GameObject buttonUpgradeCancel;
	
	public GameObject particleGameObject;
	public UILabel arrowPackageLevelText;
	
	public UILabel textInfo;
	public LevelScene levelScene;
	
	/// <summary>
	/// Current tab: 0 bow, 1 arrow, 2 part, 3 character. It stays -1 until a tab is first chosen,
	/// and OnEnable treats -1 as tab 0.
	/// </summary>
	private int shopStatus = -1;
	
	/// <summary>
	/// Selected item per tab. The Show* methods write these back, so Buy, Equip and the info text
	/// always act on the item currently displayed.
	/// </summary>
	private int indexParts = 0;
	private int indexArrow = 1;
	private int indexBow = 1;
	private int indexCharacter = 1;
	
	public ArrowTypeChanger shopArrowChanger;
	public ArrowTypeChanger shopBowChanger;
	public ArrowTypeChanger shopCharacterChanger;
	public ShopPartShowManager shopPartChanger;
	
	
	public UIWidget uiArrowContainer;
	public UIWidget uiBowContrainer;
	public UIWidget uiPartContainer;
	public UIWidget uiCharacterContainer;
	
	private EquipManager shopArrowManager;
	private EquipManager shopBowManager;
	private EquipManager shopPartManager;
	private EquipManager shopCharacterManager;
	
	public SoundManager soundManager;
	
	/// <summary>
	/// Caches one EquipManager per tab container and registers every button with its id. The arrow
	/// manager gets one progress array and the bow manager two, with null passed for unused bars.
	/// </summary>
	private void Awake(){
		shopArrowManager = uiArrowContainer.gameObject.GetComponent<EquipManager>();
		shopBowManager = uiBowContrainer.gameObject.GetComponent<EquipManager>();
		shopPartManager = uiPartContainer.gameObject.GetComponent<EquipManager>();
		shopCharacterManager = uiCharacterContainer.gameObject.GetComponent<EquipManager>();
		
		shopArrowManager.SetTextNames(Var.arrowNames);
		shopArrowManager.SetProgressSpriteAmount(Var.arrowStabilityProgress, null, null);
		
		shopBowManager.SetTextNames(Var.bowNames);
		shopBowManager.SetProgressSpriteAmount(Var.bowDistanceProgress, Var.bowStabilityProgress, null);
		
		shopPartManager.SetTextNames(Var.partNames);
		shopCharacterManager.SetTextNames(Var.characterNames);
		
		for(int i=0;i<buttonHeaders.Length;i++){
			GameHelper.InitButtonClickListener(buttonHeaders[i], i, this);
		}
		GameHelper.InitButtonClickListener(buttonEquip, BUTTON_EQUIP, this);
		GameHelper.InitButtonClickListener(buttonBuy, BUTTON_BUY, this);
		
		// Ids are assigned in pairs by array order: 7/8 bow, 9/10 arrow, 11/12 part, 13/14
		// character, matching how OnButtonClick decodes them.
		for(int i=0;i<buttonLeftAndRights.Length;i++){
			GameHelper.InitButtonClickListener(buttonLeftAndRights[i], 7+i, this);
		}
		
		GameHelper.InitButtonClickListener(buttonUpgradeOK, BUTTON_UPGRADE_OK, this);
		GameHelper.InitButtonClickListener(buttonUpgradeCancel, BUTTON_UPGRADE_CANCEL, this);
		GameHelper.InitButtonClickListener(buttonInfo, BUTTON_INFO, this);
	}
	
	/// <summary>
	/// Returns true when the back press was used to close the open upgrade panel, and false when
	/// there was nothing here to close.
	/// </summary>
	public bool OnButtonBackClick(){
		if(panelUpgrade.gameObject.active){
			ShowShopUpgrade(false);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Single dispatcher for every id registered in Awake. OnEnable also calls it directly with a
	/// tab id to select that tab.
	/// </summary>
	public void OnButtonClick(int buttonId){
		if(buttonId == BUTTON_INFO){
			ShowInfo(!textInfo.gameObject.active);
		}else if(buttonId == BUTTON_UPGRADE_CANCEL){
			if(soundManager != null){
				soundManager.PlaySound(SoundIds.SOUND_BUTTON);
			}
			ShowShopUpgrade(false);
		}else if(buttonId == BUTTON_UPGRADE_OK){
			if(soundManager != null){
				soundManager.PlaySound(SoundIds.SOUND_BUTTON);
			}
			ShowShopUpgrade(false);
			// The price is read before buying, from the current quiver level. At level 2 the cost
			// is arrowPackagePrices[3]; buying from level 0 uses index 1, which matches the price
			// shown by the Buy branch.
			int upgradeCoins = Var.arrowPackagePrices[1 + GameVar.GetPartsStatus(indexParts)];
			if(GameVar.GetUserCoins() >= upgradeCoins){
				GameVar.ShoppingBuy(2, indexParts, upgradeCoins);
                ShowParts(indexParts);
			}else{
				// Not enough coins leaves the level unchanged and opens the purchase panel
				// instead.
				levelScene.ShowPurchasePanel(true);
			}
		}else if(buttonId == BUTTON_EQUIP){
			// Equip acts on the current tab. Bows and characters use SetShopEquip, while arrows
			// and parts go through ShoppingBuy with a price of 0.
			switch(shopStatus){
			case 0:
				if(soundManager != null){
					soundManager.PlaySound(SoundIds.SOUND_EQUIP);
				}
				GameVar.SetShopEquip(0, indexBow);
				ShowBow(indexBow);
				break;
			case 1:
				if(soundManager != null){
					soundManager.PlaySound(SoundIds.SOUND_EQUIP);
				}
				GameVar.ShoppingBuy(1, indexArrow, 0);
				ShowArrow(indexArrow);
				break;
			case 2:
				int upgradeStatus = GameVar.GetPartsStatus(indexParts);
				// Parts other than the quiver are equipped directly. For the quiver, the Equip
				// button is its Upgrade button, which opens the confirm panel only while the level
				// is below the maximum of 5.
				if(indexParts != 0){
					if(soundManager != null){
						soundManager.PlaySound(SoundIds.SOUND_EQUIP);
					}
					GameVar.ShoppingBuy (2, indexParts, 0);
                    ShowParts(indexParts);
				}else{
					if(upgradeStatus < 5){
						if(soundManager != null){
							soundManager.PlaySound(SoundIds.SOUND_BUTTON);
						}
						// The dialog quotes arrowPackagePrices[level+1], the same entry the OK
						// branch charges.
						textUpgradeCoin.text = "Do you want to cost " + Var.arrowPackagePrices[upgradeStatus+1] + " gold to upgrade the quiver?";
						ShowShopUpgrade(true);
					}
				}
				break;
			case 3:
				if(soundManager != null){
					soundManager.PlaySound(SoundIds.SOUND_EQUIP);
				}
				GameVar.SetShopEquip(3, indexCharacter);
				ShowCharacter(indexCharacter);
				break;
			}
		}else if(buttonId == BUTTON_BUY){
			if(soundManager != null){
				soundManager.PlaySound(SoundIds.SOUND_BUTTON);
			}
			switch(shopStatus){
			case 0:
				// Each purchase first checks coins against the price table for the current index.
				// A shortfall opens the purchase panel and returns without buying or equipping
				// anything.
				if(GameVar.GetUserCoins() < Var.bowPrices[indexBow]){
					levelScene.ShowPurchasePanel(true);
					return;
				}
				
				// Analytics event ids are offset by item index per tab: 3010 for bows, 3020 for
				// arrows, 3030 for characters and 3040 for parts. For example, bow 4 logs 3014.
				Platform.FlurryLogEvent(3010 + indexBow);
				// Bows and characters are equipped right after purchase and then redrawn, so the
				// Equip button shows EQUIPPED.
				GameVar.ShoppingBuy(0, indexBow, Var.bowPrices[indexBow]);
				GameVar.SetShopEquip(0, indexBow);
				ShowBow (indexBow);
				break;
			case 1:
				if(GameVar.GetUserCoins() < Var.arrowPrices[indexArrow]){
					levelScene.ShowPurchasePanel(true);
					return;
				}
				
				Platform.FlurryLogEvent(3020 + indexArrow);
				GameVar.ShoppingBuy(1, indexArrow, Var.arrowPrices[indexArrow]);
				GameVar.ShoppingBuy(1, indexArrow, 0);
				ShowArrow(indexArrow);
				break;
			case 2:
				if(indexParts != 0){
					if(GameVar.GetUserCoins() < Var.partsPrices[indexParts]){
						levelScene.ShowPurchasePanel(true);
						return;
					}
					
					Platform.FlurryLogEvent(3040 + indexParts);
					GameVar.ShoppingBuy(2, indexParts, Var.partsPrices[indexParts]);
					GameVar.ShoppingBuy (2, indexParts, 0);
                    ShowParts(indexParts);
				}else{
					// The quiver is not bought in this branch. The confirm panel's OK button
					// performs the purchase at the same price.
					textUpgradeCoin.text = "Do you want to cost " + Var.arrowPackagePrices[1] + " gold to buy the quiver?";
					ShowShopUpgrade(true);
				}
				break;
			case 3:
				if(GameVar.GetUserCoins() < Var.characterPrices[indexCharacter]){
					levelScene.ShowPurchasePanel(true);
					return;
				}
				
				Platform.FlurryLogEvent(3030 + indexCharacter);
				GameVar.ShoppingBuy(3, indexCharacter, Var.characterPrices[indexCharacter]);
				GameVar.SetShopEquip(3, indexCharacter);
				ShowCharacter (indexCharacter);
				break;
			}
		}else if(buttonId == 7 || buttonId == 8){
			if(soundManager != null){
				soundManager.PlaySound(SoundIds.SOUND_CHANGE);
			}
			if(buttonId == 7){
				indexBow --;
			}else{
				indexBow ++;
			}
			if(indexBow < 0){
				indexBow = 6;
			}else if(indexBow >= 7){
				indexBow = 0;
			}
			ShowBow (indexBow);
		}else if(buttonId == 9 || buttonId == 10){
			if(soundManager != null){
				soundManager.PlaySound(SoundIds.SOUND_CHANGE);
			}
			if(buttonId == 9){
				indexArrow --;
			}else{
				indexArrow ++;
			}
			// Arrows wrap within 0 to 9.
			if(indexArrow < 0){
				indexArrow = 9;
			}else if(indexArrow >= 10){
				indexArrow = 0;
			}
			ShowArrow (indexArrow);
		}else if(buttonId == 11 || buttonId == 12){
			if(soundManager != null){
				soundManager.PlaySound(SoundIds.SOUND_CHANGE);
			}
			if(buttonId == 11){
				indexParts --;
			}else{
				indexParts ++;
			}
			// Parts wrap within 0 to 5; part 0 is the quiver.
			if(indexParts < 0){
				indexParts = 5;
			}else if(indexParts >= 6){
				indexParts = 0;
			}
			ShowParts (indexParts);
		}else if(buttonId == 13 || buttonId == 14){
			if(soundManager != null){
				soundManager.PlaySound(SoundIds.SOUND_CHANGE);
			}
			if(buttonId == 13){
				indexCharacter --;
			}else{
				indexCharacter ++;
			}
			// Characters wrap between 0 and 1, so either button alternates between the two.
			if(indexCharacter < 0){
				indexCharacter = 1;
			}else if(indexCharacter >= 2){
				indexCharacter = 0;
			}
			ShowCharacter (indexCharacter);
		}else if(buttonId >= 0 && buttonId < 4 && 
			    	buttonHeaders != null && 
			    	buttonId >= 0 && 
			    	buttonId < buttonHeaders.Length){
            // Tab header branch, for ids 0 to 3 that also index buttonHeaders. The chosen header
            // gets sprite "buttonN2" and the others "buttonN1", with N equal to the header
            // position plus one. For example, choosing tab 1 gives "button22" and leaves
            // "button11", "button31" and "button41".
            if(soundManager != null){
				soundManager.PlaySound(SoundIds.SOUND_BUTTON);
			}
			shopStatus = buttonId;
			UISprite sprite = buttonHeaders[buttonId].GetComponent<UISprite>();
			sprite.spriteName = "button" + (buttonId+1) + "2";
			// normalSprite is set along with spriteName so the UIButton keeps the new sprite when
			// its hover or press state changes.
			buttonHeaders[buttonId].GetComponent<UIButton>().normalSprite = "button" + (buttonId+1) + "2";
			for(int i=0;i<buttonHeaders.Length;i++){
				if(i!=buttonId){
					UISprite s = buttonHeaders[i].GetComponent<UISprite>();
					s.spriteName = "button" + (i+1) + "1";
					buttonHeaders[i].GetComponent<UIButton>().normalSprite = "button" + (i+1) + "1";
				}
			}
			PanelShow(buttonId);
		}
	}
	
	private void OnEnable () {
		Debug.Log ("ShopScene OnEnable!");
		panelUpgrade.gameObject.SetActiveRecursively(false);
		// Pending tab, arrow and bow selections left in GameHelper are applied once and reset to
		// -1. A later enable therefore falls back to the last shopStatus.
		if (GameHelper.shopButtonId != -1) {
						shopStatus = GameHelper.shopButtonId;
						GameHelper.shopButtonId = -1;
				}
		
		if (GameHelper.shopArrowIndex != -1) {
						indexArrow = GameHelper.shopArrowIndex;
						GameHelper.shopArrowIndex = -1;
				}
		
		if (GameHelper.shopBowIndex != -1) {
						indexBow = GameHelper.shopBowIndex;
						GameHelper.shopBowIndex = -1;
				} 
		
		// Replays a header tap so the tab highlight, panel and item view are rebuilt on every
		// enable. With no tab chosen yet, tab 0 is used.
		if (shopStatus == -1) {
						OnButtonClick (0);
				} else {
						OnButtonClick (shopStatus);
				}
		// This runs after the replayed tap, so it only hides the fourth header button and does not
		// undo a character panel selected above.
		buttonHeaders[3].SetActive(false);
	}
	
	/// <summary>
	/// Hides all four containers and the three item viewers, then activates only the ones for
	/// panelIndex. The particle effect is on for bows and arrows only. The info text is closed on
	/// every tab change.
	/// </summary>
	private void PanelShow(int panelIndex){
		Debug.Log("<<<<<<<<<<<<<<<<2shop panel show: " + panelIndex);
		uiBowContrainer.gameObject.SetActiveRecursively(false);
		uiArrowContainer.gameObject.SetActiveRecursively(false);
		uiPartContainer.gameObject.SetActiveRecursively(false);
		uiCharacterContainer.gameObject.SetActiveRecursively(false);
		
		shopBowChanger.gameObject.SetActiveRecursively(false);
		shopArrowChanger.gameObject.SetActiveRecursively(false);
		shopCharacterChanger.gameObject.SetActiveRecursively(false);
		switch(panelIndex){
		case 0:
			particleGameObject.SetActiveRecursively(true);
			uiBowContrainer.gameObject.SetActiveRecursively(true);
			shopBowChanger.gameObject.SetActiveRecursively(true);
		    ShowBow(indexBow);
			break;
		case 1:
			particleGameObject.SetActiveRecursively(true);
			uiArrowContainer.gameObject.SetActiveRecursively(true);
			shopArrowChanger.gameObject.SetActiveRecursively(true);
			ShowArrow(indexArrow);
			break;
		case 2:
			particleGameObject.SetActiveRecursively(false);
			uiPartContainer.gameObject.SetActiveRecursively(true);
			ShowParts(indexParts);
			break;
		case 3:
			particleGameObject.SetActiveRecursively(false);
			uiCharacterContainer.gameObject.SetActiveRecursively(true);
			shopCharacterChanger.gameObject.SetActiveRecursively(true);
			ShowCharacter(indexCharacter);
			break;
		}
		
		textInfo.gameObject.SetActiveRecursively(false);
	}
	
	
	/// <summary>
	/// Shared by arrow stepping and arrow equip. It stores the index, updates the preview and name
	/// list, then fills the wind and duration labels. Arrow 0 shows 0 and permanent use; any other
	/// arrow shows its negated stability and one-round use.
	/// </summary>
	private void ShowArrow(int indexArrow){
		this.indexArrow = indexArrow;
		shopArrowChanger.ChangeArrow(indexArrow, true);
		shopArrowManager.SetIndex(indexArrow);
		if(indexArrow == 0){
            uiArrowContainer.transform.Find("wind/textWind").GetComponent<UILabel>().text = "0";
            uiArrowContainer.transform.Find("wind/textDur").GetComponent<UILabel>().text = "[00ff00]Available: Permanent[-]";
		}else{
            uiArrowContainer.transform.Find("wind/textWind").GetComponent<UILabel>().text = "-" + Var.arrowStability[indexArrow];
			uiArrowContainer.transform.Find("wind/textDur").GetComponent<UILabel>().text = "[00ff00]Available: 1 round[-]";
		}
		// Arrow 0 never offers Buy. Any other arrow with status 0 shows Buy with its price;
		// otherwise Equip is shown.
		if(indexArrow != 0 && GameVar.GetArrowStatus(indexArrow) == 0){
			buttonBuy.SetActiveRecursively(true);
			buttonEquip.SetActiveRecursively(false);
			
			textBuyCoins.text = string.Empty + Var.arrowPrices[indexArrow];
		}else{
			buttonBuy.SetActiveRecursively(false);
			buttonEquip.SetActiveRecursively(true);
			
			// The equipped arrow gets a disabled EQUIPPED button with sprite anniu3. Any other
			// owned arrow gets an enabled EQUIP button with anniu2.
			if(GameVar.GetArrowIndex() == indexArrow){
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu3";
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu3";
				buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "EQUIPPED";
				buttonEquip.GetComponent<UIButton>().isEnabled = false;
			}else{
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu2";
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu2";
				buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "EQUIP";
				buttonEquip.GetComponent<UIButton>().isEnabled=true;
			}
		}
		UpdateInfoText();
	}
	
	/// <summary>
	/// Follows the same pattern as ShowArrow for bows, using GetBowsBuyStatus for ownership and
	/// GetBowEquipIndex for the equipped bow.
	/// </summary>
	private void ShowBow(int indexBow){
		this.indexBow = indexBow;
		shopBowChanger.ChangeArrow(indexBow, true);
		shopBowManager.SetIndex(indexBow);
		if(!GameVar.GetBowsBuyStatus(indexBow)){
			buttonBuy.SetActiveRecursively(true);
			buttonEquip.SetActiveRecursively(false);
			
			textBuyCoins.text = string.Empty + Var.bowPrices[indexBow];
		}else{
			buttonBuy.SetActiveRecursively(false);
			buttonEquip.SetActiveRecursively(true);
			
			if(GameVar.GetBowEquipIndex() == indexBow){
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu3";
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu3";
				buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "EQUIPPED";
				buttonEquip.GetComponent<UIButton>().isEnabled = false;
			}else{
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu2";
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu2";
				buttonEquip.GetComponent<UIButton>().enabled = true;
				buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "EQUIP";
				buttonEquip.GetComponent<UIButton>().isEnabled = true;
			}
		}
		UpdateInfoText();
	}
	
	/// <summary>
	/// Follows the same pattern for characters. The preview object returned by the changer gets its
	/// pose and idle animation names, and its parts are hidden when it has a PlayerPartHider.
	/// </summary>
	private void ShowCharacter(int indexCharacter){
		this.indexCharacter = indexCharacter;
		GameObject shopCharacter = shopCharacterChanger.ChangeArrow (indexCharacter, true);
		shopCharacter.GetComponent<LoopAnimation> ().SetAnimationNames ("zhanshiposs", "zhanshihuxi");
		if (shopCharacter != null) {
						PlayerPartHider hider = shopCharacter.GetComponent<PlayerPartHider> ();
						if (hider != null) {
								hider.HideParts ();
						}
				}
		shopCharacterManager.SetIndex(indexCharacter);
		if(!GameVar.GetCharacterStatus(indexCharacter)){
			buttonBuy.SetActiveRecursively(true);
			buttonEquip.SetActiveRecursively(false);
			
			textBuyCoins.text = string.Empty + Var.characterPrices[indexCharacter];
		}else{
			buttonBuy.SetActiveRecursively(false);
			buttonEquip.SetActiveRecursively(true);
			
			if(GameVar.GetCharacterIndex() == indexCharacter){
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu3";
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu3";
				buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "EQUIPPED";
				buttonEquip.GetComponent<UIButton>().isEnabled = false;
			}else{
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu2";
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu2";
				buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "EQUIP";
				buttonEquip.GetComponent<UIButton>().isEnabled = true;
			}
		}
		UpdateInfoText();
	}
	
	/// <summary>
	/// Showing info hides the particles and every item viewer so the text stands alone. Hiding it
	/// rebuilds the current tab through PanelShow, which also hides the text.
	/// </summary>
	private void ShowInfo(bool visible){
		if(visible){
			textInfo.gameObject.SetActiveRecursively(true);
			particleGameObject.SetActiveRecursively(false);
			shopBowChanger.gameObject.SetActiveRecursively(false);
			shopArrowChanger.gameObject.SetActiveRecursively(false);
			shopCharacterChanger.gameObject.SetActiveRecursively(false);
			shopPartChanger.gameObject.SetActiveRecursively(false);
		}else{
			PanelShow(shopStatus);
		}
	}
	
	/// <summary>
	/// Both shared buttons start hidden and at most one is shown again. For the quiver, status is
	/// its level: 0 shows Buy at arrowPackagePrices[1], 1 to 4 shows an enabled UPGRADE, and 5 or
	/// more shows a disabled MAX. For other parts, 0 shows Buy, 1 shows EQUIP and any other value
	/// shows EQUIPPED.
	/// </summary>
	private void ShowParts(int indexParts){
		this.indexParts = indexParts;
		
		int partStatus = GameVar.GetPartsStatus(indexParts);
		shopPartManager.SetIndex(indexParts);
		shopPartChanger.ShowPart(indexParts, partStatus);
		
		buttonBuy.SetActiveRecursively(false);
		buttonEquip.SetActiveRecursively(false);
		
		// The tip object is shown only for parts 1 and 2.
		if(indexParts == 1 || indexParts == 2){
            uiPartContainer.transform.Find("tip").gameObject.active = true;
		}else{
            uiPartContainer.transform.Find("tip").gameObject.active = false;
		}
		
		if(indexParts == 0){
            arrowPackageLevelText.text = "Lv." + partStatus;
			if(partStatus == 0){
				arrowPackageLevelText.gameObject.SetActiveRecursively(false);
				buttonBuy.SetActiveRecursively(true);
				textBuyCoins.text = string.Empty + Var.arrowPackagePrices[1];
			}else if(partStatus < 5){
				arrowPackageLevelText.gameObject.SetActiveRecursively(true);
				buttonEquip.SetActiveRecursively(true);
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu2";
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu2";
                buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "UPGRADE";
				buttonEquip.GetComponent<UIButton>().isEnabled = true;
			}else{
				arrowPackageLevelText.gameObject.SetActiveRecursively(true);
				buttonEquip.SetActiveRecursively(true);
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu3";
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu3";
				buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "MAX";
				buttonEquip.GetComponent<UIButton>().isEnabled = false;
			}
		}else{
			arrowPackageLevelText.gameObject.SetActiveRecursively(false);
			if(partStatus == 0){
				buttonBuy.SetActiveRecursively(true);
				textBuyCoins.text = string.Empty + Var.partsPrices[indexParts];
			}else if(partStatus == 1){
				buttonEquip.SetActiveRecursively(true);
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu2";
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu2";
		        buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "EQUIP";
				buttonEquip.GetComponent<UIButton>().isEnabled = true;
			}else{
				buttonEquip.SetActiveRecursively(true);
				buttonEquip.GetComponent<UIButton>().normalSprite = "anniu3";
				buttonEquip.GetComponent<UISprite>().spriteName = "anniu3";
				buttonEquip.transform.FindChild("label").GetComponent<UILabel>().text = "EQUIPPED";
				buttonEquip.GetComponent<UIButton>().isEnabled = false;
			}
		}
		UpdateInfoText();
	}
	
	/// <summary>
	/// Opening activates the panel directly, while closing goes through GameHelper.DismissDialog.
	/// </summary>
	private void ShowShopUpgrade(bool visible){
        if(visible){
		    panelUpgrade.gameObject.SetActiveRecursively(true);
        }else{
            GameHelper.DismissDialog(panelUpgrade);
        }
	}
	
	/// <summary>
	/// Picks the description for the current tab and index; an unset shopStatus leaves the text
	/// empty. Descriptions hold literal backslash-n pairs, which are turned into real line breaks
	/// here.
	/// </summary>
	private void UpdateInfoText(){
		string infoText = string.Empty;
		switch(shopStatus){
		case 0:
			infoText = Var.bowDesp[indexBow];
			break;
		case 1:
			infoText = Var.arrowDesp[indexArrow];
			break;
		case 2:
			infoText = Var.partDesp[indexParts];
			break;
		case 3:
			infoText = Var.characterDesp[indexCharacter];
			break;
		}
		textInfo.text = infoText.Replace("\\n", "\n");
	}
}
