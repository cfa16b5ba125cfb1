/*
 * Builds in code the objects the game's scripts expect, in a fixed order, and only then calls
 * Host.Wake and Host.Frame. That order lets every reference assigned here exist before the scripts
 * run. The helpers below each create and return one kind of object: plain children, panels with a
 * RectTransform, blank sprites, backdrops, characters, balls and goals. Several names and start
 * positions here are ones that Commands.State looks up or compares against, so changing them
 * changes what State reports.
 */
using System;
using System.Linq;
using Plugin;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's part of the start: builds what the game's scene would hold (objects named after
    /// their component, blank sprites for the art), wires the scripts' fields, wakes it and runs
    /// the first frame. Setting: PROMOTION_URL, the promotion's games list.
    /// </summary>
    public static class Scene
    {
        public static void Load()
        {
            Host.Reset();

            // At 100 pixels a unit, the 1024 by 768 blank gives a 10.24 by 7.68 unit backdrop. It
            // scales on both axes, while the ground below scales only in x.
            SpriteRenderer background = Backdrop("Background", ScaleType.Both, new Vector3(0, 0, 0), 1024, 768);
            // The 2048 by 200 ground is 20.48 by 2 units, centred at y -3. Its "Ground" tag and
            // Collider2D are added next.
            SpriteRenderer ground = Backdrop("Ground", ScaleType.ScaleX, new Vector3(0, -3, 0), 2048, 200);
            ground.gameObject.tag = "Ground";
            ground.gameObject.AddComponent<Collider2D>();
            var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
            // The camera sizes itself to the background sprite.
            camera.AddComponent<CameraResize>().target = background;

            var game = new GameObject("GameManager").AddComponent<GameManager>();
            // The characters stand at x -5, -2, 2 and 5, with y -2 set in Character. Strikers are
            // inside and keepers outside, between the goals at x -6 and 6.
            game.characterL1 = Character("CharacterL1", Team.Left, Role.Striker, -2, null);
            game.characterL2 = Character("CharacterL2", Team.Left, Role.GoalKeeper, -5, null);
            game.characterR1 = Character("CharacterR1", Team.Right, Role.Striker, 2, null);
            game.characterR2 = Character("CharacterR2", Team.Right, Role.GoalKeeper, 5, null);
            // Two balls, each passed to Host.Prefab as it is made.
            game.balls = new[] { Ball(), Ball() };
            game.ballPos = Child("BallPosition", null).transform;
            game.ballPos.position = new Vector3(0, 2, 0);
            game.background = background;
            game.ground = ground;
            // The spare backgrounds and grounds are blanks of the same pixel sizes as the live
            // ones.
            game.listBackground = new[] { Blank(1024, 768), Blank(1024, 768) };
            game.listGround = new[] { Blank(2048, 200), Blank(2048, 200) };
            Goal("GoalLeft", Team.Left, -6);
            Goal("GoalRight", Team.Right, 6);

            var skins = new GameObject("SkinManager").AddComponent<SkinManager>();
            skins.strikersL = Skins();
            skins.goalkeepersL = Skins();
            skins.strikersR = Skins();
            skins.goalkeepersR = Skins();

            var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
            // One Sound per SoundType, each clip named after its type, so the audio lines print
            // that type name.
            sound.mClips = Enum.GetValues<SoundType>().Select(type => new Sound { type = type, clip = new AudioClip { name = type.ToString() } }).ToArray();
            // Music and effects get separate AudioSources on the same object. State reads the
            // music one.
            sound.mMusicSource = sound.gameObject.AddComponent<AudioSource>();
            sound.mSfxSource = sound.gameObject.AddComponent<AudioSource>();

            var gui = new GameObject("GUIManager").AddComponent<GUIManager>();
            // Main menu, HUD and skin chooser start at y 0. Setting and pause start at 750 and
            // game over at 700.
            gui.mainmenu = Panel<MainMenu>(0);

            gui.gamehud = Panel<GameHud>(0);
            Transform hud = gui.gamehud.transform;
            gui.gamehud.btnLeft = Child("BtnLeft", hud);
            gui.gamehud.btnRight = Child("BtnRight", hud);
            gui.gamehud.txtLeftScore = Child("TxtLeftScore", hud).AddComponent<Text>();
            gui.gamehud.txtRightScore = Child("TxtRightScore", hud).AddComponent<Text>();
            gui.gamehud.textAnim = (RectTransform)Child("TextAnim", hud, typeof(RectTransform)).transform;
            gui.gamehud.textAnim.localPosition = new Vector3(0, 600, 0);
            gui.gamehud.goal = Child("TextGoal", gui.gamehud.textAnim).transform;
            gui.gamehud.outOfBound = Child("TextOutOfBound", gui.gamehud.textAnim).transform;

            gui.setting = Panel<Setting>(750);
            // The Setting and Pause panels, and GameOver's thisTransform, keep their RectTransform
            // in a field of their own. These casts rely on Panel adding a RectTransform.
            gui.setting.transform = (RectTransform)gui.setting.gameObject.transform;
            GameObject music = Child("ToggleMusic", gui.setting.transform);
            music.AddComponent<ToggleMusic>();
            // The ToggleMusic script and the Toggle it belongs with share one object.
            gui.setting.ToggleMusic = music.AddComponent<Toggle>();
            gui.setting.ToggleSound = Child("ToggleSound", gui.setting.transform).AddComponent<Toggle>();

            gui.pause = Panel<Pause>(750);
            gui.pause.transform = (RectTransform)gui.pause.gameObject.transform;

            gui.gameover = Panel<GameOver>(700);
            gui.gameover.thisTransform = (RectTransform)gui.gameover.gameObject.transform;
            gui.gameover.leftWin = Child("LeftWin", gui.gameover.transform).AddComponent<Image>();
            gui.gameover.rightWin = Child("RightWin", gui.gameover.transform).AddComponent<Image>();

            gui.choosePlayer = Panel<ChoosePlayer>(0);
            Transform choose = gui.choosePlayer.transform;
            // The selection preview is a right-team striker at x 0, made a child of the chooser
            // panel and flagged isCharacterSelect.
            gui.choosePlayer.character = Character("CharacterSelect", Team.Right, Role.Striker, 0, choose);
            gui.choosePlayer.character.isCharacterSelect = true;
            // These three names are the ones State lists for the skin chooser.
            gui.choosePlayer.btnPlay = Child("BtnPlay", choose);
            gui.choosePlayer.btnWatchVideo = Child("BtnWatchVideo", choose);
            gui.choosePlayer.btnLocked = Child("BtnLocked", choose);

            var promotion = new GameObject("Promotion").AddComponent<Promotion>();
            // An empty string when PROMOTION_URL is unset.
            promotion.url = Environment.GetEnvironmentVariable("PROMOTION_URL") ?? string.Empty;
            // A root-level popup. State reports the promotion only while an object named
            // PromoPopup can be found.
            GameObject popup = Child("PromoPopup", null);
            promotion.popupCanvasGroup = popup.AddComponent<CanvasGroup>();
            promotion.image = Child("PromoImage", popup.transform).AddComponent<Image>();
            promotion.btnPlay = Child("PromoPlay", popup.transform).AddComponent<Button>();
            promotion.btnYes = Child("PromoYes", popup.transform).AddComponent<Button>();
            promotion.btnNo = Child("PromoNo", popup.transform).AddComponent<Button>();

            // Each plugin component gets its own object named after its type, and no field of them
            // is set here.
            foreach (Type type in new[] { typeof(UnityAdsManager), typeof(AdmobController), typeof(UnityAnalytics), typeof(IAPManager), typeof(SocialNetwork) })
                new GameObject(type.Name, type);

            Host.Wake();
            Host.Frame();
        }

        /// <summary>
        /// Components are added by the constructor. A null parent leaves the object at the root.
        /// </summary>
        static GameObject Child(string name, Transform parent, params Type[] components)
        {
            var go = new GameObject(name, components);
            go.transform.parent = parent;
            return go;
        }

        static T Panel<T>(float y) where T : MonoBehaviour
        {
            // The RectTransform is passed to the constructor so the panel's transform is one. The
            // RectTransform casts above depend on it.
            var panel = new GameObject(typeof(T).Name, typeof(RectTransform)).AddComponent<T>();
            panel.transform.localPosition = new Vector3(0, y, 0);
            return panel;
        }

        static Sprite Blank(int width, int height)
        {
            return Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        }

        static Skin[] Skins()
        {
            // MAX_SKIN skins, each with a 100 by 200 body and a 40 by 100 arm, all blank.
            return Enumerable.Range(0, SkinManager.MAX_SKIN).Select(i => new Skin { body = Blank(100, 200), arm = Blank(40, 100) }).ToArray();
        }

        static SpriteRenderer Backdrop(string name, ScaleType type, Vector3 position, int width, int height)
        {
            var go = new GameObject(name);
            go.transform.position = position;
            var sprite = go.AddComponent<SpriteRenderer>();
            sprite.sprite = Blank(width, height);
            go.AddComponent<Background>().Type = type;
            return sprite;
        }

        // The hand sits 1 above the character's origin.
        static Character Character(string name, Team team, Role role, float x, Transform parent)
        {
            GameObject go = Child(name, parent);
            // The parent is set before this world position, so the chooser's preview also lands at
            // y -2.
            go.transform.position = new Vector3(x, -2, 0);
            var character = go.AddComponent<Character>();
            character.team = team;
            character.role = role;
            character.thisRigidbody = go.AddComponent<Rigidbody2D>();
            character.hingeJoint2D = go.AddComponent<HingeJoint2D>();
            character.hand = Child("Hand", go.transform).transform;
            character.hand.localPosition = new Vector3(0, 1, 0);
            character.body = Child("Body", go.transform).AddComponent<SpriteRenderer>();
            character.arm = Child("Arm", go.transform).AddComponent<SpriteRenderer>();
            return character;
        }

        static GameObject Ball()
        {
            // The BallDetect tag is set in the initializer, and all four components exist before
            // the sprite is assigned.
            var go = new GameObject("Ball", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(Ball)) { tag = "BallDetect" };
            go.GetComponent<SpriteRenderer>().sprite = Blank(60, 60);
            Host.Prefab(go);
            return go;
        }

        static void Goal(string name, Team team, float x)
        {
            // The Collider2D is added before Goal, and made a trigger at y 1 beside the
            // characters.
            GameObject go = Child(name, null, typeof(Collider2D), typeof(Goal));
            go.transform.position = new Vector3(x, 1, 0);
            go.GetComponent<Collider2D>().isTrigger = true;
            go.GetComponent<Goal>().team = team;
        }
    }
}
