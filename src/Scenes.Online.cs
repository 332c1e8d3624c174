/*
 * Builds the online VS menu: a player header, a five-stage carousel, a matching view with a wheel
 * that uses a head prefab, and the profile and achievements dialogs. Each builder hooks its parts
 * into fields of the component it adds and switches the result off before returning. Tween adds
 * tween components that stay idle until code starts them.
 */
using UnityEngine;

public static partial class Scenes
{
	// The online stage screen "vsOnline" (hidden; LevelScene shows it) with its dialogs beside it, so that Show's
	// SetActiveRecursively does not open them.
	public static VsOnlineStageManager OnlineStages(Transform parent, LevelScene levelScene)
	{
		VsOnlineStageManager m = Add<VsOnlineStageManager>(parent, "vsOnline");
		Transform t = m.transform;
		m.levelScene = levelScene;
		m.playerName = Label(t, "playerName");
		m.playerLevel = Label(t, "playerLevel");
		m.playerLevelProgress = Sprite(t, "playerLevelProgress");
		m.buttonHead = Button(t, "buttonHead").GetComponent<UIButton>();
		Sprite(m.buttonHead.transform, "head");
		GameHelper.InitButtonClickListener(m.buttonHead, 3, m);
		m.buttonAchievements = Button(t, "buttonAchievements", "ACHIEVEMENTS").GetComponent<UIButton>();
		// Tween adds the component disabled, so the achievements button does not animate on its
		// own.
		Tween<TweenScale>(m.buttonAchievements.gameObject);

		m.stageSelect = Node(t, "stageSelect");
		Transform select = m.stageSelect.transform;
		m.text = Label(select, "text");
		// The alpha tween on the stage text is kept as actionText so the manager can start it.
		m.actionText = Tween<TweenAlpha>(m.text.gameObject);
		m.stages = new UIWidget[5];
		m.sprites = new UISprite[5];
		// Stage i and sprite i share an index, so the two arrays stay aligned at five entries.
		for (int i = 0; i < 5; i++) {
			UIWidget stage = m.stages[i] = Widget(select, "stage" + i);
			Tween<TweenPosition>(stage.gameObject);
			Label(stage.transform, "Bottom/title1", "Entry fee");
			Label(stage.transform, "Bottom/text1");
			Label(stage.transform, "Bottom/title2", "Reward");
			Label(stage.transform, "Bottom/text2");
			Label(stage.transform, "Bottom/title3", "Players online");
			Label(stage.transform, "Bottom/text3");
			Sprite(stage.transform, "Bottom/player");
			Label(stage.transform, "ItemLevelBig/Content/levelName/Label");
			Texture(stage.transform, "ItemLevelBig/Content/levelImage");
			m.sprites[i] = Sprite(select, "sprite" + i);
		}
		m.buttonLeft = Button(select, "buttonLeft", "<").GetComponent<UIButton>();
		m.buttonRight = Button(select, "buttonRight", ">").GetComponent<UIButton>();
		m.buttonPlay = Button(select, "buttonPlay", "PLAY").GetComponent<UIButton>();

		m.stageMatching = Node(t, "stageMatching");
		MatchingScene matching = m.stageMatching.AddComponent<MatchingScene>();
		matching.textName = Label(m.stageMatching.transform, "textName");
		matching.textLevel = Label(m.stageMatching.transform, "textLevel");
		matching.wheel = Add<Wheel>(m.stageMatching.transform, "wheel");
		// The head template is built with no parent, made a prefab and handed to the wheel.
		GameObject head = Sprite(null, "headPrefab").gameObject;
		Sprite(head.transform, "head");
		Host.MakePrefab(head);
		matching.wheel.headPrefab = head;

		m.dialogProfile = DialogProfile(parent);
		m.dialogAchivements = DialogAchievements(parent);
		// Switched off before returning; Menu switches it off again along with the other screens.
		m.gameObject.SetActive(false);
		return m;
	}

	/// <summary>
	/// Shared by the online menu and the game UI; the dialog is created inactive.
	/// </summary>
	public static DialogProfile DialogProfile(Transform parent)
	{
		DialogProfile d = Add<DialogProfile>(parent, "dialogProfile");
		d.head = Sprite(d.transform, "head");
		d.textName = Label(d.transform, "textName");
		d.textLevel = Label(d.transform, "textLevel");
		d.textWins = Label(d.transform, "textWins");
		d.buttonAchievements = Button(d.transform, "buttonAchievements", "ACHIEVEMENTS");
		d.buttonClose = Button(d.transform, "buttonClose", "CLOSE");
		d.gameObject.SetActive(false);
		return d;
	}

	public static DialogAchievements DialogAchievements(Transform parent)
	{
		DialogAchievements d = Add<DialogAchievements>(parent, "dialogAchivements");
		d.buttonClose = Button(d.transform, "buttonClose", "CLOSE");
		d.list = Node(d.transform, "list").transform;
		// The achievement row template holds name, desp and progress labels, a collect button with
		// empty text and a done sprite, and is made a prefab before itemPrefab is set.
		GameObject item = Node(null, "taskItem");
		foreach (string label in new[] { "name", "desp", "progress" }) {
			Label(item.transform, label);
		}
		Button(item.transform, "btCollect", "");
		Sprite(item.transform, "done", "star");
		Host.MakePrefab(item);
		d.itemPrefab = item;
		d.gameObject.SetActive(false);
		return d;
	}

	/// <summary>
	/// Adds a tween of type T and disables it, so it stays idle until enabled or played by other
	/// code.
	/// </summary>
	static T Tween<T>(GameObject go) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		tween.enabled = false;
		return tween;
	}
}
