/*
 * Builds a swipeable row of five scene cards in an NGUI scroll view and keeps its page dots,
 * arrows and selection in step. Update runs Init whenever the initialized flag is false. OnEnable
 * and ReInit clear that flag, so the cards are rebuilt on the next frame from progress read
 * through GameVar and LevelLoader. Init settles each scene's lock state and counts, then creates
 * one card per scene, named by its position. The arrow buttons and the centering component both
 * move the shared index, and card clicks are passed on to levelScene.
 */
using UnityEngine;
using System.Collections.Generic;
using Google.ProtocolBuffers;
public class LevelBigManager : MonoBehaviour, OnButtonClickListener, OnItemClickerListener {
	
	public LevelScene levelScene;
	public UIScrollView scrollView;
	public GameObject itemResource;
	public GameObject itemPaddingResource;
	/// <summary>
	/// While false, each Update calls Init, which sets it back to true before rebuilding.
	/// </summary>
	bool initliazed = false;
	public bool scroll_to_end;
	/// <summary>
	/// The last scene unlocked by Init's first branch, or -1 if none. Only the Christmas rule for
	/// the fifth scene reads it.
	/// </summary>
	int last_unlock_level;

    float timer;
    public UICenterOnChild centeronchild;
    /// <summary>
    /// Zero-based position, 0 to 4, of the selected card.
    /// </summary>
    int index;
    public UISprite[] dot;
    public UIButton buttonleft;
    public UIButton buttonright;

    private List<LevelBigData> level_list = new List<LevelBigData>();
    Texture2D[] sceneTexture = new Texture2D[5];
    private LevelBigData[] scene_list = new LevelBigData[5];

    public GameObject[] item = new GameObject[5];

    /// <summary>
    /// Card Id sits at Id times the prefab width, so with a width of 600, card 2 is at x = 1200.
    /// The object name is Id as text, which Update parses back.
    /// </summary>
    void AddItem(LevelBigData data, int Id){
        GameObject go = Instantiate(itemResource) as GameObject;
        item[Id] = go;
        go.name = Id.ToString();
        GameObject content = go.transform.Find("Content").gameObject;
		UIDragScrollView uiDragScrollView = content.GetComponent<UIDragScrollView>();
		uiDragScrollView.scrollView = scrollView;
		ItemClicker itemClicker = content.GetComponent <ItemClicker>();
		itemClicker.itemClickListener = this;
		// The click id is the 1-based levelIndex, not Id, and OnItemClick looks the data up by it.
		itemClicker.id = data.levelIndex;
        float width = go.GetComponent<UIWidget>().width;

        Transform goTransform = go.transform;
        goTransform.parent = transform;
        goTransform.localPosition = new Vector3(Id * width, .0f, 0.0f);
        goTransform.localScale = Vector3.one;

		UISprite lock_ = goTransform.Find("Content/lock").GetComponent<UISprite>();
        UITexture levelImage = goTransform.Find("Content/levelImage").GetComponent<UITexture>();
        UILabel levelCountText = goTransform.Find("Content/levelCountText").GetComponent<UILabel>();
        UILabel levelName = goTransform.Find("Content/levelName/Label").GetComponent<UILabel>();
        UILabel stars = goTransform.Find("Content/stars/Label").GetComponent<UILabel>();
		UILabel medalgetnum = goTransform.Find("Content/stars/medalCount").GetComponent<UILabel>();
        UILabel unlockStars = goTransform.Find("Content/unlockStars/label").GetComponent<UILabel>();
		UISprite medal = goTransform.Find("Content/stars/medal").GetComponent<UISprite>();
        UISprite unlockStarsIcon = goTransform.Find("Content/unlockStars/sprite").GetComponent<UISprite>();
        UISprite star1 = goTransform.Find("Content/stars/Sprite").GetComponent<UISprite>();
        UISprite star2Line = goTransform.Find("Content/stars/line1").GetComponent<UISprite>();
        UISprite star3Line = goTransform.Find("Content/stars/line2").GetComponent<UISprite>();
		
		levelImage.mainTexture = VersionManage.Instance.SceneBigPicture[data.levelIndex - 1];
        levelName.text = (data.index + 1) + ". " + VersionManage.Instance.SceneName[data.levelIndex - 1];

		if (data.locked) {
			itemClicker.enabled = true;
            content.GetComponent<UIButtonScale>().enabled = true;
            lock_.enabled = true;
			levelCountText.enabled = false;
            unlockStars.text = Var.LEVEL_PASS_STAR_COUNT[data.levelIndex - 1] + " OF PREVIOUSE SCENE TO UNLOCK";
            unlockStarsIcon.enabled = true;
            star1.enabled = false;
            star2Line.enabled = false;
            star3Line.enabled = false;
			stars.enabled = false;
			medal.gameObject.active = false;
			medalgetnum.gameObject.active = false;
		} else {
				unlockStars.enabled = false;
				unlockStarsIcon.enabled = false;
				itemClicker.enabled = true;
				content.GetComponent<UIButtonScale>().enabled = true;
				lock_.enabled = false;
				levelCountText.enabled = false;
				// The denominators are fixed at 75 stars and 25 medals.
				stars.text = data.starGet + "/" + 75;
				medalgetnum.text =  data.medalGet + "/25";
				medal.gameObject.active = true;
				medalgetnum.gameObject.active = true;
				// The counter is hidden once passLevel reaches 30; a passLevel of 12 shows 12/30.
				if (data.passLevel==30) {
					levelCountText.enabled = false;
				}
				else{
					levelCountText.enabled = true;
					levelCountText.text = data.passLevel + "/" + 30;
				}
		}
    }

