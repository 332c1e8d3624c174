/*
 * Builds the loading scene and the menu scene. Menu creates LevelScene with its own sound manager,
 * top bar and main menu, then the level card carousel with its card prefab, the local VS screen,
 * the online stage screen, the shop, and the purchase and warning panels, and finally switches off
 * every screen except the top bar and main menu. Shop assembles four item tabs and the 3D model
 * changers that show bows, arrows, characters and parts, and Models names numbered child nodes for
 * it and the card dots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// Scene 0: the loader sends the player on to the game (GameHelper.NEXTSCENE == 3) or the menu.
	public static void Loading()
	{
		// The loader is one Loading object with a single label.
		Label(Add<global::Loading>(null, "Loading").transform, "label", "Loading...");
	}

	// Scene 1: LevelScene and its screens; every screen but the main menu starts hidden.
	public static void Menu()
	{
		LevelScene scene = Add<LevelScene>(null, "LevelScene");
		Transform root = scene.transform;
		// The same SoundManager is stored on LevelScene and later passed to the shop, so both
		// screens play through it.
		SoundManager sound = scene.soundManager = Add<SoundManager>(root, "soundManager");
		sound.soundIds = (SoundIds[])Enum.GetValues(typeof(SoundIds));
		// As in the game scene, one AudioSource per SoundIds value, in enum order.
		sound.audioSources = Array.ConvertAll(sound.soundIds, id => Add<AudioSource>(sound.transform, id.ToString()));
		scene.textCoins = Label(root, "top/textCoins");
		scene.btBack = Button(root, "top/btBack", "BACK");
		scene.btCoins = Button(root, "top/btCoins", "+");

		scene.mainMenu = Node(root, "mainMenu");
		Button(scene.mainMenu.transform, "btPlay", "PLAY");
		Button(scene.mainMenu.transform, "btVS", "VS");
		Button(scene.mainMenu.transform, "btVSOnline", "VS ONLINE");
		Button(scene.mainMenu.transform, "btShop", "SHOP");

		scene.levelBig = Node(root, "levelBig");
		Transform big = scene.levelBig.transform;
		LevelBigManager cards = Add<LevelBigManager>(big, "scrollView/centeronchild");
		cards.levelScene = scene;
		cards.scrollView = Add<UIScrollView>(big, "scrollView");
		cards.centeronchild = cards.gameObject.AddComponent<UICenterOnChild>();
		// Five dots, dot0 to dot4, each turned into a UISprite for the carousel.
		cards.dot = Array.ConvertAll(Models(big, "dot", 5), dot => dot.AddComponent<UISprite>());
		cards.buttonleft = Button(big, "buttonleft", "<").GetComponent<UIButton>();
		cards.buttonright = Button(big, "buttonright", ">").GetComponent<UIButton>();
		scene.textTips = Label(big, "textTips");
		// The card template is built with no parent rather than under LevelScene, made a prefab
		// and handed to LevelBigManager as itemResource.
		Transform card = Widget(null, "itemResource").transform;
		Transform content = Widget(card, "Content").transform;
		content.gameObject.AddComponent<UIDragScrollView>();
		content.gameObject.AddComponent<ItemClicker>();
		content.gameObject.AddComponent<UIButtonScale>();
		Texture(content, "levelImage");
		foreach (string path in new[] { "lock", "stars/medal", "unlockStars/sprite", "stars/Sprite", "stars/line1", "stars/line2" }) {
			Sprite(content, path);
		}
		foreach (string path in new[] { "levelCountText", "levelName/Label", "stars/Label", "stars/medalCount", "unlockStars/label" }) {
			Label(content, path);
		}
		// Everything on the card, including the drag, click and scale components on Content, is in
		// place before MakePrefab is called.
		Host.MakePrefab(card.gameObject);
		cards.itemResource = card.gameObject;

		scene.vs = Node(root, "vs");
		scene.textVsName = Label(scene.vs.transform, "textVsName");
		scene.textVsLock = Label(scene.vs.transform, "textVsLock");
		Button(scene.vs.transform, "btLeft", "<");
		Button(scene.vs.transform, "btRight", ">");
		Button(scene.vs.transform, "btPlay", "PLAY");

		scene.vsOnline = OnlineStages(root, scene);
		scene.shop = Shop(root, scene);

		scene.panelPurchase = Node(root, "panelPurchase");
		Label(scene.panelPurchase.transform, "text", "Buying coins is not available here: earn them in the levels and VS games.");
		Button(scene.panelPurchase.transform, "btClose", "CLOSE");
		scene.dialogWarning = Node(root, "dialogWarning");
		Label(scene.dialogWarning.transform, "panel/text", "The range of your bow is not enough for this stage.");
		Button(scene.dialogWarning.transform, "panel/BtOK", "BUY A BOW");
		Button(scene.dialogWarning.transform, "panel/BtClose", "CLOSE");
		// These six screens start hidden; the top bar and mainMenu are left active.
		foreach (GameObject go in new[] { scene.levelBig, scene.vs, scene.vsOnline.gameObject, scene.shop.gameObject, scene.panelPurchase, scene.dialogWarning }) {
			go.SetActive(false);
		}
	}

	static ShopScene Shop(Transform root, LevelScene scene)
	{
		ShopScene shop = Add<ShopScene>(root, "shop");
		Transform s = shop.transform;
		shop.levelScene = scene;
		shop.soundManager = scene.soundManager;
		string[] tabs = { "BOWS", "ARROWS", "PARTS", "CHARACTERS" };
		// Each index picks both the button name and its caption: 0 gives buttonHeaders0 labelled
		// BOWS, 3 gives buttonHeaders3 labelled CHARACTERS.
		shop.buttonHeaders = Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => Button(s, "buttonHeaders" + i, tabs[i]));
		shop.buttonBuy = Button(s, "buttonBuy", "BUY");
		shop.textBuyCoins = Label(shop.buttonBuy.transform, "textBuyCoins");
		shop.buttonEquip = Button(s, "buttonEquip", "EQUIP");
		shop.buttonInfo = Button(s, "buttonInfo", "INFO");
		shop.textInfo = Label(s, "textInfo");
		shop.particleGameObject = Node(s, "particleGameObject");
		shop.panelUpgrade = Widget(s, "panelUpgrade");
		shop.textUpgradeCoin = Label(shop.panelUpgrade.transform, "textUpgradeCoin");
		shop.buttonUpgradeOK = Button(shop.panelUpgrade.transform, "buttonUpgradeOK", "OK");
		shop.buttonUpgradeCancel = Button(shop.panelUpgrade.transform, "buttonUpgradeCancel", "CANCEL");

		// one tab per item kind: name, progress bars and the left/right buttons (ids 7..14 in this order)
		List<GameObject> leftAndRights = new List<GameObject>();
		// Each tab carries an EquipManager with a name label and three bars, and adds its left
		// then right button to the shared list.
		Func<string, UIWidget> tab = name => {
			UIWidget w = Widget(s, name);
			EquipManager m = w.gameObject.AddComponent<EquipManager>();
			m.textName = Label(w.transform, "textName");
			m.bars = Array.ConvertAll(new[] { 0, 1, 2 }, i => Sprite(w.transform, "bar" + i));
			leftAndRights.Add(Button(w.transform, "left", "<"));
			leftAndRights.Add(Button(w.transform, "right", ">"));
			return w;
		};
		// The call order of tab here fixes the order of buttonLeftAndRights: bow buttons first,
		// then arrow, part and character.
		shop.uiBowContrainer = tab("uiBowContrainer");
		shop.uiArrowContainer = tab("uiArrowContainer");
		Label(shop.uiArrowContainer.transform, "wind/textWind");
		Label(shop.uiArrowContainer.transform, "wind/textDur");
		shop.uiPartContainer = tab("uiPartContainer");
		Label(shop.uiPartContainer.transform, "tip", "Can also be bought during a level.");
		shop.arrowPackageLevelText = Label(shop.uiPartContainer.transform, "arrowPackageLevelText");
		shop.uiCharacterContainer = tab("uiCharacterContainer");
		shop.buttonLeftAndRights = leftAndRights.ToArray();

		// An ArrowTypeChanger holding count numbered models; it is used for seven bows, ten arrows
		// and two characters, matching the counts in the game scene.
		Func<string, string, int, ArrowTypeChanger> changer = (name, model, count) => {
			ArrowTypeChanger c = Add<ArrowTypeChanger>(s, name);
			c.arrows = Models(c.transform, model, count);
			return c;
		};
		shop.shopBowChanger = changer("shopBowChanger", "bow", 7);
		shop.shopArrowChanger = changer("shopArrowChanger", "arrow", 10);
		shop.shopCharacterChanger = changer("shopCharacterChanger", "character", 2);
		// Every shop character loops its animation and gets bow and arrow nodes that
		// PlayerPartHider can switch off.
		foreach (GameObject character in shop.shopCharacterChanger.arrows) {
			character.AddComponent<LoopAnimation>();
			character.AddComponent<PlayerPartHider>().parts = new[] { Node(character.transform, "bow"), Node(character.transform, "arrow") };
		}
		shop.shopPartChanger = Add<ShopPartShowManager>(s, "shopPartChanger");
		// Six part models, each given a MeshRenderer with a new Material.
		shop.shopPartChanger.parts = Models(shop.shopPartChanger.transform, "part", 6);
		foreach (GameObject part in shop.shopPartChanger.parts) {
			part.AddComponent<MeshRenderer>().material = new Material();
		}
		return shop;
	}

	/// <summary>
	/// Creates count children named name0 up to name(count-1) and returns them in order; a count of
	/// 0 returns an empty array.
	/// </summary>
	static GameObject[] Models(Transform parent, string name, int count)
	{
		GameObject[] models = new GameObject[count];
		for (int i = 0; i < count; i++) {
			models[i] = Node(parent, name + i);
		}
		return models;
	}
}
