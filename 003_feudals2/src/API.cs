/*
 * Acts as the scene's central MonoBehaviour and publishes itself through the static instance
 * field. Awake creates the service objects and the mainThread yielder, ties city loading to stage
 * 3 of ThreadedStagedProgress when that stage exists, sets up the two price-list markets and
 * billing, and reloads saved purchase receipts from storage. Each unpaused Update handles input,
 * draws the world map or the visible map, raises UpdateEvent, then applies the show/hide requests
 * that other code has queued on ControlCollection. FixedUpdate runs the mainThread coroutines. The
 * loading-screen controls are looked up lazily by getSceneControls and reused by Update and the
 * two progress callbacks.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using Com.synelix.proto;
using SynelixFeudals;

using UnityEngine;

using feudals2;

public class API : MonoBehaviour {

    /// <summary>
    /// State id that is compared with GameState.currentState; when they match, Update routes input
    /// to MapTouches and draws WorldMap instead of VisibleMap.
    /// </summary>
    private const int MapState = 4;
    /// <summary>
    /// Quest event type sent for every window that is hidden or shown from the queues; status 1
    /// means disabled and status 2 means enabled.
    /// </summary>
    private const int QuestEventShowHideWindows = 6;
    private const int ShowHideWindowsStatusDisable = 1;
    private const int ShowHideWindowsStatusEnable = 2;

    [SerializeField]
    internal GameObject SoundPoolObject;
    [SerializeField]
    internal Transform ParentTextureScene;
    [SerializeField]
    internal Transform ParentTextureUI;
    [SerializeField]
    internal Ortho2dCamera SceneCamera;

    public List<AudioClip> ListAudioBackGround;
    public List<AudioClip> ListAudio;

    public List<UIAtlas> ManualAtlases;
    public List<UIAtlas> SceneAtlases;
    public List<Material> ManualTextures;
    public List<Texture> WorldMapGround;

    public string lang = "ru_RU";

    public readonly int IdUILayer = 8;
    public readonly int IdSceneLayer = 9;
    public readonly int BackGroundSceneLayer = 10;

    /// <summary>
    /// Created in Awake and pumped only in FixedUpdate. It is volatile so that other threads
    /// reading the static see the assigned reference.
    /// </summary>
    static public volatile Yielder mainThread;

    /// <summary>
    /// Its coroutines are processed only from Update, and only while the game is in MapState.
    /// </summary>
    public Yielder UpdateYielder;

    public TextureAPIScript Textures;
    public SoundAPIScript Soungs;
    public NetAPIScript Net;
    public XMLTools XmlTools;
    public DataAPIScript Storage;
    public FontAPIScript Fonts;

    /// <summary>
    /// Walks UI Root, then Loadscreen, Footer, ProgressFrame and Progress, and returns false at the
    /// first missing link. Fields found before a failure stay assigned, so Loadscreen can be set
    /// even when the result is false. Callers can retry every frame; once the whole chain resolves,
    /// the result is cached in _sceneControlsReady.
    /// </summary>
    private bool getSceneControls() {
        if(_sceneControlsReady)
            return true;

      	uiRoot = GameObject.Find("UI Root");
        if (null == uiRoot)
            return false;

        // Dictionary.Add throws ArgumentException if two direct children of UI Root share a name.
        Dictionary<string, GameObject> root = new Dictionary<string, GameObject>();
        foreach (Transform child in uiRoot.transform) {
            root.Add(child.name, child.gameObject);
        }

        if (!root.ContainsKey("Loadscreen")) {
            return false;
        }

        Loadscreen = root["Loadscreen"];
        if (null == Loadscreen)
            return false;

        Footer = ControlCollection.getControlChildByName(Loadscreen, "Footer");
        if (null == Footer)
            return false;
        ProgressFrame = ControlCollection.getControlChildByName(Footer, "ProgressFrame");
        if (null == ProgressFrame)
            return false;
        Progress = ControlCollection.getControlChildByName(ProgressFrame, "Progress").GetComponent<UIProgress>();
        if (null == Progress)
            return false;

        _sceneControlsReady = true;
        return true;
    }

    /// <summary>
    /// Field initializers cannot reference this, so both callbacks reach the object through the
    /// static instance set in Awake. This one hides the loading screen when stage 3 finishes.
    /// </summary>
    private ThreadedStagedProgress.StageCallback StageLoadCityFinishCb = (ThreadedStagedProgress sender, ThreadedStagedProgress.ProgressStage Stage) => {
        Log.d("MainScene", "finished loading city");
        instance.getSceneControls();
        if (null != instance.Loadscreen)
            instance.Loadscreen.SetActive(false);
    };

    private ThreadedStagedProgress.StageCallback CorrectProgressCb = (ThreadedStagedProgress sender, ThreadedStagedProgress.ProgressStage Stage) => {
        Log.d("MainScene", "need to correct progress on stage " + Stage.stage);
        if (instance.getSceneControls()) {
            // Progress units are scaled by 0.001. For example, a raw 500 passed out of 2000 full
            // gives passed 0.5 and full 2.0.
            instance.Progress.passed = 0.001f * ThreadedStagedProgress.Instance.ProgressPassed();
            instance.Progress.full = 0.001f * ThreadedStagedProgress.Instance.ProgressFull();
            instance.Progress.start();
        }
    };

    /// <summary>
    /// Cleared after the first frame in which the scene controls resolve. That frame jumps the bar
    /// to 65% of full.
    /// </summary>
    private bool flagProgress = true;

    public static Camera _NGUICamera;

    public static Camera _SceneCamera = null;

    //********************ORDER EXECUTION OF SCRIPTS
    void Awake() {
        // Assigned first so that the progress callbacks and other scripts can reach this object
        // during the rest of Awake.
        instance = this;

        //start timer
        timer = new Stopwatch();
        timer.Start();

        mainThread = new Yielder();

        // With stage 3 registered, the loading screen stays up until StageLoadCityFinishCb runs.
        // Without it, the screen is hidden now and all scenes are marked as loaded.
        if (ThreadedStagedProgress.Instance.Stages.ContainsKey(3)) {
            ThreadedStagedProgress.Instance.LinkToProgress(mainThread);
            ThreadedStagedProgress.Instance.Stages[3].Start();
            ThreadedStagedProgress.Instance.Stages[3].FinishEvent += StageLoadCityFinishCb;
            ThreadedStagedProgress.Instance.Stages[3].CorrectProgressEvent += CorrectProgressCb;
        } else {
            getSceneControls();
            if(null != Loadscreen) {
                Loadscreen.SetActive(false);
            }
            DownloaderScene.isAllScenesLoaded = true;
        }

        Storage = new DataAPIScript();

        Net = new NetAPIScript();
        XmlTools = new XMLTools();
        
        Textures = new TextureAPIScript();
        Soungs = new SoundAPIScript();
        Fonts = new FontAPIScript();

        ServerEvents = new ServerEvents();

        // Index 0 of PriceListNew.PLS gets the MPgooglePlay market and index 1 gets the
        // MPodnoklassniki market, each with its own price-update callback.
        MPgooglePlay market = new MPgooglePlay(PriceListNew.PLS[0].ListForMarket);
        market.UpdateCallback = new UpdateMarketPriceViaJava();
        PriceListNew.PLS[0].Market = market;
        MPodnoklassniki market2 = new MPodnoklassniki(PriceListNew.PLS[1].ListForMarket);
        market2.UpdateCallback = new UpdateMarketPriceOK();
        PriceListNew.PLS[1].Market = market2;
        UpdateYielder = new Yielder();
        
        // The handlers are attached before Initialise so they are already in place for any event
        // raised from it.
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onPurchaseCompleteEvent += onPurchased;

        Unibiller.Initialise();
        foreach (PurchasableItem pitem in  Unibiller.AllPurchasableItems)
        {
            // Items already in the dictionary keep their first entry, so repeated ids are ignored
            // rather than throwing.
            if (!GameState.PurchaseDictionary.ContainsKey(pitem.Id))
            {
                GameState.PurchaseDictionary.Add(pitem.Id, pitem);
            }
        }
        // Receipts are stored as a count plus indexed keys purchaseId0, purchaseRecieps0 and so
        // on. Pairs where either string is empty are skipped, and a count of zero or less leaves
        // the list empty.
        int purchaseCount = Storage.GetDataI("myPurchaseCount");
        GameState.MyPurchaseRecieptList.Clear();
        if (purchaseCount > 0)
        {
            string purchaseId;
            string purchaseReceipt;
            for (int i = 0; i < purchaseCount; i++)
            {
                purchaseId = Storage.GetDataS("purchaseId" + i);
                purchaseReceipt = Storage.GetDataS("purchaseRecieps" + i);

                if (!string.IsNullOrEmpty(purchaseId) && !string.IsNullOrEmpty(purchaseReceipt))
                {
                    GameState.MyPurchaseRecieptList.Add(purchaseId, purchaseReceipt);
                }
            }
        }
    }

    private void onBillerReady(UnibillState state) {
        Log.e("onBillerReady:" + state);
    }

    /// <summary>
    /// Runs for each completed purchase. It saves the receipt locally, reports the local price and
    /// currency to AppsFlyer, and posts the receipt to the server.
    /// </summary>
    public void onPurchased(PurchaseEvent e)
    {
        CommonHelper.saveMyGooglePurchase(e.PurchasedItem.Id, e.Receipt);
        AppsFlyer.trackEvent("purchase", e.PurchasedItem.priceInLocalCurrency.ToString());
        AppsFlyer.setCurrencyCode(e.PurchasedItem.isoCurrencySymbol);
        PostHelper.googlePlayPayment(e.PurchasedItem.Id, e.Receipt);
        Log.e("Purchase OK: " + e.PurchasedItem.Id + e.PurchasedItem + e.PurchasedItem.isoCurrencySymbol + e.Receipt);
    }

    public event Action StartEvent;
    void Start() {
        FixedtimeDrawRoutines.Init(Time.realtimeSinceStartup);
        // A 0.06 s fixed step makes FixedUpdate, and therefore the mainThread coroutines, run
        // about 16.7 times per second of game time.
        Time.fixedDeltaTime = 0.06f;
        Log.e("!!!!Time.fixedDeltaTime - " + Time.fixedDeltaTime);
        Log.e("!!!!Time.maximumDeltaTime - " + Time.maximumDeltaTime);
        Log.e("!!!!Time.timeScale - " + Time.timeScale);

        //attach af tracking
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.trackAppLaunch();

        //call whatever actions subscribed to this event
        if (null != StartEvent)
            StartEvent();
    }

    public event Action UpdateEvent;

    public event Action FixedUpdateEvent;

    //HEREIN LIES ALL CONTROLS RELATED TO INPUT
    //need to control multi-touch and long-touch
    private bool longPressDetected = false;
    private bool newTouch = false;

    public float touchTime = 0;
    private Vector3 touchCoords;

    private bool lastUpdateMouseClick = false;

    public bool TTTTTTTTTTTTTTT = false;

    //store frame numbers here for a trace. 
    public static int frameNumber = 0;

    void Update() {

        // While paused, input, drawing, UpdateEvent and the show/hide queues are all skipped;
        // queued requests wait until the pause ends.
        if (GameState.globalPause)
            return;

        FixedtimeDrawRoutines.Adjust(Time.realtimeSinceStartup);
        frameNumber++;

        if (GameState.currentState == MapState) {
            MapTouches.ProcessInputEvents();

        } else {

            // Only the single-touch branch fills this in. The mouse branch below sees null unless
            // a single touch was read in the same frame.
            ObjectPosition iconPending = null;
            //multi-touch input events first
            if (Input.touchCount > 0 && null != InputTouchEvent) {
                if (Input.touchCount == 1) {
                    //long tap ends construction only of building were building
                    Touch touch = Input.GetTouch(0);

                    var d = ScreenHelper.screenCoordsToMapCoords(touch.position);
                    iconPending = VisibleMap.instance().objects.getObjectOnCoords(d);
                    if (touch.phase == TouchPhase.Began) {
                        newTouch = true;
                        touchTime = Time.time;
                        if (iconPending != null)
                            CommonHelper.hideArrowConstructor();

                    } else if (touch.phase == TouchPhase.Stationary) {
                        // A finger held still for more than one second after Began counts as a
                        // long press, and it fires only once per touch. It switches on constructor
                        // mode for the object under the finger.
                        if (newTouch && Time.time - touchTime > 1) {
                            newTouch = false;
                            longPressDetected = true;
                            if (GameState.currentState != MapState) {
                                City.BuildingQueueElement element = null;
                                foreach (City.BuildingQueueElement el in GameState.currentCity.buildingDestroyQueue) {
                                    if (iconPending != null && el.buildingId == iconPending.id) {
                                        element = el;
                                        break;
                                    }
                                }

                                // The object must not be garbage (-1), must not be an untouchable
                                // type, must not be queued for destruction, and must be visible,
                                // and the tutorial must be finished.
                                if (iconPending != null && iconPending.cityGarbageType == -1 && !CommonHelper.untuchebleObject(iconPending.baseObject.type) && element == null && iconPending.visible && GameState.tutorialFinish != 0) {
                                    ControlHelper.setConstructorModeOn();
                                    feudals2.MapTaps.Instance.tapMapObject(iconPending);
                                }
                            }
                        } else if (!newTouch && !longPressDetected) {
                            newTouch = true;
                            touchTime = Time.time;
                        }

                        if (iconPending != null)
                            CommonHelper.hideArrowConstructor();

                    } else {
                        // Moved, Ended and Canceled all reset long-press tracking.
                        newTouch = false;
                        longPressDetected = false;
                    }
                }

                // Subscribers receive every touch, whatever the count, after the single-touch
                // handling above.
                InputTouchEvent(Input.touches);
            }

            if (Input.GetKeyDown(KeyCode.Escape) && null != PressEscapeEvent)
                PressEscapeEvent();

            //check mouse click separately. 
            Rect screenRect = new Rect(0, 0, Screen.width, Screen.height);
            // A press is counted only while the left button is down, NGUI reports no hovered
            // object, and the pointer is inside the screen.
            if (Input.GetMouseButton(0) && UICamera.hoveredObject == null && screenRect.Contains(Input.mousePosition)) {
                if (lastUpdateMouseClick) {
                    if (touchCoords.Equals(Input.mousePosition)) {
                        // Example: pressed at t=10.0 and held still. At about 10.5 the arrow is
                        // shown once (showAnimation is cleared), and from 11.0 on, Stationary is
                        // reported every frame.
                        if (Time.time - touchTime > 0.3 && Time.time - touchTime < 0.9 && showAnimation) {
                            // Short touch show arrow constructor
                            if (iconPending != null && GameState.tutorialFinish != 0) 
                                CommonHelper.showArrowConstructor(iconPending);
                            
                            showAnimation = false;
                        }
                        if (Time.time - touchTime > 1) {
                            OnMouseClick(TouchPhase.Stationary, Input.mousePosition);
                            if (iconPending != null)
                                CommonHelper.hideArrowConstructor();
                        }
                    } else {
                        // touchCoords keeps the press position, so after any movement the press
                        // reads as Moved until the pointer is back on that exact position.
                        OnMouseClick(TouchPhase.Moved, Input.mousePosition);
                        if (GameState.showArrowConstructor)
                            CommonHelper.hideArrowConstructor();
                    }
                } else {
                    // First frame of a press. It records the start time and position used by the
                    // hold checks above.
                    OnMouseClick(TouchPhase.Began, Input.mousePosition);
                    touchTime = Time.time;
                    touchCoords = Input.mousePosition;
                    lastUpdateMouseClick = true;
                    showAnimation = true;
                }

            } else {
                if (lastUpdateMouseClick) {
                    // Ended is reported once, on the first frame after the button is released or
                    // the pointer leaves the counted area.
                    OnMouseClick(TouchPhase.Ended, Input.mousePosition);
                    lastUpdateMouseClick = false;
                    if (iconPending != null)
                        CommonHelper.hideArrowConstructor();

                }
            }

            //check mouse wheel events
            scrollWheelEvent = Input.GetAxis("Mouse ScrollWheel");
            if (scrollWheelEvent != 0 && null != MouseScrollWheelEvent) {
                MouseScrollWheelEvent(scrollWheelEvent, Input.mousePosition);
            }
        }

        // Starts the progress bar once, on the first frame where the controls resolve and the bar
        // is not already running.
        if (getSceneControls() && !Progress.run && !progressStarted) {
            Progress.passed = 0.001f * ThreadedStagedProgress.Instance.ProgressPassed();
            Progress.full = 0.001f * ThreadedStagedProgress.Instance.ProgressFull();
            Progress.start();
            progressStarted = true;
        }
        
        //update map objects, or else
        if (GameState.currentState == MapState) {
            long t1 = timer.ElapsedMilliseconds;
            UpdateYielder.ProcessCoroutines();
            feudals2.WorldMap.instance().draw();
            long t2 = timer.ElapsedMilliseconds;
            // Frames whose world-map coroutine and draw work takes more than 20 ms are logged as
            // warnings.
            if (t2 - t1 > 20) {
                Log.w("WorldMap.instance().draw()", "t2-t1=" + (t2 - t1));
            }
        } else {
            VisibleMap.instance().draw();
        }

        //call whatever actions are subscribed to this event
        if (null != UpdateEvent)
            UpdateEvent();

        bool ctrlValuesChanged = false;
        List<Pair<GameObject, string>> toHide;
        // The queue is copied and cleared while holding the lock, so other threads can keep adding
        // entries while this frame handles the copy. Quest handlers run outside the lock.
        lock (ControlCollection.getInstance().controlsToHide) {
            toHide = new List<Pair<GameObject, string>>(ControlCollection.getInstance().controlsToHide);
            ControlCollection.getInstance().controlsToHide.Clear();
        }
        if (toHide.Count > 0) {
            foreach (Pair<GameObject, string> p in toHide) {
                // Controls listed in animatedControls are not deactivated here. A hide quest event
                // is raised only for names found in NamedControls.
                if (!ControlCollection.getInstance().animatedControls.ContainsKey(p.First.name)) {
                    NGUITools.SetActive(p.First, false);
                }

                if (ControlCollection.getInstance().NamedControls.ContainsKey(p.First.name)) {
                    QuestEvent e = new QuestEvent(QuestEventShowHideWindows, ShowHideWindowsStatusDisable, p.First.name, p.Second, null, null, null);
                    QuestEventHandler.handleEvent(e);
                }
            }
            ctrlValuesChanged = true;
        }

        List<Pair<GameObject, string>> toShow;
        lock (ControlCollection.getInstance().controlsToShow) {
            toShow = new List<Pair<GameObject, string>>(ControlCollection.getInstance().controlsToShow);
            ControlCollection.getInstance().controlsToShow.Clear();
        }
        if (toShow.Count > 0) {
            foreach (Pair<GameObject, string> p in toShow) {
                NGUITools.SetActive(p.First, true);
                // Unlike hiding, every shown control raises the enable quest event, with no
                // NamedControls check.
                QuestEvent e = new QuestEvent(QuestEventShowHideWindows, ShowHideWindowsStatusEnable, p.First.name, p.Second, null, null, null);
                QuestEventHandler.handleEvent(e);
            }
            ctrlValuesChanged = true;
        }

        if (ctrlValuesChanged) {
            // The background is shown if at least one visible named control is not in
            // noneBlurControls, and hidden otherwise.
            bool hasVisibleControls = false;
            foreach (Control control in ControlCollection.getInstance().namedControls.Values) {
                if (control.isVisible() && !ControlCollection.getInstance().noneBlurControls.Contains(control)) {
                    hasVisibleControls = true;
                    break;
                }
            }
            if (hasVisibleControls) {
                ControlHelper.showBackground();
            } else {
                ControlHelper.hideBackground();
            }
        }

        if (GameState.isJustLogin) {
            // Forces the background on, even right after the block above hid it.
            ControlHelper.showBackground();
        }

        if (null != Loadscreen)
            Loadscreen.SetActive(showLoadscreen);
        if(flagProgress && getSceneControls()) {
            Progress.passed = Progress.full * 0.65f;
            flagProgress = false;
        }
    }

    public event Action<float, Vector2> MouseScrollWheelEvent;
    private float scrollWheelEvent;

    public event Action<UnityEngine.TouchPhase, Vector3> MouseClickEvent;

    /// <summary>
    /// Forwards the phase and screen position of the emulated mouse touch to MouseClickEvent
    /// subscribers.
    /// </summary>
    private void OnMouseClick(UnityEngine.TouchPhase status, Vector3 pos) {
        //call whatever actions are subscribed to this event
        if (null != MouseClickEvent) {
            MouseClickEvent(status, pos);
        }
    }

    public event Action<Touch[]> InputTouchEvent;

    public event Action PressEscapeEvent;

    void FixedUpdate() {
        if (GameState.globalPause)
            return;

        // Runs the coroutines queued on mainThread at the fixed rate set in Start, before
        // FixedUpdateEvent subscribers.
        mainThread.ProcessCoroutines();

        //call whatever actions are subscribed to this event
        if (null != FixedUpdateEvent)
            FixedUpdateEvent();
    }

    public static API instance;

    public GameObject SprLoading;
    private GameObject Footer;
    private GameObject ProgressFrame;
    private UIProgress Progress;

    public List<RFrame> Spr;

    public GameObject Loadscreen;
    private GameObject uiRoot;

    private bool _sceneControlsReady = false;
    private bool progressStarted = false;
    public bool showLoadscreen = true;

    private bool showAnimation = true;

    private Stopwatch timer;

    private System.Random r = new System.Random();

    ServerEvents ServerEvents;

    public feudals2.ObjectPosition obj = new feudals2.ObjectPosition();
    public List<feudals2.ObjectPosition> objects = new List<feudals2.ObjectPosition>();

    void OnApplicationQuit() {
        Log.d("API", "OnApplicationQuit");
    }
    /// <summary>
    /// Builds a GOOGLE_PLAY SKU-details query from the names in the first argument and returns
    /// true. The arguments must contain at least one list.
    /// </summary>
    private class UpdateMarketPriceViaJava : Synelix.BooleanSynelixCallbackA<List<string>>, Synelix.SynelixCallback {
        #region SynelixCallback Members

        public bool execute(params List<string>[] a) {
            GetMarketSKUsDetail.Builder query = GetMarketSKUsDetail.newBuilder().setMarket(PurchaseMarket.GOOGLE_PLAY);
            foreach (string skuString in a[0]) {
                query.addQuerySkuNames(skuString);
            }
            return true;
        }

        #endregion
    }
    /// <summary>
    /// Returns true without doing anything with the given SKU lists.
    /// </summary>
    private class UpdateMarketPriceOK : Synelix.BooleanSynelixCallbackA<List<string>>, Synelix.SynelixCallback {

        #region SynelixCallback Members

        public bool execute(params List<string>[] a) {
            return true;
        }

        #endregion
    }
}