    void updatedotState(int index){
        for(int i=0; i < dot.Length; i++){
            if(i == index){
                dot[i].spriteName = "yuandian1";
            }
            else{
                dot[i].spriteName = "yuandian2";
            }
        }
        // The left arrow is hidden on the first card and the right arrow on the fifth.
        buttonleft.gameObject.SetActive(index != 0);
        buttonright.gameObject.SetActive(index != 4);
    }

    /// <summary>
    /// Lays cards end to end. The center is pos plus half the prefab width, and the return value is
    /// pos plus that width, so chaining from 0 with a 400-wide prefab centers cards at 200, 600 and
    /// so on. The width argument resizes the widgets only after the prefab width is read, so
    /// spacing does not follow it.
    /// </summary>
    float AddItem(LevelBigData data, float pos, int width){
        GameObject go = Instantiate(itemResource) as GameObject;
        GameObject content = go.transform.Find("Content").gameObject;
		UIDragScrollView uiDragScrollView = content.GetComponent<UIDragScrollView>();
		uiDragScrollView.scrollView = scrollView;
		ItemClicker itemClicker = content.GetComponent <ItemClicker>();
		itemClicker.itemClickListener = this;
		itemClicker.id = data.levelIndex;
        float default_width = go.GetComponent<UIWidget>().width;

        Transform goTransform = go.transform;
        goTransform.parent = transform;
        goTransform.localPosition = new Vector3(pos + default_width / 2, .0f, 0.0f);
        goTransform.localScale = Vector3.one;
        goTransform.GetComponent<UIWidget>().width = width + 2;
        content.GetComponent<UIWidget>().width = width;
		UISprite lock_ = goTransform.Find("Content/lock").GetComponent<UISprite>();
        UITexture levelImage = goTransform.Find("Content/levelImage").GetComponent<UITexture>();
        UILabel levelCountText = goTransform.Find("Content/levelCountText").GetComponent<UILabel>();
        UILabel levelName = goTransform.Find("Content/levelName/Label").GetComponent<UILabel>();
        UILabel stars = goTransform.Find("Content/stars/Label").GetComponent<UILabel>();
		UILabel medalgetnum = goTransform.Find("Content/stars/medalCount").GetComponent<UILabel>();
        UILabel unlockStars = goTransform.Find("Content/unlockStars/label").GetComponent<UILabel>();
		UISprite medal = goTransform.Find("Content/stars/medal").GetComponent<UISprite>();
        UISprite unlockStarsIcon = goTransform.Find("Content/unlockStars/sprite").GetComponent<UISprite>();
        UISprite star1 = goTransform.Find("Content/stars/Sprite").GetComponent<UISprite>();
        UISprite star2Line = goTransform.Find("Content/stars/line1").GetComponent<UISprite>();
        UISprite star3Line = goTransform.Find("Content/stars/line2").GetComponent<UISprite>();
        // The texture comes from the set Awake preloads, and the name comes from Var.sceneNames.
        levelImage.mainTexture = sceneTexture[data.levelIndex - 1];
        levelName.text = (data.index + 1) + ". " + Var.sceneNames[data.levelIndex - 1];

        if (data.locked) {
			itemClicker.enabled = true;
            content.GetComponent<UIButtonScale>().enabled = true;
            lock_.enabled = true;
            levelCountText.enabled = false;
            unlockStars.text = Var.LEVEL_PASS_STAR_COUNT[data.levelIndex - 1] + " OF PREVIOUSE SCENE TO UNLOCK";
			medal.gameObject.active = false;
            unlockStarsIcon.enabled = true;
            star1.enabled = false;
            star2Line.enabled = false;
            star3Line.enabled = false;
			medalgetnum.gameObject.active = false;
        } else {
            unlockStars.enabled = false;
            unlockStarsIcon.enabled = false;
			itemClicker.enabled = true;
            content.GetComponent<UIButtonScale>().enabled = true;
            lock_.enabled = false;
            levelCountText.enabled = false;
            stars.text = data.starGet + "/" + 75;
			medalgetnum.text =  data.medalGet + "/25";
			medal.gameObject.active = true;
			medalgetnum.gameObject.active = true;
			if (data.passLevel==30) {
				levelCountText.enabled = false;
			}
			else{
	            levelCountText.enabled = true;
		        levelCountText.text = data.passLevel + "/" + 30;
			}
        }
        return pos + default_width;
    }

