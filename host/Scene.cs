// Host: the engine's stand-in part that Unity plays with the project's scene and prefabs, which are
// not written. It builds the scene objects and registers the UIPrefab windows as the prefabs would
// hold them (components, children, serialized fields, templates, tags, colliders, click wiring).
using System;
using System.Collections.Generic;
using System.Reflection;
using com.obtevo;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Static builder for every object the game finds at start-up. Build sets the asset folders,
    /// creates the camera and registers each window under "UIPrefab/&lt;name&gt;". Only after that
    /// does it create the quit dialog and the start object, so the registry is full before those
    /// components exist. Windows are wired by hand first, and Fill then creates whatever plain UI
    /// fields are still empty.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Colliders on this layer are what a tap or a Covered check can hit. The raycast mask is 1
        /// &lt;&lt; 5 = 32. Template colliders keep the default layer, so taps pass through ducks,
        /// monsters and thrown things.
        /// </summary>
        public const int UILayer = 5;
        public const float PixelScale = 1f / 320f;   // the NGUI root scales 640 px to 2 units

        /// <summary>
        /// Fill matches these types exactly. A field declared as a base type such as UITweener, or
        /// as a game class, is never created here and has to be assigned by hand.
        /// </summary>
        static readonly HashSet<Type> fillable = new HashSet<Type> {
            typeof(UILabel), typeof(UISprite), typeof(UIButton), typeof(UIToggle), typeof(UIGrid),
            typeof(UIScrollBar), typeof(UIScrollView), typeof(UIAnchor), typeof(UISpriteAnimation),
            typeof(TweenPosition), typeof(TweenScale), typeof(TweenAlpha), typeof(UIPlaySound),
            typeof(AudioSource), typeof(AudioListener), typeof(BoxCollider), typeof(Transform), typeof(GameObject) };

        /// <summary>
        /// Builds the scene: the UI camera, the quit dialog, the start object (MainPlayer, QuitGame,
        /// TestScene), and registers every window prefab under UIPrefab/.
        /// </summary>
        public static void Build(string root, string rankUrl)
        {
            // Both folders are set before any window is built, so every later load resolves under
            // the found root.
            Application.streamingAssetsPath = System.IO.Path.Combine(root, "StreamingAssets");
            Resources.Folder = System.IO.Path.Combine(root, "Resources");

            // With orthographic size 1 the view is 2 units tall. At PixelScale that is 640 px, and
            // a 960 px width then spans 3 units.
            Camera cam = new GameObject("UICamera").AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 1;
            // The camera sits at z −10, looking toward +z. A smaller z is nearer the camera, which
            // is what Covered compares.
            cam.transform.position = new Vector3(9, 1, -10);
            // Set before the windows are built. Tap, Covered and OnScreen all project through this
            // camera.
            UICamera.currentCamera = cam;

            // Windows are registered ahead of the quit dialog and the start object.
            RegisterWindows(cam, rankUrl);

            // The quit dialog is a scene object rather than a registered window. It is centred on
            // the camera's x and y at z 0 and scaled like a window.
            GameObject quitUI = Node("QuitUI", null, 0, 0);
            quitUI.transform.position = new Vector3(9, 1, 0);
            quitUI.transform.localScale = new Vector3(PixelScale, PixelScale, 1);
            QuitGameUI quitGameUI = quitUI.AddComponent<QuitGameUI>();
            Label("QuitText", quitUI, "确定退出游戏吗？");
            Button("Yes", quitUI, quitGameUI, "OnYesClick");
            Button("Cancel", quitUI, quitGameUI, "OnCancelClick");
            // The dialog stays hidden until something activates it through the reference handed to
            // QuitGame below.
            quitUI.SetActive(false);

            // The three start components are added in this order on one object. QuitGame gets the
            // dialog at the moment it is added.
            GameObject start = new GameObject("GameStart");
            start.AddComponent<MainPlayer>();
            start.AddComponent<QuitGame>().GO_QuitUI_ = quitUI;
            start.AddComponent<TestScene>();
        }

        static void RegisterWindows(Camera cam, string rankUrl)
        {
            // 音频
            GameObject audio = Window("AudioManager");
            // The listener and source are put on the window itself before Fill runs. Fill then
            // sees both fields set and creates no child objects for them.
            AudioManage audioManage = audio.AddComponent<AudioManage>();
            audioManage.AudioListener_ = audio.AddComponent<AudioListener>();
            audioManage.AudioSource_ = audio.AddComponent<AudioSource>();
            Fill(audioManage);
            Register(audio);

            // GameControl, Store and Lucky are large enough to have their own builders. Each one
            // returns its inactive root for registration.
            Register(GameControl(cam));
            Register(Store());
            Register(Lucky());

            GameObject set = Window("SetUI");
            SetUI setUI = set.AddComponent<SetUI>();
            // The toggles both sit at 0,0. Each one calls its SetUI handler through onChange, not
            // onClick.
            setUI.musicToggle_ = Toggle("Music", set, setUI, "OnMusicClickEvent");
            setUI.effectToggle_ = Toggle("Effect", set, setUI, "OnEffectClickEvent");
            Button("Return", set, setUI, "OnReture");
            Register(set);

            GameObject rank = Window("RankUI");
            RankUI rankUI = rank.AddComponent<RankUI>();
            // This is the --rank argument. Without it, the default address set in Program is used.
            rankUI.httpAddress_ = rankUrl;
            // The list sits 200 px above the window centre. Its vertical grid spaces rows 80 px
            // apart.
            rankUI.rankParent_ = Node("List", rank, 0, 200);
            rankUI.rankGrid_ = rankUI.rankParent_.AddComponent<UIGrid>();
            rankUI.rankGrid_.arrangement = UIGrid.Arrangement.Vertical;
            rankUI.rankGrid_.cellHeight = 80;
            // The row template is an inactive child of the list itself. Fill gives it its plain UI
            // parts before it is switched off.
            RankItem rankItem = Node("RankItem", rankUI.rankParent_, 0, 0).AddComponent<RankItem>();
            Fill(rankItem);
            rankItem.gameObject.SetActive(false);
            rankUI.rankItemObj_ = rankItem;
            rankUI.waitAnim_ = Label("Waiting", rank, "加载中...").gameObject;
            // The second call finds the Return button made by the first one and appends a second
            // handler. A single click therefore runs OnReture and then OnReturnGameFace.
            Button("Return", rank, rankUI, "OnReture");
            Button("Return", rank, rankUI, "OnReturnGameFace");
            Register(rank);

            GameObject help = Window("HelpUI");
            help.AddComponent<HelpUI>();
            Label("HelpText", help, "拖动左侧移动，点击屏幕发射斧头，道具按钮投掷道具。");
            Button("Return", help, help.GetComponent<HelpUI>(), "OnReture");
            Register(help);

            // 关于：没有自己的类，和帮助一样是一个只有返回按钮的说明窗口
            GameObject about = Window("AboutUI");
            // AboutUI borrows HelpUI for its return handler. The component is added inline so that
            // it can be the button's target.
            Label("AboutText", about, "关于本游戏");
            Button("Return", about, about.AddComponent<HelpUI>(), "OnReture");
            Register(about);

            GameObject msg = Window("CommonMsgUI");
            CommonMsgUI commonMsgUI = msg.AddComponent<CommonMsgUI>();
            // Both buttons exist before Fill runs. Because they are not assigned to any field,
            // Fill still decides the message window's own fields on its own.
            Button("MsgOK", msg, commonMsgUI, "OnOkBtEvent");
            Button("MsgClose", msg, commonMsgUI, "OnCloseEvent");
            Fill(commonMsgUI);
            Register(msg);

            GameObject show = Window("ShowMessage");
            ShowMessage showMessage = show.AddComponent<ShowMessage>();
            // The two tween edits below depend on Fill having just created animAlpha and
            // animPosition as child tweens, so they must come after it.
            Fill(showMessage);
            showMessage.animAlpha.from = 1;
            showMessage.animPosition.to = new Vector3(0, 100, 0);
            Register(show);
        }

        /// <summary>
        /// The main interface: menu (GameFace), play area (GameUI) and results (SettleAccounts).
        /// The play area's frames for ducks, monsters and thrown things have their origin at the
        /// bottom-left corner of the 960×640 screen.
        /// </summary>
        static GameObject GameControl(Camera cam)
        {
            GameObject root = Window("GameControl");

            // 游戏区
            GameObject play = Node("Play", root, 0, 0);
            // In window pixels the menu is at z 0, its backdrop at 0.5 and the play area at 2. The
            // window's z scale is 1, so these are also world offsets. While the menu is on screen,
            // Covered therefore reports play-area objects as hidden.
            play.transform.localPosition = new Vector3(0, 0, 2);   // behind the menu's backdrop
            GameUI gameUI = play.AddComponent<GameUI>();
            GameObject coinIcon = Node("CoinIcon", play, -400, 290);
            // This single disabled pulse, from 1.3 scale back to 1, is shared by the bubble coin
            // and the coin burst further down.
            TweenScale coinPulse = Tween<TweenScale>(coinIcon);
            coinPulse.from = new Vector3(1.3f, 1.3f, 1);
            coinPulse.to = new Vector3(1, 1, 1);
            gameUI.coinLabel_ = Label("Coin", play, "", -340, 290);
            gameUI.comboLabel_ = Label("Combo", play, "", 0, 290);
            gameUI.dayLabel_ = Label("Day", play, "", 300, 290);
            gameUI.tipsLabel_ = Label("Tips", play, "", 0, 240);
            gameUI.night_ = Node("Night", play, 0, 0);
            gameUI.night_.SetActive(false);

            // The hero's 100×160 collider stays on the default layer. Taps never land on it; it
            // only serves trigger checks.
            GameObject hero = Node("Hero", play, -465, 0);
            WeaponObj weapon = hero.AddComponent<WeaponObj>();
            Collider(hero, 100, 160);
            weapon.Camera_ = cam;
            weapon.RoleAnim_ = Anim("Role", hero);
            // Thrown things are spawned under this node at (−480, −320). That is half of 960×640,
            // which puts its origin at the screen's bottom-left.
            weapon.parent = Node("Thrown", play, -480, -320);
            gameUI.weaponObj_ = weapon;

            GameObject shootArea = Node("ShootArea", play, 0, 0);
            // The shoot area's local z of 1 puts it at world z 3, behind the prop buttons at z 2.
            // A tap on a button therefore hits the button first, and any other tap in the play
            // area reaches OnClickScreen.
            shootArea.transform.localPosition = new Vector3(0, 0, 1);
            shootArea.AddComponent<ShootArea>().WeaponObj_ = weapon;
            Collider(shootArea, 960, 640).gameObject.layer = UILayer;
            shootArea.AddComponent<UIButton>().onClick.Add(new EventDelegate(weapon, "OnClickScreen"));

            weapon.PropUI_ = Node("PropUI", play, 0, -290).AddComponent<PropUI>();
            Fill(weapon.PropUI_);
            // The button handlers are named from this list. For example, index 1 gives
            // "BtnHuixuanbiao" calling OnHuixuanbiaoClick at x = 200 + 100 = 300.
            string[] props = { "Shibiaoqiang", "Huixuanbiao", "Shirenhua" };
            weapon.PropButton_ = new UIButton[3];
            weapon.PropShade_ = new UISprite[4];
            for (int i = 0; i < 3; i++)
            {
                weapon.PropButton_[i] = Button("Btn" + props[i], play, weapon, "On" + props[i] + "Click", 200 + 100 * i, -280);
                // Each shade shares its object with an empty label named Shade. Show skips labels
                // whose text is empty, so the label prints nothing.
                weapon.PropShade_[i] = Label("Shade", weapon.PropButton_[i].gameObject, "").gameObject.AddComponent<UISprite>();
            }
            // PropShade_ has a fourth slot. It is filled by a separate shade at x 100, left of the
            // three prop buttons.
            weapon.PropShade_[3] = Node("FutouShade", play, 100, -280).AddComponent<UISprite>();

            // 子弹和道具模板
            BulletObj bullet = Template<BulletObj>("Bullet", weapon.parent, Def.TagBullet, 40, 40);
            bullet.child_ = Node("Spin", bullet.gameObject, 0, 0).transform;
            weapon.BulletObj_bullet_ = bullet;
            Shibiaoqiang shibiaoqiang = Template<Shibiaoqiang>("Shibiaoqiang", weapon.parent, Def.TagProp, 60, 60);
            shibiaoqiang.Shibiaoqiang_ = Node("Spin", shibiaoqiang.gameObject, 0, 0).transform;
            weapon.Shibiaoqiang_ = shibiaoqiang;
            Huixuanbiao huixuanbiao = Template<Huixuanbiao>("Huixuanbiao", weapon.parent, Def.TagProp, 60, 60);
            huixuanbiao.Role_ = hero.transform;
            weapon.Huixuanbiao_ = huixuanbiao;
            Shirenhua shirenhua = Template<Shirenhua>("Shirenhua", weapon.parent, Def.TagProp, 80, 80);
            shirenhua.BoxCollider_ = shirenhua.GetComponent<BoxCollider>();
            shirenhua.TweenAlpha_ = Tween<TweenAlpha>(shirenhua.gameObject);
            shirenhua.Small_ = Node("Small", shirenhua.gameObject, 0, 0);
            shirenhua.Big_ = Node("Big", shirenhua.gameObject, 0, 0);
            // Only the small form starts visible.
            shirenhua.Big_.SetActive(false);
            weapon.Shirenhua_ = shirenhua;

            // 鸭子
            GameObject ducks = Node("Ducks", play, -480, -320);
            DuckManager duckManager = ducks.AddComponent<DuckManager>();
            // Duck templates are kept in this order: normal, iron, special.
            duckManager.DuckObj_ = new DuckObj[] { Duck<NormalDuck>(ducks), Duck<IronDuck>(ducks), Duck<SpecialDuck>(ducks) };
            // The bubble coin carries the normal-duck tag, so it takes the same hits. It also
            // drives the shared coin pulse and the play-area coin label.
            BubbleCoin bubble = Template<BubbleCoin>("Bubble", ducks, Def.TagNormalDuck, 80, 80);
            bubble.boxcollider = bubble.GetComponent<BoxCollider>();
            bubble.Coin_ = coinPulse;
            bubble.CoinText_ = gameUI.coinLabel_;
            bubble.Bubble_ = Node("Bubble", bubble.gameObject, 0, 0);
            bubble.PlayAnim_ = Anim("Anim", bubble.gameObject);
            duckManager.BubbleCoinObj_ = bubble;
            gameUI.duckManager_ = duckManager;

            // 怪物，按 Obstacle 表的 id 顺序
            GameObject obstacles = Node("Obstacles", play, -480, -320);
            ObstracleMg obstracleMg = obstacles.AddComponent<ObstracleMg>();
            obstracleMg.ObsParent_ = obstacles;
            // The snake is filled on its own first so that MoveupObj_ exists before it is hidden.
            // The second Fill in the loop skips every field the first one set.
            SnakeObj snake = Template<SnakeObj>("Snake", obstacles, Def.TagDie, 150, 80);
            snake.BoxCollider_ = snake.GetComponent<BoxCollider>();
            Fill(snake);
            snake.MoveupObj_.SetActive(false);
            SpiderMan spider = Template<SpiderMan>("Spider", obstacles, Def.TagDie, 100, 100);
            SquirrelObj squirrel = Template<SquirrelObj>("Squirrel", obstacles, Def.TagDie, 100, 100);
            squirrel.PineCone_ = Template<PineCone>("PineCone", squirrel.gameObject, Def.TagDie, 40, 40);
            PigObj pig = Template<PigObj>("Pig", obstacles, Def.TagDie, 150, 100);
            BatObj bat = Template<BatObj>("Bat", obstacles, Def.TagDie, 100, 80);
            // A null tag gives the eagle template neither a tag nor a collider.
            Eagle eagle = Template<Eagle>("Eagle", obstacles, null, 0, 0);
            obstracleMg.obstacleObj_ = new ObstacleObj[] { snake, spider, squirrel, pig, bat, eagle };
            foreach (ObstacleObj obstacle in obstracleMg.obstacleObj_)
            {
                obstacle.Role_ = weapon;
                // Role_ is set before Fill. Fill then creates the remaining plain parts, including
                // the Anim_ turned off just below.
                Fill(obstacle);
            }
            squirrel.Anim_.enabled = false;
            eagle.Anim_.enabled = false;
            gameUI.obstracleMg_ = obstracleMg;

            // 关卡条、连击奖励、特效
            gameUI.showIcon_ = Node("DayBar", play, 0, 200).AddComponent<ShowIcon>();
            // The bar is its own icon group. Its single DayIcon toggle is an inactive template.
            gameUI.showIcon_.iconGroup_ = gameUI.showIcon_.gameObject;
            gameUI.showIcon_.iconCheckbox_ = Node("DayIcon", gameUI.showIcon_.gameObject, 0, 0).AddComponent<UIToggle>();
            gameUI.showIcon_.iconCheckbox_.gameObject.SetActive(false);
            ComboReward comboReward = Node("ComboReward", play, 0, 0).AddComponent<ComboReward>();
            // The reward targets are the three prop buttons' transforms, in the same order as the
            // props list.
            comboReward.PropPos_ = new Transform[] { weapon.PropButton_[0].transform, weapon.PropButton_[1].transform, weapon.PropButton_[2].transform };
            comboReward.BeginPos_ = Node("ComboBegin", play, 0, 0).transform;
            comboReward.PropUI_ = weapon.PropUI_;
            Fill(comboReward);
            comboReward.gameObject.SetActive(false);
            gameUI.comboReward_ = comboReward;
            gameUI.hitObj_ = Node("HitFx", play, 0, 0).AddComponent<HitObj>();
            gameUI.hitObj_.gameObject.SetActive(false);
            gameUI.coinBoom_ = Node("CoinBoom", play, 0, 0).AddComponent<CoinBoom>();
            gameUI.coinBoom_.Coin_ = coinPulse;
            gameUI.coinBoom_.CoinText_ = gameUI.coinLabel_;
            gameUI.coinBoom_.gameObject.SetActive(false);

            // 主菜单，盖在游戏区上面，开始时向上滑出
            GameObject menu = Node("Menu", root, 0, 0);
            GameFace gameFace = menu.AddComponent<GameFace>();
            // The slide is 640 px, one full screen height, over 0.5 s. Once it finishes, StartGame
            // runs and the menu and backdrop lie above the view.
            gameFace.GameTween_ = Tween<TweenPosition>(menu);
            gameFace.GameTween_.to = new Vector3(0, 640, 0);
            gameFace.GameTween_.duration = 0.5f;
            gameFace.GameTween_.onFinished.Add(new EventDelegate(gameFace, "StartGame"));
            GameObject menuBg = Node("MenuBg", menu, 0, 0);
            menuBg.transform.localPosition = new Vector3(0, 0, 0.5f);
            // This is the full-screen backdrop on the UI layer. Sitting between the menu controls
            // and the play area, it blocks taps to the play area until the menu slides away.
            Collider(menuBg, 960, 640).gameObject.layer = UILayer;
            gameFace.coinLabel_ = Label("MenuCoin", menu, "", -380, 280);
            gameFace.startBtn = Button("Start", menu, gameFace, "OnStartClickEvent", 0, -100).gameObject;
            string[] buttons = { "Store", "Rank", "Set", "Lucky", "Share", "Help", "More", "About", "Exit" };
            // The nine buttons run from x −400 to 400 in 100 px steps. Each calls
            // On<Name>ClickEvent; for example, index 8 is Exit at x 400.
            for (int i = 0; i < buttons.Length; i++)
            {
                Button(buttons[i], menu, gameFace, "On" + buttons[i] + "ClickEvent", -400 + 100 * i, -240);
            }
            gameFace.gameUI = gameUI;

            // 结算
            GameObject settle = Node("Settle", root, 0, 0);
            settle.transform.localPosition = new Vector3(0, 0, 2);
            SettleAccounts accounts = settle.AddComponent<SettleAccounts>();
            accounts.comboLabel_ = new UILabel[] { Label("ComboShibiaoqiang", settle, ""), Label("ComboHuixuanbiao", settle, ""), Label("ComboShirenhua", settle, "") };
            Fill(accounts);
            // Home and Again are wired to the menu, not to the results. Again reuses the menu's
            // start handler.
            Button("Home", settle, gameFace, "OnHomeClickEvent", -100, -200);
            Button("Again", settle, gameFace, "OnStartClickEvent", 100, -200);
            settle.SetActive(false);
            gameFace.accounts = accounts;

            // The menu is filled last, after all its hand-set fields, so only fields that are
            // still empty get child objects.
            Fill(gameFace);
            return root;
        }

        /// <summary>
        /// A duck template: body sprite (flipped by Duck_), hit box tagged NormalDuck, a larger scare
        /// zone tagged DuckScare, and the death animation.
        /// </summary>
        static DuckObj Duck<T>(GameObject parent) where T : DuckObj
        {
            T duck = Node(typeof(T).Name, parent, 0, 0).AddComponent<T>();
            GameObject body = Node("Body", duck.gameObject, 0, 0);
            duck.SprDuck_ = body.AddComponent<UISprite>();
            duck.Spriteanim_ = body.AddComponent<UISpriteAnimation>();
            // Duck_ is found by name on the concrete type. A T without a public Duck_ field makes
            // GetField return null and this line throw.
            typeof(T).GetField("Duck_").SetValue(duck, body.transform);
            if (duck is IronDuck iron)
            {
                // The iron duck's vertigo animation is the same component as its body animation.
                iron.VertigoAnim = duck.Spriteanim_;
            }
            duck.SprBoom_ = Node("Boom", duck.gameObject, 0, 0);
            duck.PlayAnim_ = Anim("BoomAnim", duck.SprBoom_);
            duck.SprBoom_.SetActive(false);

            // The small box is the hit box and the large one is the scare zone, both tagged.
            // Template leaves them inactive, so the loop below reactivates them inside the
            // still-inactive duck template.
            ScareDuck hit = Template<ScareDuck>("Hit", duck.gameObject, Def.TagNormalDuck, 368, 266);
            ScareDuck scare = Template<ScareDuck>("Scare", duck.gameObject, Def.TagDuckScare, 900, 700);
            foreach (ScareDuck s in new ScareDuck[] { hit, scare })
            {
                s.gameObject.SetActive(true);
                s.NormalDuck_ = duck;
                s.BoxCollider_ = s.GetComponent<BoxCollider>();
            }
            // The hit box also holds the scare zone's collider, letting one component reach both.
            hit.BoxCollider2_ = scare.BoxCollider_;
            duck.ScareDuck_ = hit;
            Fill(duck);
            // The finished duck is kept as an inactive template.
            duck.gameObject.SetActive(false);
            return duck;
        }

        static GameObject Store()
        {
            GameObject root = Window("StoreUI");
            StoreUI store = root.AddComponent<StoreUI>();
            store.show_BuyGood_ = Node("GoodsPage", root, 0, 0);
            store.show_Coins_ = Node("CoinsPage", root, 0, 0);
            store.goodSV_ = store.show_BuyGood_.AddComponent<UIScrollView>();
            store.coinSV_ = store.show_Coins_.AddComponent<UIScrollView>();
            store.good_parent_ = Node("Goods", store.show_BuyGood_, -300, 0);
            store.coin_parent_ = Node("Coins", store.show_Coins_, -300, 0);
            store.goodGrid_ = store.good_parent_.AddComponent<UIGrid>();
            store.coinGrid_ = store.coin_parent_.AddComponent<UIGrid>();
            store.good_Button_ = Button("GoodsTab", root, store, "OnDisplayGood", -200, 250);
            store.coin_Button_ = Button("CoinsTab", root, store, "OnDisplayCoin", 200, 250);
            store.shopButton_ = store.good_Button_.gameObject;
            store.rmbButton_ = store.coin_Button_.gameObject;
            // As with RankUI, the second Return call reuses the first button, so one click runs
            // both handlers in order.
            Button("Return", root, store, "OnReture", 400, 250);
            Button("Return", root, store, "OnReturnGameFace", 400, 250);

            store.goodControl_ = Card<GoodControl>("GoodCard", store.good_parent_, store);
            store.coinControl_ = Card<CoinsControl>("CoinCard", store.coin_parent_, store);

            // 购买确认框，Start 时自己隐藏
            GameObject confirm = Node("ConfirmBox", root, 0, 0);
            ConfirmBox box = confirm.AddComponent<ConfirmBox>();
            Button("ConfirmOK", confirm, box, "OnOkBtEvent", -100, -100);
            Button("ConfirmClose", confirm, box, "OnCloseEvent", 100, -100);
            // The confirm box and the store are filled after all their hand wiring, so Fill adds
            // only what is still empty.
            Fill(box);
            Fill(store);
            return root;
        }

        /// <summary>
        /// A store card template: clicked on itself (its own OnClick), pointing back at the store.
        /// </summary>
        static T Card<T>(string name, GameObject parent, StoreUI store) where T : MonoBehaviour
        {
            T card = Node(name, parent, 0, 0).AddComponent<T>();
            // Cards carry their own 180×240 collider on the UI layer, so a tap reaches them
            // directly.
            Collider(card.gameObject, 180, 240).gameObject.layer = UILayer;
            // storeInfo_ is set by reflection because the two card types share no declared base
            // type beyond MonoBehaviour.
            typeof(T).GetField("storeInfo_").SetValue(card, store);
            Fill(card);
            card.gameObject.SetActive(false);
            return card;
        }

        static GameObject Lucky()
        {
            GameObject root = Window("LuckyUI");
            LuckyUI lucky = root.AddComponent<LuckyUI>();
            AwardManager award = root.AddComponent<AwardManager>();
            award.luckyInfo_ = lucky;
            // The Spin button object is shared: the lucky face and the award manager hold it, and
            // clicks go to OnSpin.
            lucky.luckyButton = award.luckyButton = Button("Spin", root, award, "OnSpin", 0, -200);
            lucky.button_Label_ = Label("SpinLabel", lucky.luckyButton.gameObject, "");
            // A null method adds no click handler. RechargeButton is then added to the same
            // object.
            RechargeButton recharge = Button("Recharge", root, null, null, 300, -200).gameObject.AddComponent<RechargeButton>();
            recharge.luckyFace_ = lucky;
            award.rechargeButton_ = recharge;
            Button("Return", root, lucky, "OnReture", 400, 250);
            Button("Return", root, lucky, "OnReturnGameFace", 400, 250);

            // 三个转轮，每个带 13 种奖品精灵，顺序同 AwardManager.Awards
            award.Choujiang_ = new LuckyMachine[3];
            for (int i = 0; i < 3; i++)
            {
                // The reels sit at x −200, 0 and 200, starting 1315 px up.
                LuckyMachine reel = Node("Reel" + (i + 1), root, -200 + 200 * i, 1315).AddComponent<LuckyMachine>();
                reel.childParent_ = Node("Strip", reel.gameObject, 0, 0);
                // Prizes are laid 120 px apart downward, one per entry in Awards. With 13 prizes,
                // prize 12 sits at 1315 − 1440 = −125 px in the window.
                reel.Spr_Prop_ = new UISprite[award.Awards.Length];
                for (int k = 0; k < reel.Spr_Prop_.Length; k++)
                {
                    reel.Spr_Prop_[k] = Node("Prize" + k, reel.childParent_, 0, -120 * k).AddComponent<UISprite>();
                    reel.Spr_Prop_[k].spriteName = "lucky_" + k;
                }
                award.Choujiang_[i] = reel;
            }
            // Only the lucky face is filled. The award manager's fields are all set by hand above.
            Fill(lucky);
            return root;
        }

        // ---- building blocks ----

        static GameObject Window(string name)
        {
            GameObject root = new GameObject(name);
            // The window is inactive before any part is added and stays inactive when registered.
            // Its scale turns pixel coordinates into units.
            root.SetActive(false);
            root.transform.localScale = new Vector3(PixelScale, PixelScale, 1);
            return root;
        }

        static void Register(GameObject window)
        {
            // The key is the folder plus the window name, for example "UIPrefab/StoreUI".
            Resources.Register("UIPrefab/" + window.name, window);
        }

        static GameObject Node(string name, GameObject parent, float x, float y)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                // The parent is set first so that the position and scale below are local to it.
                // With a null parent, the node is a scene root.
                go.transform.parent = parent.transform;
            }
            go.transform.localPosition = new Vector3(x, y, 0);
            go.transform.localScale = new Vector3(1, 1, 1);
            return go;
        }

        static BoxCollider Collider(GameObject go, float w, float h)
        {
            // The size is in the object's local pixels. The collider is a trigger and stays on the
            // default layer unless the caller moves it.
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = new Vector3(w, h, 1);
            box.isTrigger = true;
            return box;
        }

        static UILabel Label(string name, GameObject parent, string text, float x = 0, float y = 0)
        {
            UILabel label = Node(name, parent, x, y).AddComponent<UILabel>();
            label.text = text;
            return label;
        }

        /// <summary>
        /// A button with a collider on the UI layer whose click calls target.method (several
        /// handlers on one button are several calls with the same name).
        /// </summary>
        static UIButton Button(string name, GameObject parent, MonoBehaviour target, string method, float x = 0, float y = 0)
        {
            GameObject go = null;
            // Any earlier child with this name and a UIButton is reused; if several match, the
            // last one wins. On reuse, x and y are ignored.
            foreach (Transform child in parent.transform)
            {
                if (child.name == name && child.GetComponent<UIButton>() != null)
                {
                    go = child.gameObject;
                }
            }
            if (go == null)
            {
                go = Node(name, parent, x, y);
                go.AddComponent<UIButton>();
                Collider(go, 90, 60).gameObject.layer = UILayer;
            }
            UIButton button = go.GetComponent<UIButton>();
            // With no method, the button gets no handler. It still has its collider, so the Click
            // call from Tap or a typed command reaches it.
            if (method != null)
            {
                button.onClick.Add(new EventDelegate(target, method));
            }
            return button;
        }

        static UIToggle Toggle(string name, GameObject parent, MonoBehaviour target, string method)
        {
            // Unlike Button, a new node is always made here.
            GameObject go = Node(name, parent, 0, 0);
            UIToggle toggle = go.AddComponent<UIToggle>();
            Collider(go, 90, 60).gameObject.layer = UILayer;
            toggle.onChange.Add(new EventDelegate(target, method));
            return toggle;
        }

        static T Tween<T>(GameObject go) where T : UITweener
        {
            T tween = go.AddComponent<T>();
            // Tweens start disabled so that nothing plays until game code enables them.
            tween.enabled = false;
            return tween;
        }

        static PlayAnim Anim(string name, GameObject parent)
        {
            PlayAnim anim = Node(name, parent, 0, 0).AddComponent<PlayAnim>();
            anim.Spr_Anim_ = anim.gameObject.AddComponent<UISprite>();
            return anim;
        }

        /// <summary>
        /// An inactive template child with a tagged trigger collider (no collider when tag is null).
        /// </summary>
        static T Template<T>(string name, GameObject parent, string tag, float w, float h) where T : Component
        {
            GameObject go = Node(name, parent, 0, 0);
            T component = go.AddComponent<T>();
            if (tag != null)
            {
                // Only tagged templates get a collider.
                go.tag = tag;
                Collider(go, w, h);
            }
            go.SetActive(false);
            return component;
        }

        /// <summary>
        /// Generic filler for serialized fields: every public field still empty whose type is a
        /// plain UI or engine part gets a child object named after the field, holding that part.
        /// </summary>
        static void Fill(Component component)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // The check uses an exact type match. A field that already holds a live object is
                // left alone.
                if (!fillable.Contains(field.FieldType) || field.GetValue(component) as UnityEngine.Object != null)
                {
                    continue;
                }
                // Trailing underscores are dropped from the child's name. For example, an empty
                // UILabel field "coinLabel_" gets a child "coinLabel" holding a new UILabel.
                GameObject child = Node(field.Name.TrimEnd('_'), component.gameObject, 0, 0);
                object value = child;
                if (field.FieldType == typeof(Transform))
                {
                    value = child.transform;
                }
                else if (field.FieldType != typeof(GameObject))
                {
                    Component part = child.AddComponent(field.FieldType);
                    // Created tweeners are disabled, the same as those made through Tween.
                    if (part is UITweener)
                    {
                        ((UITweener)part).enabled = false;
                    }
                    value = part;
                }
                field.SetValue(component, value);
            }
        }
    }
}
