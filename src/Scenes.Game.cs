/*
 * Builds the game scene's object tree in code: five switchable scene settings, snow, the festival
 * show, the camera, the sound, input and particle managers, the balloon target, the player with
 * two characters and seven bows, the arrow models, and then the UI. As objects are created they
 * are wired into fields of PlayerAiming and GameController, which receive most references. Objects
 * that must start switched off are gathered in the hidden list and turned off in one pass at the
 * very end, after every lookup and assignment. Local lambdas stamp out repeated shapes:
 * characters, arrow models, dialogs, task lists and buy bars.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    // Scene 2, the game: what the scene file held, built in code. The player's pivot, its bow sights (0.82 m ahead)
    // and the main camera stand at one point, so aiming the sight at the target's centre hits it.
    public static void Game()
    {
        // Filled throughout the method and only acted on in the final loop, so anything added here
        // starts the scene inactive.
        List<GameObject> hidden = new List<GameObject>();
        // The camera and the player pivot are both placed here; the in-hand arrow below is set
        // relative to it.
        Vector3 eye = new Vector3(0.05f, 1.36f, 0f);

        SceneManager sceneManager = Add<SceneManager>(null, "SceneManager");
        // SceneManager.SetScene clamps its argument to 0..Length-1, so with these five nodes any
        // level maps to scene0..scene4.
        sceneManager.scenes = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            sceneManager.scenes[i] = Node(sceneManager.transform, "scene" + i);
        }
        // Only scene0 gets an EffectCloud, so SceneManager.GetEffectCloud returns null whenever
        // another scene index is active.
        Add<EffectCloud>(sceneManager.scenes[0].transform, "EffectCloud");
        Snow snow = Add<Snow>(null, "Snow");
        snow.Blizzard = Node(snow.transform, "Blizzard");
        snow.FastSnow = Node(snow.transform, "FastSnow");
        snow.FluffySnow = Node(snow.transform, "FluffySnow");
        Add<FestivalShow>(null, "FestivalShow");

        GameObject mainCamera = Node("Main Camera");
        // The MainCamera tag is what Unity's Camera.main looks up, so that lookup returns this
        // camera.
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = eye;
        Camera camera = mainCamera.AddComponent<Camera>();
        camera.fieldOfView = 60f;
        // Kept in a local because it is handed to aiming.cameraSlowMoveEffect further down.
        CameraMove cameraMove = mainCamera.AddComponent<CameraMove>();

        SoundManager soundManager = Add<SoundManager>(null, "SoundManager");
        // One AudioSource is created per SoundIds value, in the same order, so audioSources[i]
        // plays soundIds[i] and is named after it.
        soundManager.soundIds = (SoundIds[])Enum.GetValues(typeof(SoundIds));
        soundManager.audioSources = Array.ConvertAll(soundManager.soundIds, id => Add<AudioSource>(soundManager.transform, id.ToString()));
        InputManager inputManager = Add<InputManager>(null, "InputManager");
        ParticleManager particleManager = Add<ParticleManager>(null, "particleManager");

        // The target object carries the tag, position script, shake effect and collider, while its
        // balloons are created under its parent rather than under the target itself.
        GameObject target = Node("targetRoot/targetTransform");
        target.tag = Tags.target;
        TargetSetPosition targetSetPosition = target.AddComponent<TargetSetPosition>();
        target.AddComponent<ShakeEffect>();
        target.AddComponent<SphereCollider>().radius = 0.61f;
        targetSetPosition.balloons = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            Balloon balloon = Add<Balloon>(target.transform.parent, "balloon" + i);
            // Colours cycle through 0..3, so balloons 0 to 7 get 0,1,2,3,0,1,2,3: two balloons of
            // each colour.
            balloon.color = i % 4;
            targetSetPosition.balloons[i] = balloon.gameObject;
        }

        // the player: pivot with PlayerAiming, two characters holding the bow and its sights
        GameObject player = Node("playerTransform");
        player.transform.position = eye;
        player.AddComponent<SphereCollider>();
        PlayerAiming aiming = player.AddComponent<PlayerAiming>();
        // Builds one character under the player pivot with its own animation, a bowDefault node
        // and seven sight children; both characters are made the same way.
        Func<string, PlayerChangeEquiptment> character = name =>
        {
            PlayerChangeEquiptment c = Add<PlayerChangeEquiptment>(player.transform, name);
            c.gameObject.AddComponent<PlayerAnimation>();
            c.bowDefault = Node(c.transform, "bowDefault");
            // The names sign1 to sign7 line up with ChangeBow's "sign" + (index + 1) for bow
            // indices 0 to 6, the seven bows created below.
            for (int i = 1; i <= 7; i++)
            {
                Node(c.bowDefault.transform, "sign" + i).transform.localPosition = new Vector3(0f, 0f, 0.82f);
            }
            return c;
        };
        PlayerChangeEquiptment male = character("playerMale");
        PlayerChangeEquiptment female = character("playerFemale");
        // The seven bow nodes exist only under the male character's bowDefault; the female
        // character gets sights but no bow nodes. The array reaches GameController as
        // bowMaterials.
        GameObject[] bows = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            bows[i] = Node(male.bowDefault.transform, "bow" + i);
        }
        // A skinned mesh child is added to the male character only.
        Add<SkinnedMeshRenderer>(male.transform, "gebo");

        // Each arrow model carries the arrow tag, a tail node and an ArrowTypeChanger whose
        // arrowDefault is a mesh child of the same model.
        Func<string, GameObject> arrowModel = name =>
        {
            GameObject a = Node(name);
            a.tag = Tags.arrow;
            Node(a.transform, "arrowTail");
            a.AddComponent<ArrowTypeChanger>().arrowDefault = Add<MeshRenderer>(a.transform, "arrowDefault").gameObject;
            return a;
        };
        GameObject arrowTransform = arrowModel("arrowTransform");
        // The same x as the eye point, 0.06 lower and 0.5 ahead along z.
        arrowTransform.transform.position = new Vector3(0.05f, 1.30f, 0.5f);
        // This second model gets ArrowAuto and a trail before MakePrefab is called on it, and the
        // same object is given to aiming.arrowObject below.
        GameObject arrowObject = arrowModel("arrowObject");
        arrowObject.AddComponent<ArrowAuto>();
        arrowObject.AddComponent<TrailRenderer>();
        Host.MakePrefab(arrowObject);
        // A separate follower with its own trail that tracks the in-hand arrowTransform.
        ArrowFollow arrowFollow = Add<ArrowFollow>(null, "arrowFollowSecond");
        arrowFollow.gameObject.AddComponent<TrailRenderer>();
        arrowFollow.target = arrowTransform.transform;
        GameObject arrowMaterials = Node("arrowMaterials");
        // The holder of the ten arrow material renderers built below is switched off at the end.
        hidden.Add(arrowMaterials);

        // The male character is the one aiming starts with; the female is only passed as an
        // object.
        aiming.playerchangeequiptment = male;
        aiming.playerMale = male.gameObject;
        aiming.playerFemale = female.gameObject;
        aiming.playerBody = Node(male.transform, "playerBody");
        aiming.handMaterials = new Material[] { new Material(), new Material() };
        aiming.arrowTransform = arrowTransform.transform;
        aiming.targetTransform = target.transform;
        aiming.arrowFollowSecond = arrowFollow;
        // The Rotator's speed is left at its default zero vector, so this child does not turn
        // until something sets speed.
        aiming.arrowFollowSecondRotator = Add<Rotator>(arrowFollow.transform, "arrowFollowSecondRotator");
        aiming.arrowObject = arrowObject;
        // Only the in-hand arrow's changer is added here; arrowObject's own changer is not put in
        // this list.
        aiming.arrowTypeChangerList.Add(arrowTransform.GetComponent<ArrowTypeChanger>());
        aiming.arrowMaterials = new GameObject[10];
        // Ten renderers, arrow0 to arrow9, each with its own new Material, fill
        // aiming.arrowMaterials by index.
        for (int i = 0; i < 10; i++)
        {
            MeshRenderer r = Add<MeshRenderer>(arrowMaterials.transform, "arrow" + i);
            r.material = new Material();
            aiming.arrowMaterials[i] = r.gameObject;
        }
        aiming.cameraSlowMoveEffect = cameraMove;
        aiming.mCamera = camera;
        // A straight line from (0,0) to (1,1), so inside that range it returns its input: 0.5
        // gives 0.5.
        aiming.opponentCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

        // the UI
        Transform ui = Node("UI Root").transform;
        Add<UICamera>(ui, "Camera").gameObject.AddComponent<Camera>();
        // GameController sits on its own root object rather than under UI Root, and most of the UI
        // below is assigned into it.
        GameController gc = new GameObject("GameController").AddComponent<GameController>();
        // Every dialog is a widget under UI Root with a DialogDismissListener, and it joins
        // hidden, so it starts closed.
        Func<string, UIWidget> dialog = name =>
        {
            UIWidget w = Widget(ui, name);
            w.gameObject.AddComponent<DialogDismissListener>();
            hidden.Add(w.gameObject);
            return w;
        };
        // Adds three task rows, tasks/task0 to task2, each with an inner Label and a check sprite;
        // used by the win panel and the normal pause panel.
        Action<Transform> tasks = parent =>
        {
            for (int i = 0; i < 3; i++)
            {
                UILabel task = Label(parent, "tasks/task" + i);
                Label(task.transform, "Label");
                Sprite(task.transform, "check");
            }
        };
        // The coin button with its label and the shop button shared by the game-over panels.
        Action<Transform> buyBar = parent =>
        {
            Label(Button(parent, "panelBuy/btcoin").transform, "Label");
            Button(parent, "panelBuy/btshop");
        };

        // The top bar for normal play; its countdown label and sprites go to aiming rather than
        // GameController.
        Transform upper = Widget(ui, "uiUpperNormal").transform;
        gc.uiUpperNormal = upper.GetComponent<UIWidget>();
        gc.spriteAirSpeed = Sprite(upper, "spriteAirSpeed");
        gc.spriteAirSpeedBackground = Sprite(upper, "spriteAirSpeedBackground");
        gc.textAirSpeed = Label(upper, "textAirSpeed");
        gc.textArrowCount = Label(upper, "textArrowCount");
        gc.textScoreSingleContainer = Sprite(upper, "textScoreSingleContainer").gameObject;
        gc.textScoreCurrent = Label(gc.textScoreSingleContainer.transform, "textScoreCurrent");
        gc.textScoreTotal = Label(gc.textScoreSingleContainer.transform, "textScoreTotal");
        gc.textScoreVSContainer = Label(upper, "textScoreVSContainer");
        gc.arrowMaxSprite = Sprite(upper, "arrowMaxSprite");
        gc.arrowMaxSprite.gameObject.AddComponent<TweenPosition>();
        gc.arrowMaxText = Label(gc.arrowMaxSprite.transform, "arrowMaxText");
        gc.buttonPause = Button(upper, "buttonPause");
        aiming.textTimeCountingDown = Label(upper, "textTimeCountingDown");
        aiming.spriteTimeCountingDown = Sprite(upper, "spriteTimeCountingDown");
        aiming.spriteTimeCountingDown_add = Sprite(upper, "timeCircle/spriteTimeCountingDown_add");

        // The online VS counterpart of the top bar, mirroring its fields with a Vs suffix plus the
        // two player buttons.
        Transform upperVs = Widget(ui, "uiUpperVSOnline").transform;
        gc.uiUpperVSOnline = upperVs.GetComponent<UIWidget>();
        gc.spriteAirSpeedVs = Sprite(upperVs, "spriteAirSpeedVs");
        gc.spriteAirSpeedBackgroundVs = Sprite(upperVs, "spriteAirSpeedBackgroundVs");
        gc.textAirSpeedVs = Label(upperVs, "textAirSpeedVs");
        gc.buttonPlayerMine = Button(upperVs, "buttonPlayerMine");
        gc.buttonPlayerOppo = Button(upperVs, "buttonPlayerOppo");
        Button(upperVs, "buttonChat");
        aiming.textTimeCountingDownVs = Label(upperVs, "textTimeCountingDownVs");
        aiming.spriteTimeCountingDownVs = Sprite(upperVs, "spriteTimeCountingDownVs");
        aiming.spriteTimeCountingDownVs_add = Sprite(upperVs, "timeCircleVs/spriteTimeCountingDownVs_add");

        // Two chat labels fade with TweenAlpha and start hidden.
        aiming.textChat = new UILabel[2];
        for (int i = 0; i < 2; i++)
        {
            aiming.textChat[i] = Label(ui, "textChat" + i);
            aiming.textChat[i].gameObject.AddComponent<TweenAlpha>();
            hidden.Add(aiming.textChat[i].gameObject);
        }
        // The shot result label is animated by three tweens at once: position, alpha and scale.
        aiming.shoot_result = Label(ui, "shoot_result");
        aiming.shoot_result.gameObject.AddComponent<TweenPosition>();
        aiming.shoot_result.gameObject.AddComponent<TweenAlpha>();
        aiming.shoot_result.gameObject.AddComponent<TweenScale>();
        Node(aiming.shoot_result.transform, "icon");
        aiming.textConnectionIsSlow = Node(ui, "textConnectionIsSlow");
        aiming.gameController = gc;

        gc.textEffectArrowCountTwo = Label(ui, "textEffectArrowCountTwo");
        gc.textEffectArrowCountTwo.gameObject.AddComponent<TweenAlpha>();
        gc.textTips = Label(ui, "textTips");
        gc.tutorialText = Label(ui, "tutorialText");
        gc.tutorialHand = Sprite(ui, "tutorialHand");
        Sprite(gc.tutorialHand.transform, "Sprite");
        gc.tutorialHandBg = Texture(ui, "tutorialHandBg");
        gc.effectWind = Node(ui, "effectWind");
        gc.effectWindText = Label(gc.effectWind.transform, "effectWindText");
        gc.effectStability = Node(ui, "effectStability");
        gc.effectNavigator = Node(ui, "effectNavigator");
        gc.effectShadow = Node(ui, "effectShadow");
        gc.seagullEffect = Node("seagullEffect");

        Transform right = Node(ui, "panelRight").transform;
        gc.panelRight = right.gameObject;
        gc.buttonNavigator = Button(right, "buttonNavigator");
        gc.buttonStabiliser = Button(right, "buttonStabiliser");
        // Ten slots: slot 0 sits on the right panel and slots 1 to 9 are buttons inside
        // panelBuyArrow.
        gc.buttonBuyArrows = new GameObject[10];
        gc.buttonBuyArrows[0] = Button(right, "buttonBuyArrows0");
        // The three right-panel buttons get the same add sprite and light node that btArrow1 to
        // btArrow9 get below.
        foreach (GameObject b in new GameObject[] { gc.buttonNavigator, gc.buttonStabiliser, gc.buttonBuyArrows[0] })
        {
            Sprite(b.transform, "add");
            Node(b.transform, "light");
        }
        gc.panelBuyArrow = Button(ui, "panelBuyArrow");
        for (int i = 1; i < 10; i++)
        {
            gc.buttonBuyArrows[i] = Button(gc.panelBuyArrow.transform, "btArrow" + i);
            Sprite(gc.buttonBuyArrows[i].transform, "add");
            Node(gc.buttonBuyArrows[i].transform, "light");
        }

        UIWidget star = Widget(ui, "panelShowStarEffect");
        star.gameObject.AddComponent<TweenPosition>();
        star.gameObject.AddComponent<TweenAlpha>();
        Label(star.transform, "xx");
        Label(star.transform, "yy");
        gc.panelShowStarEffect = star.gameObject;

        Transform tutorial = Node(ui, "panelTutorial").transform;
        gc.panelTutorial = tutorial.gameObject;
        Button(tutorial, "panel/btNavigator");
        // The tutorial buttons step down 100 units each: btNavigator at the panel origin,
        // btStabiliser at -100, btArrow at -200.
        Button(tutorial, "panel/btStabiliser").transform.localPosition = new Vector3(0f, -100f, 0f);
        Button(tutorial, "panel/btArrow").transform.localPosition = new Vector3(0f, -200f, 0f);
        Node(tutorial, "panel/Hand");
        Label(tutorial, "Sprite/Label");

        gc.panelGameBegin = dialog("panelGameBegin");
        Transform begin = gc.panelGameBegin.transform;
        Button(begin, "panel/BtOK");
        Label(begin, "panel/TextLevel");
        Label(begin, "panel/bottom/SpriteLeft/Score");
        Label(begin, "panel/bottom/SpriteRight/Score");
        gc.textGameBeginTip = new UILabel[3];
        gc.textGameBeginCount = new UILabel[3];
        // Three tip labels and three count labels are paired by index on the begin panel.
        for (int i = 0; i < 3; i++)
        {
            gc.textGameBeginTip[i] = Label(begin, "panel/textGameBeginTip" + i);
            gc.textGameBeginCount[i] = Label(begin, "panel/textGameBeginCount" + i);
        }

        gc.panelBuyCoins = dialog("panelBuyCoins");
        Button(gc.panelBuyCoins.transform, "panel/BtOK");
        Button(gc.panelBuyCoins.transform, "panel/BtClose");
        Label(gc.panelBuyCoins.transform, "panel/bar/Label");

        gc.panelGameOver = dialog("panelGameOver");
        // Each variant gets menu, retry and the buy bar, and the two conditions differ: win gets
        // BtNext but no TextScore, lose gets TextScore but no BtNext, and reward gets both.
        foreach (string title in new string[] { "win", "lose", "reward" })
        {
            Transform t = Sprite(gc.panelGameOver.transform, "panel/" + title).transform;
            Button(t, "BtMenu");
            Button(t, "BtRetry");
            buyBar(t);
            if (title != "lose")
            {
                Button(t, "BtNext");
            }
            if (title != "win")
            {
                Label(t, "TextScore");
            }
        }
        // Looks the win panel up by the same path it was created under in the loop above, so the
        // two strings must stay in step.
        Transform win = gc.panelGameOver.transform.Find("panel/win");
        tasks(win);
        Sprite(win, "bar/star2");
        Sprite(win, "bar/star3");
        Node(win, "spriteLeft/newRecord");
        Label(win, "spriteLeft/score");
        Label(win, "spriteRight/TextScore");

        gc.panelGamePaused = dialog("panelGamePaused");
        // The normal and VS pause panels share the same five buttons; only panelNormal gets the
        // task list afterwards.
        foreach (string name in new string[] { "panelNormal", "panelVS" })
        {
            Transform t = Node(gc.panelGamePaused.transform, name).transform;
            foreach (string b in new string[] { "BtResume", "BtRetry", "BtMenu", "btMusic", "btSound" })
            {
                Button(t, b);
            }
        }
        tasks(gc.panelGamePaused.transform.Find("panelNormal"));

        gc.panelGameOverVS = dialog("panelGameOverVS");
        Transform overVs = Node(gc.panelGameOverVS.transform, "panel").transform;
        Button(overVs, "BtMenu");
        Button(overVs, "BtNext");
        Button(overVs, "BtRetry");
        buyBar(overVs);
        Sprite(overVs, "TitleLose");
        Sprite(overVs, "TitleWin");
        Texture(overVs, "resultbg");
        foreach (string name in new string[] { "TextScore", "bar/Score0Text", "bar/Score1Text", "bar/Label1" })
        {
            Label(overVs, name);
        }

        gc.panelPurchase = dialog("panelPurchase");
        Label(gc.panelPurchase.transform, "text", "Buying coins is not available here: earn them in the levels and VS games.");
        // The close button's click handler hides this panel through GameController.ShowPanel with
        // PANEL_PURCHASE.
        UIEventListener.Get(Button(gc.panelPurchase.transform, "btClose", "CLOSE")).onClick = go => gc.ShowPanel(Panels.PANEL_PURCHASE, false);
        gc.dialogWarning = dialog("dialogWarning");
        Button(gc.dialogWarning.transform, "panel/BtOK");
        Button(gc.dialogWarning.transform, "panel/BtClose");
        gc.warnText = Label(gc.dialogWarning.transform, "panel/warnText");
        gc.warnTextTips = Label(gc.dialogWarning.transform, "panel/warnTextTips");
        // Unlike the other dialogs, this one is stored as its GameObject.
        gc.panelRate = dialog("panelRate").gameObject;
        Button(gc.panelRate.transform, "bg/btRate");
        Button(gc.panelRate.transform, "bg/btLater");

        gc.panelVSTurn = Widget(ui, "panelVSTurn");
        // The VS turn panels carry SelfDismiss, and all three VS panels below join hidden at 413.
        gc.panelVSTurn.gameObject.AddComponent<SelfDismiss>();
        Label(gc.panelVSTurn.transform, "Label");
        gc.panelVSTurnOnline = Add<SelfDismiss>(ui, "panelVSTurnOnline").transform;
        Label(gc.panelVSTurnOnline, "Label");
        Texture(gc.panelVSTurnOnline, "turn");
        gc.panelVSOnlineRematch = Node(ui, "panelVSOnlineRematch").transform;
        Button(gc.panelVSOnlineRematch, "panel/BtOK");
        Button(gc.panelVSOnlineRematch, "panel/BtClose");
        Label(gc.panelVSOnlineRematch, "panel/bar/TextScore");
        hidden.AddRange(new GameObject[] { gc.panelVSTurn.gameObject, gc.panelVSTurnOnline.gameObject, gc.panelVSOnlineRematch.gameObject });

        Transform over = Button(ui, "panelVSOnlineGameOver").transform;
        gc.panelVSOnlineGameOver = over;
        foreach (string name in new string[] { "btBack", "btRematch", "btShop", "btCoin" })
        {
            Button(over, name);
        }
        // Both tweens go on the btRematch button created in the loop above, found by its name.
        over.Find("btRematch").gameObject.AddComponent<TweenScale>();
        over.Find("btRematch").gameObject.AddComponent<TweenAlpha>();
        Label(over, "btCoin/Label");
        Texture(over, "result");
        Label(over, "level");
        Label(over, "name");
        Sprite(over, "head");
        Label(over, "win", "WIN");
        Label(over, "lose", "LOSE");
        Label(over, "draw", "DRAW");
        foreach (string name in new string[] { "effectCoin", "effectExpr" })
        {
            GameObject effect = Label(over, name).gameObject;
            effect.AddComponent<TweenPosition>();
            effect.AddComponent<TweenAlpha>();
            effect.AddComponent<TweenScale>();
        }
        Label(over, "oppo/level");
        Label(over, "oppo/name");
        Sprite(over, "oppo/player/head");
        gc.buttonPlayerOppoGameOver = Button(over, "oppo/buttonPlayerOppoGameOver");
        Add<CoinEffect>(over, "rewardBg").gameObject.AddComponent<TweenScale>();
        Label(over, "rewardBg/Label");

        gc.panelScoreBoard = Widget(ui, "panelScoreBoard").gameObject;
        Button(gc.panelScoreBoard.transform, "hide");
        gc.panelScoreBoard.AddComponent<ScoreBoard>();
        // Each side gets seven labels under side0 or side1: name, round0 to round4 and total,
        // fourteen in all.
        for (int side = 0; side < 2; side++)
        {
            foreach (string name in new string[] { "name", "round0", "round1", "round2", "round3", "round4", "total" })
            {
                Label(gc.panelScoreBoard.transform, "side" + side + "/" + name);
            }
        }
        gc.buttonScoreBoard = Button(ui, "buttonScoreBoard");
        // Built with the same DialogProfile builder the online menu uses, which already
        // deactivates it; it is added to hidden below as well.
        gc.dialogProfile = DialogProfile(ui);
        gc.DialogReady = Add<DialogReady>(ui, "DialogReady");
        gc.DialogReady.text = Label(gc.DialogReady.transform, "text");
        Button(gc.DialogReady.transform, "BtOK");
        Button(gc.DialogReady.transform, "BtClose");
        hidden.AddRange(new GameObject[] { gc.dialogProfile.gameObject, gc.DialogReady.gameObject });

        gc.targetTransform = target.transform;
        gc.playerTransform = player.transform;
        gc.targetSetPositionTarget = targetSetPosition;
        // The animation is taken from the male character only.
        gc.playerAnimation = male.GetComponent<PlayerAnimation>();
        gc.inputManager = inputManager;
        gc.playerChangeEquipmentMale = male;
        gc.playerChangeEquipmentFemale = female;
        gc.soundManager = soundManager;
        gc.particleManager = particleManager;
        gc.bowMaterials = bows;
        // Three blank 2×2 textures each for the turn and result arrays.
        gc.turnTexture = new Texture2D[] { new Texture2D(2, 2), new Texture2D(2, 2), new Texture2D(2, 2) };
        gc.resultTexture = new Texture2D[] { new Texture2D(2, 2), new Texture2D(2, 2), new Texture2D(2, 2) };
        // Runs last, so every Find, GetComponent and field assignment above sees these objects
        // while they are still active.
        foreach (GameObject go in hidden)
        {
            go.SetActive(false);
        }
    }
}