    /// <summary>
    /// Adds one spacer with the same center-and-advance rule and returns the next free position.
    /// </summary>
    float AddItemPadding(float pos){
        GameObject go = Instantiate(itemPaddingResource) as GameObject;
		go.GetComponent<UIDragScrollView>().scrollView = scrollView;
        float default_width = go.GetComponent<UIWidget>().width;
        Transform goTransform = go.transform;
        goTransform.parent = transform;
        goTransform.localPosition = new Vector3(pos + default_width / 2, .0f, 0.0f);
        goTransform.localScale = Vector3.one;
        return pos + default_width;
    }
    
    void Awake(){
        // Scene textures are loaded by name with suffixes 1 to 5 into slots 0 to 4.
        Resources.UnloadUnusedAssets ();
        for(int i=0;i<5;i++){
            sceneTexture[i] = Resources.Load("changjing" + (i + 1), typeof(Texture2D)) as Texture2D;
        }
        GameHelper.InitButtonClickListener(buttonleft.gameObject, 0, this);
        GameHelper.InitButtonClickListener(buttonright.gameObject, 1, this);
    }

    public void OnButtonClick(int buttonId){
        switch(buttonId){
        case 0:
            SetIndex(index - 1);
            break;
        case 1:
            SetIndex(index + 1);
            break;
        }
    }

    /// <summary>
    /// Wraps around: -1 becomes 4 and 5 becomes 0. The item array must already be filled by Init.
    /// </summary>
    void SetIndex(int index){
        this.index = index;

        if(this.index < 0){
            this.index = 4;
        }
        else if(this.index >= 5){
            this.index = 0;
        }
        centeronchild.CenterOn(item[this.index].transform);
        updatedotState(this.index);
    }

    /// <summary>
    /// Unity defers Destroy to the end of the frame, so the child count stays the same while this
    /// loop runs.
    /// </summary>
    void Clear(){
        level_list.Clear();
        for (int i=0; i < transform.childCount; i ++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Runs once per cleared flag. A scene opens if it is the first, if the previous scene's stars
    /// reach LEVEL_PASS_STAR_COUNT for it, or if the saved status says so. For example, 40 stars in
    /// scene 0 against a requirement of 30 opens scene 1.
    /// </summary>
    void Init(){
        if(!initliazed){
            initliazed = true;
            Clear();
            int wi = GameHelper.nguiWidth;
            int last = 0;
            Festivals f = GameHelper.GetFestivalType();
			last_unlock_level = -1;
			for(int i = 0; i < 5; i ++){
                LevelBigData levelData = new LevelBigData(i);
                levelData.levelIndex = i + 1;
				levelData.passLevel = GameVar.GetLevelSmallUnlockCount(i);
				levelData.starGet = GameVar.GetLevelSmallStarCountTotal(i);
				levelData.medalGet = 0;
				if (i==0 || last >= Var.LEVEL_PASS_STAR_COUNT[i] || GameVar.GetLevelBigLockStatus(i)) {
						levelData.locked = false;
						last_unlock_level = i;
						// Medals are counted only for scenes opened here. Each normal-map level
						// whose best score reaches scoreTargetMax adds one, and null levels from
						// LevelLoader are skipped.
						for(int j = 0; j < 30; j ++){
							DataLevel lv_data = LevelLoader.getLevel(i, j);
							if (lv_data!=null) {
								int score = GameVar.GetLevelHighestScore(i, j);
								if (lv_data.mapType==LevelLoader.MAP_TYPE_NORMAL && score >= lv_data.scoreTargetMax ) {
									levelData.medalGet++;
								}
							}
						}

				} else if(i == 4){
					if (f == Festivals.Christmas) {
						if (last_unlock_level >= 2) {
							levelData.locked = false;
						}else{
							levelData.locked = true;
						}
					}else{
						levelData.locked = levelData.passLevel <= 0;
					}
				} else {
					levelData.locked = true;
				}
                // Carries this scene's stars to the next pass as the previous scene's total.
                last = levelData.starGet;

				// Overrides every lock decision above but adds no medals.
				if (GameHelper.UNLOCKALL==true) {
					levelData.locked = false;
				}
                scene_list[i] = levelData;
            }

            for(int i = 0; i < 5; i ++){
                LevelBigData scene_data = scene_list[i];
                level_list.Add(scene_data);
                AddItem(scene_data, i);
            }

			updatedotState(index);
		}
    }
    void OnEnable(){
        initliazed = false;
        Clear();
    }

    /// <summary>
    /// itemId is the 1-based levelIndex. data stays null if no scene matches, and it is passed on
    /// as is.
    /// </summary>
    public void OnItemClick(int scrollViewId, int itemId) {
        LevelBigData data = null;
        foreach(LevelBigData ld in level_list){
            if(ld.levelIndex == itemId){
                data = ld;
                break;
            }
        }
        levelScene.SelectLevelBig(itemId, data);
    }

    public void ReInit(){
        initliazed = false;
    }

    void Update(){
        if(!initliazed){
            Init();
        }

        // The centered card's name is its position, and the dots are redrawn only when it differs
        // from index.
        if(centeronchild.mCenteredObject != null){
            int id = int.Parse(centeronchild.mCenteredObject.name);
            if(id != index){
                index = id;
                updatedotState(index);
            }
        }

    }
}
