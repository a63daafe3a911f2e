/*
 * Register links each scene number to a builder and adds two named materials. Each builder creates
 * GameObjects with Obj, Tappable and Add, then sets the fields that scripts read from one another;
 * chained assignments often hand one object to several scripts at once. Prefabs are made by
 * passing a built object to Engine.MakePrefab. BuildHouse ends with Blanks, which walks every
 * object the engine knows and fills each public reference still left null on the game's scripts.
 * Blanks runs last so that it sees every object built and keeps every reference set by hand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: builds the objects Unity's scene files would hold and registers
/// them with the engine stand-in: 0 the splash, 10 the loading screen, 1 the house, 11 the mini
/// game's splash, 12 the mini game. Objects that several scripts share are set by hand; every
/// other reference the scene would set is filled with a fresh blank object by Blanks.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Food ids, in the order the shelf items are built. The first three go on the food shelf and
    /// the rest on the drinks shelf.
    /// </summary>
    public static readonly string[] Foods = { "apple", "bread", "pizza", "milk", "juice" };

    public static void Register()
    {
        Engine.RegisterScene(0, BuildSplash);
        Engine.RegisterScene(10, BuildLoading);
        Engine.RegisterScene(1, BuildHouse);
        Engine.RegisterScene(11, BuildMiniGameSplash);
        Engine.RegisterScene(12, BuildMiniGame);

        // Two named materials that scripts can look up by name, both using the Standard shader.
        Engine.RegisterAsset("Trans", new Material(Shader.Find("Standard")));
        Engine.RegisterAsset("Haloween", new Material(Shader.Find("Standard")));
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Passing false to SetParent keeps the child's local position, so children start at their
        // parent's origin.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    /// <summary>
    /// Objects the player taps or touches get a SphereCollider.
    /// </summary>
    static GameObject Tappable(string name, GameObject parent, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        Add<SphereCollider>(go);
        return go;
    }

    /// <summary>
    /// The clip is created through Activator with nonPublic set to true, which can also reach a
    /// non-public constructor, and is then given its name.
    /// </summary>
    static AudioClip Clip(string name) { AudioClip c = (AudioClip)Activator.CreateInstance(typeof(AudioClip), true); c.name = name; return c; }

    // ---- scene 0 and 10 ----

    static void BuildSplash()
    {
        Add<Loading>(Obj("Loading"));
    }

    static void BuildLoading()
    {
        GameObject splash = Obj("Loading1");
        Loading1 loading = Add<Loading1>(splash);
        loading.LoadBar = Add<Image>(Obj("LoadBar", splash));
        // The load bar starts empty.
        loading.LoadBar.fillAmount = 0;
    }

    // ---- scene 11 and 12 ----

    static void BuildMiniGameSplash()
    {
        Add<Loading2>(Obj("Loading2"));
    }

    static void BuildMiniGame()
    {
        GameObject panel = Obj("PanelGlavni");
        // The game-over panel is a hidden child of the main panel.
        Add<MainManager1>(panel).gameOverPanel = Obj("GameOverPanel", panel, false);
        GameObject character = Obj("Character");
        Character flappy = Add<Character>(character);
        flappy.jumpForce = new Vector2(0, 300);
        // The character gets a Rigidbody2D, a small box collider and a jump sound, and starts at
        // the origin.
        Add<Rigidbody2D>(character);
        Add<BoxCollider2D>(character).size = new Vector2(0.5f, 0.5f);
        Add<AudioSource>(character).clip = Clip("Skok");
        Add<Landscape>(Obj("Landscape"));
        GameObject bottom = Obj("KrajnjaGranica");
        // KrajnjaGranica is a collider 30 wide that sits below the character's starting point.
        bottom.transform.position = new Vector3(0, -7, 0);
        Add<BoxCollider2D>(bottom).size = new Vector2(30, 1);
        GameObject gate = Obj("PrvaHvata");
        gate.transform.position = new Vector3(-5.3f, 3, 0);
        Add<BoxCollider2D>(gate).size = new Vector2(0.5f, 0.5f);
    }

    // ---- scene 1: the house ----

    static void BuildHouse()
    {
        // Every manager sits on the single GameManagers object.
        GameObject gm = Obj("GameManagers");
        Add<Managers>(gm);
        Add<DatabaseManager>(gm);
        PlayerManager player = Add<PlayerManager>(gm);
        // The four needs share the base type Need. Each gets its own slider, named after the
        // need's type (for example PlayNeedSlider), with a maximum of 100.
        foreach (Need need in new Need[] { Add<PlayNeed>(gm), Add<EatNeed>(gm), Add<WcNeed>(gm), Add<SleepNeed>(gm) })
        {
            need.slid = Add<Slider>(Obj(need.GetType().Name + "Slider"));
            need.slid.maxValue = 100;
        }
        CoinManager coins = Add<CoinManager>(gm);
        InventoryManager inventory = Add<InventoryManager>(gm);
        FoodShelfManager shelf = Add<FoodShelfManager>(gm);
        WardrobeManager wardrobe = Add<WardrobeManager>(gm);
        LevelManager level = Add<LevelManager>(gm);
        ArrangementManager arrangement = Add<ArrangementManager>(gm);
        RoomManager room = Add<RoomManager>(gm);
        Ui ui = Add<Ui>(gm);
        Add<Settings>(gm);
        MicControlC micC = Add<MicControlC>(gm);

        AudioMixer mixer = new AudioMixer { name = "Mixer" };
        // A single mixer is shared by RoomManager, Ui and MicControlC.
        room.mixer = ui.mixer = micC.mixer = mixer;
        AudioSource global = Add<AudioSource>(Obj("GlobalAudioSource"));
        room.GlobalAudioSource = global;
        coins.coinDisplay = Add<Text>(Obj("Coins"));
        coins.coinDisplaySupermarket = Add<TextMesh>(Obj("CoinsSupermarket"));

        // The rooms and panels the scripts switch between.
        room.livingRoom = Obj("livingRoom", null, false);
        // Every room and panel is built inactive.
        room.Kitchen = Obj("Kitchen", null, false);
        room.BedRoom = Obj("BedRoom", null, false);
        room.WC = Obj("WC", null, false);
        room.Supermarket = Obj("Supermarket", null, false);
        room.MiniGamesSoba = Obj("MiniGamesSoba", null, false);
        room.SettingsSoba = Obj("SettingsSoba", null, false);
        room.Presvlacenje1 = Obj("Presvlacenje1", null, false);
        room.ShowerWc = Obj("ShowerWc", null, false);
        room.Halloween = Obj("Halloween", null, false);
        room.ShopPanel = Obj("ShopPanel", null, false);
        // Ui's ShopPanelMain is the same object as RoomManager's ShopPanel.
        ui.ShopPanelMain = room.ShopPanel;
        room.QuitPanel = Obj("QuitPanel", null, false);
        room.rateMenu = Obj("rateMenu", null, false);
        // KujnaBiraj is an active child of the hidden Supermarket.
        room.KujnaBiraj = Obj("KujnaBiraj", room.Supermarket);
        room.OdgledaoVideoPanel = Obj("OdgledaoVideoPanel", null, false);
        room.PareLikeShare = Obj("PareLikeShare", null, false);
        // MiniGamesSoba gets a child named Content that has a RectTransform.
        new GameObject("Content", typeof(RectTransform)).transform.SetParent(room.MiniGamesSoba.transform, false);
        room.ButonsMain = Obj("ButonsMain");
        room.ArrangeIcon = Obj("ArrangeIcon");
        room.Crno = Obj("Crno", null, false);
        // Makes one hidden percentage object per need, each with a Text child, and stores it by
        // reflection in the RoomManager field named like playPercentage. If that field did not
        // exist, GetField would return null and SetValue would throw.
        foreach (string need in new[] { "play", "eat", "wc", "sleep" })
        {
            GameObject percentage = Obj(need + "Percentage", null, false);
            Add<Text>(Obj("Text", percentage));
            typeof(RoomManager).GetField(need + "Percentage").SetValue(room, percentage);
        }

        // The pet and its touch areas.
        GameObject pet = Obj("Character");
        // PlayerManager's anim is the pet's Animator, the one whose state the show command prints.
        player.anim = Add<Animator>(pet);
        // RoomManager and both of the arrangement script's character fields get the same pet
        // object.
        room.Character = arrangement.character = arrangement.Character = pet;
        CharacterSoundPlayer voice = Add<CharacterSoundPlayer>(pet);
        voice._audioSrc = Add<AudioSource>(pet);
        voice.Anim_1 = Clip("Hii");
        Controllers(pet);
        // Each touch area is a Tappable child of the pet that carries its own script. The areas
        // that RoomManager and Soap need are also kept in RoomManager's fields.
        room.headCollider = Tappable("HeadTouch", pet);
        Add<HeadTouch>(room.headCollider);
        GameObject hand = Tappable("HandTouch", pet);
        Add<HandTouch>(hand).Grebe = new GameObject("Grebe", typeof(RectTransform));
        // Grebe is created active and then hidden.
        hand.GetComponent<HandTouch>().Grebe.SetActive(false);
        room.footCollider = Tappable("touchFoot", pet);
        Add<touchFoot>(room.footCollider);
        room.footCollider2 = Tappable("foottouchl", pet);
        Add<foottouchl>(room.footCollider2);
        Add<rep>(Tappable("rep", pet));
        room.playCollider = Tappable("Play", pet);
        Add<Play>(room.playCollider);
        Add<LeviSamar>(Tappable("LeviSamar", pet));
        // The eat area starts inactive; DragFood turns it on only while food is being dragged.
        room.eatCollider = Tappable("EatFood", pet, false);
        Add<EatFood>(room.eatCollider);
        // The soap area has no script of its own; Soap receives it on the next steps.
        room.soapCollider = Tappable("SoapTouch", pet, false);
        Add<Rotatedesno>(Obj("EyeRight", pet));
        Add<Rotatelevo>(Obj("EyeLeft", pet));
        Add<Rotateaj>(Obj("Eyes", pet));
        Add<RotateEyes>(Obj("Head", pet));

        // Lamps: the living room's switch everything calls by name, and the bedroom's.
        GameObject lamp = Tappable("lamp", null);
        Add<Light>(lamp);
        Add<AudioSource>(lamp).clip = Clip("Klik");
        LightToggle lightToggle = Add<LightToggle>(lamp);
        Toggle prekidac = Add<Toggle>(Obj("Prekidac", room.BedRoom));
        // A change on the bedroom switch calls the living-room lamp's Toggle1, so a command like
        // toggle Prekidac on runs it.
        prekidac.onValueChanged = delegate { lightToggle.Toggle1(); };
        // The one Toggle is shared by LightToggle, RoomManager's PrekidacSpavaca and
        // LightTogglelampa, and the arrangement script gets its GameObject.
        lightToggle.Prekidac = room.PrekidacSpavaca = prekidac;
        arrangement.Prekidac = prekidac.gameObject;
        GameObject lampa = Obj("lampa", room.BedRoom);
        Add<AudioSource>(lampa).clip = Clip("Klik");
        Add<LightTogglelampa>(lampa).Prekidac = prekidac;
        Add<palilampu>(Tappable("palilampu", room.BedRoom));

        // The bath: soap, shower and the soap bubbles.
        GameObject soapGo = Tappable("Soap", room.ShowerWc);
        soapGo.tag = "sapun";
        Add<AudioSource>(soapGo).clip = Clip("Sapun");
        Soap soap = Add<Soap>(soapGo);
        // Soap holds the four pet areas it works with; they are the same objects RoomManager
        // keeps.
        soap.soapCollider = room.soapCollider;
        soap.playCollider = room.playCollider;
        soap.eatCollider = room.eatCollider;
        soap.HeadCollider = room.headCollider;
        arrangement.Sapun = soapGo;
        room.ZvukKolajder = Tappable("ZvukKolajder", room.ShowerWc, false);
        room.ZvukKolajder.tag = "Zvuk";
        GameObject shower = Tappable("joint2", room.ShowerWc, false);
        // The shower object serves as both RoomManager's Tus and Soap's tus.
        room.Tus = soap.tus = shower;
        Add<AudioSource>(shower).clip = Clip("Voda");
        Add<Animator>(shower);
        ShowerController showerController = Add<ShowerController>(shower);
        showerController.soap = soap;
        GameObject drop = Tappable("Unistivac", null);
        drop.tag = "Unistivac";
        // The drop is built as a tagged tappable object, then turned into the Unistivac prefab
        // that ShowerController holds.
        showerController.Unistivac = Engine.MakePrefab(drop);
        // Builds five bubbles, Bubble1 to Bubble5, each tagged sope-sphere with its renderer and
        // collider off. Their colliders are collected in RoomManager.SapunLista in creation order.
        for (int i = 1; i <= 5; i++)
        {
            GameObject bubble = Tappable("Bubble" + i, room.ShowerWc);
            bubble.tag = "sope-sphere";
            Add<MeshRenderer>(bubble).enabled = false;
            bubble.GetComponent<SphereCollider>().enabled = false;
            Add<Animator>(bubble);
            Add<UnistyTrigger>(bubble);
            room.SapunLista.Add(bubble.GetComponent<SphereCollider>());
        }

        // Supermarket shelves (in the database's food order) and the kitchen's places.
        GameObject foodPrefab = Tappable("Food", null);
        Add<MeshRenderer>(foodPrefab);
        Add<DragFood>(foodPrefab);
        // FoodShelfManager's foodPrefab is the prefab made from this object, which carries
        // DragFood and a collider.
        shelf.foodPrefab = Engine.MakePrefab(foodPrefab);
        shelf.foodShelf = Obj("FoodShelf", room.Supermarket);
        shelf.drinksShelf = Obj("DrinksShelf", room.Supermarket, false);
        List<BuyFood> shelfItems = new List<BuyFood>();
        // With five foods, i from 0 to 2 (apple, bread, pizza) go on the food shelf, and milk and
        // juice go on the inactive drinks shelf. shelfItems keeps the same order as Foods.
        for (int i = 0; i < Foods.Length; i++)
        {
            GameObject item = Tappable(Foods[i], i < 3 ? shelf.foodShelf : shelf.drinksShelf);
            Add<MeshRenderer>(item);
            BuyFood buy = Add<BuyFood>(item);
            // Every shelf item plays through the one global audio source.
            buy.GlobalSource = global;
            shelfItems.Add(buy);
        }
        shelf.shelfItems = shelfItems.ToArray();
        // The three kitchen places are shared between RoomManager and the arrangement script, and
        // listed in the same order as the inventory's food containers.
        room.Hrana1 = arrangement.Hrana1 = Obj("Hrana1", room.Kitchen);
        room.Hrana2 = arrangement.Hrana2 = Obj("Hrana2", room.Kitchen);
        room.Hrana3 = arrangement.Hrana3 = Obj("Hrana3", room.Kitchen);
        inventory.foodContainers = new[] { room.Hrana1, room.Hrana2, room.Hrana3 };

        // Furniture and wardrobe containers, their items named by the database's ids.
        Container("LivingRoomCarpet", room.livingRoom, "livingroom-carpet-", 3);
        Container("LivingRoomWall", room.livingRoom, "livingroom-wall-", 3);
        // Only the hats container goes to the wardrobe; the two room containers are found only
        // through their tag and position in the scene.
        wardrobe.wardrobeContainers = new[] { Container("Hats", room.Presvlacenje1, "wardrobe-hat-", 2) };

        // Special clothes: the default outfit and two more.
        GameObject specialGo = Obj("SpecialClothes");
        SpecialClothes special = Add<SpecialClothes>(specialGo);
        // Glava, Vrat and GlavaKape are children of the pet, and GlavaKape has a child named Kapa.
        special.Glava = Obj("Glava", pet);
        special.Vrat = Obj("Vrat", pet);
        special.GlavaKape = Obj("GlavaKape", pet);
        Obj("Kapa", special.GlavaKape);
        // The outfits are listed as Default, Pirate, Knight. Only Knight, built with secondModel
        // set to true, gets a Cape prefab and treciModel.
        special.SpecialList = new List<ClothesSwap>
        {
            Outfit("Default", 0, false), Outfit("Pirate", 100, false), Outfit("Knight", 150, true)
        };

        // The level-up splash's item entry.
        GameObject uiItem = Obj("UIItem");
        Add<Text>(Obj("Text", uiItem));
        Add<Image>(Obj("Image", uiItem));
        level.UIItem = Engine.MakePrefab(uiItem);
        level.levelUpCanvas = Obj("levelUpCanvas", null, false);
        // ItemsGroupe is a child of the hidden levelUpCanvas, and XpSlider stands on its own.
        level.ItemsGroupe = Obj("ItemsGroupe", level.levelUpCanvas);
        level.xpSlid = Add<Slider>(Obj("XpSlider"));

        // The gift, the wheel, the xylophone and guitar, the microphone.
        GameObject chest = Obj("Chest", room.livingRoom);
        Gift gift = Add<Gift>(chest);
        // The gift's Kocka is the chest's own BoxCollider.
        gift.Kocka = Add<BoxCollider>(chest);
        room.Gift = chest;
        // The wheel panel is built hidden, like the xylophone and guitar panels.
        Wheel(Obj("WheelPanel", null, false));
        GameObject xylophone = Obj("XylophonePanel", null, false);
        Add<Xylophone>(xylophone);
        GameObject ksilofonGo = Obj("ksilofon", xylophone);
        ksilofon notes = Add<ksilofon>(ksilofonGo);
        notes.Ksilofon = ksilofonGo.GetComponent<AudioSource>();
        // Each note name is a public field of ksilofon, set by reflection to a clip with the same
        // name; there are eight in all, from C5 to C6.
        foreach (string note in new[] { "C5", "D5", "E5", "F5", "G5", "A5", "H5", "C6" })
            typeof(ksilofon).GetField(note).SetValue(notes, Clip(note));
        Add<PlayGuitar>(Obj("GuitarPanel", null, false));
        GameObject mic = Obj("MikControl");
        MikControl mikControl = Add<MikControl>(mic);
        mikControl.aud = mic.GetComponent<AudioSource>();
        mikControl.Mikrofon = Add<Toggle>(Obj("MicToggle"));
        // Each toggle's value change is wired to its handler by hand: the mic toggle to
        // MikControl, the sound toggle to MicControlC, and the two notification toggles to
        // RoomManager.
        mikControl.Mikrofon.onValueChanged = delegate { mikControl.ToogleSound(); };
        micC.isSoundOn = Add<Toggle>(Obj("SoundToggle"));
        micC.isSoundOn.onValueChanged = delegate { micC.ToogleSound(); };
        room._PushNotif = Add<Toggle>(Obj("PushToggle"));
        room._PushNotif.onValueChanged = delegate { room.TogglePushNotif(); };
        room._FloatNotif = Add<Toggle>(Obj("FloatToggle"));
        room._FloatNotif.onValueChanged = delegate { room.ToggleFloatNotif(); };
        Add<AudioVisualizer>(mic);
        Add<lobanja>(Tappable("lobanja", room.Halloween));
        Add<tikva>(Tappable("tikva", room.Halloween));
        Add<PandaBije>(Obj("Panda", room.livingRoom));
        GameObject sounds = Obj("Sounds");
        Add<RSoundPlay>(sounds);
        Add<SettingsSoundPlayer>(Obj("SettingsSounds", room.SettingsSoba));
        Add<ZSound2>(sounds);
        Add<SliderSound>(sounds);
        Add<PranjeSound>(sounds);
        GameObject fire = Obj("Fire", room.livingRoom);
        Add<ParticleSystem>(fire);
        Add<MeshRenderer>(fire);
        Add<Layer>(fire);
        Add<CFX_ShurikenThreadFix1>(fire);
        Add<Stroksi1>(Obj("Stroksi", room.WC)).DecSpeed = 10;
        room.SenkaGO = Obj("Senka");
        Add<Senka>(room.SenkaGO);
        GameObject halloween = Obj("CharacterHellowen");
        // The Halloween model's renderer gets three empty material slots.
        Add<MeshRenderer>(halloween).sharedMaterials = new Material[3];
        room.CharacterHellowen = halloween;

        // Blanks runs last, so it sees every object above and fills only the references still
        // null.
        Blanks();
    }

    // The pet's two animator controllers; PlayHii greets on "ulaz".
    static void Controllers(GameObject pet)
    {
        RuntimeAnimatorController character = new RuntimeAnimatorController();
        // Idle moves on to the listening pose, where MikControl starts recording.
        character.AddTransition("Idle", 2f, "Normalan3 0");
        // Normalan3 0 leads back to Idle, so the two states alternate.
        character.AddTransition("Normalan3 0", 6f, "Idle");
        // Each of these one-off states returns to Idle.
        foreach (string oneShot in new[] { "UdaracGlava", "UdaracNogaLeva", "UdaracNogaDesna", "Rep", "udarac stomak", "udarac stomak 2", "mazenje", "mazenje3", "2_2_brani_se", "5_21_kad_se_udari_na_levo_N", "PricaZavrsno", "ulaz", "lvl", "smehpartikal" })
            character.AddTransition(oneShot, 1.5f, "Idle");
        Engine.RegisterAsset("Character 2", character);
        RuntimeAnimatorController tutorial = new RuntimeAnimatorController();
        Engine.RegisterAsset("Tutorial", tutorial);
        // Each controller gets its own PlayHii on ulaz, both pointing at the same pet, so either
        // controller greets.
        foreach (RuntimeAnimatorController controller in new[] { tutorial, character })
            controller.AddBehaviour("ulaz", new PlayHii { tmp = pet });
    }

    /// <summary>
    /// Builds a tappable object tagged item-container that holds count item prefabs.
    /// </summary>
    static InstantiateItems Container(string name, GameObject room, string idPrefix, int count)
    {
        GameObject container = Tappable(name, room);
        container.tag = "item-container";
        InstantiateItems items = Add<InstantiateItems>(container);
        items.itemPrefabs = new GameObject[count];
        for (int i = 0; i < count; i++)
            items.itemPrefabs[i] = Engine.MakePrefab(Obj(idPrefix + (i + 1)));
        return items;
    }

    static ClothesSwap Outfit(string name, int coins, bool secondModel)
    {
        // The clothes texture is 1 by 1 and named after the outfit. The hat prefab is always made;
        // the cape prefab only for a second model.
        Texture2D clothes = new Texture2D(1, 1) { name = name };
        return new ClothesSwap
        {
            Name = name, CoinNumber = coins, Clothes = clothes, treciModel = secondModel,
            Hats = Engine.MakePrefab(Obj(name + "Hat")),
            SecondModel = secondModel ? Engine.MakePrefab(Obj(name + "Cape")) : null
        };
    }

    // The wheel: twelve prize segments round the circle, the trigger arrow above it.
    static void Wheel(GameObject wheel)
    {
        // With twelve prizes, the segments sit 30 degrees apart.
        string[] prizes = { "5", "500", "NapitakSrecan", "300", "Spavanje", "100", "Max", "1000", "50", "30", "Jedenje", "15" };
        GameObject circle = Obj("Circle", wheel);
        for (int i = 0; i < prizes.Length; i++)
        {
            GameObject segment = Obj(prizes[i], circle);
            // Angles start at pi/2, straight up, and step counterclockwise on a radius of 2.
            // Segment 0 (5) sits at (0, 2); segment 3 (300) is at angle pi, which gives (-2, 0).
            double angle = Math.PI / 2 + i * Math.PI * 2 / prizes.Length;
            segment.transform.localPosition = new Vector3(2 * (float)Math.Cos(angle), 2 * (float)Math.Sin(angle), 0);
            Add<SphereCollider>(segment).radius = 0.3f;
        }
        GameObject arrow = Obj("Rulet", wheel);
        // At (0, 2) the arrow starts over segment 0, the 5 prize.
        arrow.transform.localPosition = new Vector3(0, 2, 0);
        Add<SphereCollider>(arrow).radius = 0.25f;
        Add<Rigidbody>(arrow);
        Add<triggerArrow>(arrow);
        Rulet rulet = Add<Rulet>(arrow);
        rulet.Circle = circle;
        rulet.Zvuk = Add<AudioSource>(arrow);
    }

    /// <summary>
    /// Every reference a script leaves unset (public, not hidden in the inspector) gets a fresh
    /// blank object named after the field; blank panels and icons start hidden.
    /// </summary>
    static void Blanks()
    {
        foreach (GameObject go in Engine.Objects)
            foreach (Component c in go.GetComponents<Component>())
            {
                // Components from UnityEngine and UnityEngine.UI are skipped, so only components
                // from other namespaces, such as the game's scripts, get blanks.
                if (c.GetType().Namespace == "UnityEngine" || c.GetType().Namespace == "UnityEngine.UI") continue;
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    // Fields already set, or marked HideInInspector, are left alone, so references
                    // set by hand keep their value.
                    if (f.GetValue(c) != null || f.IsDefined(typeof(HideInInspector))) continue;
                    object blank = Blank(f.FieldType, f.Name);
                    // Blank returns null for types it does not handle, and the field then stays
                    // unset.
                    if (blank != null) f.SetValue(c, blank);
                }
            }
    }

    static object Blank(Type type, string name)
    {
        // Cases are tried in order and the first one that matches wins; a GameObject field gets an
        // inactive object named after the field.
        if (type == typeof(GameObject)) return Obj(name, null, false);
        // Arrays of Unity objects become empty arrays of the element type.
        if (type.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType())) return Array.CreateInstance(type.GetElementType(), 0);
        // A Unity component type gets a new active object carrying that component. Transform is
        // handled separately, because every object already has one, so that object's own transform
        // is returned.
        if (typeof(Component).IsAssignableFrom(type) && type.Namespace != null && type.Namespace.StartsWith("UnityEngine"))
        {
            if (type == typeof(Transform)) return Obj(name).transform;
            return new GameObject(name).AddComponent(type);
        }
        // Only fields typed exactly as Texture, Material, AudioClip, Sprite or AudioMixer get
        // blanks here; a field typed, for example, as Texture2D falls through to null.
        if (type == typeof(Texture)) return new Texture2D(1, 1) { name = name };
        if (type == typeof(Material)) return new Material(null) { name = name };
        if (type == typeof(AudioClip)) return Clip(name);
        // Uses the same Activator path as Clip, then names the object.
        if (type == typeof(Sprite) || type == typeof(AudioMixer)) { UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(type, true); o.name = name; return o; }
        return null;
    }
}
