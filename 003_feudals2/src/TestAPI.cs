/*
 * Boots the game and routes player input into it. Start sets device and screen options, finds the
 * two cameras, adapts the layout to the aspect ratio, loads resources, picks a language, starts
 * the server requests, loads the UI, logs in or registers a user, draws the map and subscribes the
 * input handlers to `api` events. Touch and mouse-wheel handlers send input to WorldMap when
 * GameState.currentState is 4 and to VisibleMap otherwise. The wheel is turned into a synthetic
 * two-finger pinch. The IMGUI panel methods exercise the `api` font, event, network, storage,
 * sound and texture subsystems, and the property setters pass values to `api` only when they
 * change.
 */
using UnityEngine;
using System.Collections.Generic;

using feudals2;

using System;

public class TestAPI : MonoBehaviour {

	/// <summary>
	/// Set from API.instance in Start. The property setters and panel methods dereference it, so
	/// they assume Start has already run.
	/// </summary>
	API api;
	TypeTabGUI tabNow;
	FontForObject font;
	/// <summary>
	/// Raised by one for each call of either update handler, so it counts the calls of every
	/// subscribed delegate.
	/// </summary>
	float iEventCounter = 0;
	/// <summary>
	/// MScrollWheel is the running sum of every wheel delta, and MScrollWheelLast is the single
	/// most recent delta. EventGUI shows both.
	/// </summary>
	public float MScrollWheel = 0;
	public float MScrollWheelLast = 0;
	// Storage
	bool writeDataBool = false;
	bool readDataBool = false;
	int testDBcounter = 1;
	SurfaceView surfaceView = new SurfaceView();
	// Sound
	float _volSound = 0f;
	/// <summary>
	/// Calls api.Soungs only when the value actually changes, so assigning the same value every
	/// frame costs nothing. The backing field is always updated.
	/// </summary>
	public float volSound {
		get { return _volSound;}
		set { if (_volSound!=value) { api.Soungs.VolumeSounds = value; } _volSound = value; }
	}
	float _volBackSound = 0f;
	public float volBackSound {
		get { return _volBackSound;}
		set { if (_volBackSound!=value) api.Soungs.VolumeBackground = value; _volBackSound = value; }
	}
	// Texture
	private float _zoomScene = 1f;
	/// <summary>
	/// Bound to the 0.5–1.5 slider in TextureGUI and passed on to api.Textures.ZoomScene on change.
	/// </summary>
	public float zoomScene {
		get { return _zoomScene; }
		set { if (_zoomScene!=value) api.Textures.ZoomScene = value; _zoomScene = value; }
	}
	float _clippedSprite = 0f;
	/// <summary>
	/// The scene texture most recently created in TextureGUI. The scale, shader, colour, delete and
	/// clipping actions all act on it.
	/// </summary>
	RFrame sprite = null;
	/// <summary>
	/// Applies the same value to all four sides of a new Clipped. If no sprite exists, the value is
	/// still stored but applied nowhere, and a later sprite gets it only after the slider moves
	/// again.
	/// </summary>
	public float ClippedSprite {
		get { return _clippedSprite; }
		set {
			if (_clippedSprite!=value)
				if (sprite!=null) {
					sprite.ClippedSprite = new Clipped(value, value, value, value);
				}
			_clippedSprite = value;
		}
	}

	void Start () {

		feudals2.Log.e ("TestAPI START!");

		api = API.instance;

		// Отключаем блокировку экрана в 2.3 время по умолчанию 30 сек. в 4.1 бесконечно
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		Application.runInBackground = true;
			
		// инициализация камер
		API._SceneCamera = ControlCollection.getControlChildByName(GameObject.Find("API"), "SceneCamera").GetComponent<Camera>();
		API._NGUICamera = ControlCollection.getControlChildByName(GameObject.Find("UI Root"), "Camera").GetComponent<Camera>();


		// отладки....инициализация
		if ((float) Screen.width / (float) Screen.height < 1.66f) { GameState.aspectRatio = 2; }


		UIRoot uiRoot = GameObject.Find("UI Root").GetComponent<UIRoot>();
		if (GameState.aspectRatio == 2) {
			GameState.windowPositionY = -169; // отступ для широкого экрана вниз
			GameState.cardOnPageFromResolution = 14;		// количество ячеек карт на 1 странице
			
			uiRoot.manualHeight = 1200;

		} 

		CommonHelper.refreshMaterialShader();

		// The scale is reset to its minimum before the physical size is registered.
		ScreenHelper.CurrentScale = ScreenHelper.minScale;
		ScreenHelper.setPhysicalSize((int) Screen.width, (int) Screen.height);

		TextConstants.initialize();



		// Loads a map object for every binName enum value, keyed by the value's name string.
		foreach (CommonConstants.binName name in System.Enum.GetValues(typeof(CommonConstants.binName))) {
			IDrawableObjectCollection.getMapObject(name.ToString());
		}

		GameState.initResourceMap();
		

		// проверяем локализацию
		SystemLanguage lang = GetApplicationSystemLanguage();
		// Only Russian maps to ru_RU. Every other language, detected or not, falls back to English
		// and en_US.
		if (lang == SystemLanguage.Russian){
			Localization.language = "Russian";
			API.instance.lang = "ru_RU";
		}
		else if (lang == SystemLanguage.English){
			Localization.language = "English";
			API.instance.lang = "en_US";
		} else {
			Localization.language = "English";
			API.instance.lang = "en_US";
		}


		// ---загрузки данных о сервере, его времени и т.д. и т.п.
		PostHelper.getServerTime();
		PostHelper.getServerVersion(API.instance.lang);

		PostHelper.queRequest(10001, API.instance.lang);


		ControlCollection.getInstance().loadUI();


		DataLinks.initAllLinks();

		// подгружаем уже сохраненного юзера, или генерируем
		GameState.authData = new AuthData();
		// A State of 0 means no saved user. In that case the name window opens and an anonymous
		// user is created from the device identifier. Otherwise the stored login and password are
		// sent.
		if (GameState.authData.State == 0) {
			// регистрируем анонимного игрока
			ControlCollection.getInstance().getNamedControl("EnterNameWindow").show();
			PostHelper.createGlobalUser("anon", SystemInfo.deviceUniqueIdentifier, 1, true);
		} else {
			// логинимся на сервере
			PostHelper.userAuth(GameState.authData.Login, GameState.authData.Password);
		}

		
		// грузим основные карты
		VisibleMap visibleMap = VisibleMap.instance();
		// A failure while drawing is logged and Start carries on, so the event subscriptions below
		// still happen. changeGameState(3) runs only if draw succeeds.
		try {
	        visibleMap.draw();
	        
			CommonHelper.changeGameState(3);
			WorldMap worldMap = WorldMap.instance();


		} catch (System.Exception e) {
			Log.e("Error", "error on load maps", e);
		}
		



		// Событие и подписка на события
		api.UpdateEvent += new Action(api_UpdateEvent);
		api.MouseClickEvent += new Action<TouchPhase, Vector3>(api_MouseClickEvent);
		api.InputTouchEvent += new Action<Touch[]>(api_InputTouchEvent);
		api.MouseScrollWheelEvent += new Action<float, Vector2>(api_MouseScrollWheelEvent);
		api.PressEscapeEvent += new Action(api_PressEscapeEvent);

		CommonHelper.loadDefenceFail();

	}

	/// <summary>
	/// "Написать" creates the text object kept in `font`. The replace, colour and delete buttons
	/// act on that object, so they need a write first.
	/// </summary>
	private void FontGUI () {
		GUI.Label(new Rect(10, 30, 100, 20), "Шрифты");
		textnewLabel = GUI.TextField(new Rect(10, 50, 200, 20), textnewLabel);
		if (GUI.Button(new Rect(210, 50, 200, 20), "Написать")) {
			font = api.Fonts.DrawFont(this.textnewLabel, "CandaraMod.ttf", 24, new Vector3(0, 0, 0), new Color(1, 0, 0));
		}
		textReplaceLabel = GUI.TextField(new Rect(10, 70, 200, 20), textReplaceLabel);
		if (GUI.Button(new Rect(210, 70, 200, 20), "Заменить")) {
			font.Text = textReplaceLabel;
		}
		if (GUI.Button(new Rect(10, 90, 200, 20), "Сменить цвет")) {
			font.ColorText = new Color(0, 1, 1);
		}
		if (GUI.Button(new Rect(10, 110, 200, 20), "Удалить")) {
			api.Fonts.Remove(font);
		}
	}

	private void EventGUI () {
		GUI.Label(new Rect(10, 30, 100, 20), "События");
		GUI.Label(new Rect(10, 60, 100, 20), "Счетчик "+iEventCounter.ToString());
		// C# delegates allow duplicates, so each subscribe press adds one more handler and the
		// counter then rises several times per frame. Each unsubscribe removes one equal delegate.
		if (GUI.Button(new Rect(10, 80, 200, 20), "Подписаться на Update")) { api.UpdateEvent += new Action(api_UpdateEvent); }
		if (GUI.Button(new Rect(10, 100, 200, 20), "Отписаться от Update")) { api.UpdateEvent -= new Action(api_UpdateEvent); }
		if (GUI.Button(new Rect(210, 80, 200, 20), "Подписаться на FixedUpdate")) { api.FixedUpdateEvent += new Action(api_FixedUpdateEvent); }
		if (GUI.Button(new Rect(210, 100, 200, 20), "Отписаться от FixedUpdate")) { api.FixedUpdateEvent -= new Action(api_FixedUpdateEvent); }
		GUI.TextArea(new Rect(10, 120, 310, 200), eventList);
		GUI.Label(new Rect(10, 330, 400, 20), string.Format("Колесико мыши {0}, последнее смещение {1}", MScrollWheel, MScrollWheelLast));
	}

	/// <summary>
	/// Emulates a pinch. With no scale gesture active, two Began touches are placed at the cursor
	/// and currentScale*100 pixels to its right, and that spread is stored as PreviousDistance. The
	/// second touch is then moved to PreviousDistance + value*30. For example, with scale 1 and
	/// value 0.1, the spread goes from 100 to 103, which reads as a pinch outward.
	/// </summary>
	void api_MouseScrollWheelEvent (float value, Vector2 mousePosition) {
		MScrollWheel += value;
		MScrollWheelLast = value;

		SurfaceView.TouchWrapper[] touches = new SurfaceView.TouchWrapper[2];
		// событие на ПК
		if (GameState.currentState == 4)
		{

			if (!WorldMap.instance().IsScaleActive())
			{
				touches[0] = new SurfaceView.TouchWrapper(mousePosition, TouchPhase.Began);
				touches[1] = new SurfaceView.TouchWrapper(new Vector2(mousePosition.x + ScreenHelper.currentScale*100, mousePosition.y), TouchPhase.Began);

				WorldMap.instance().TouchEvent(touches);
				WorldMap.instance().PreviousDistance = ScreenHelper.currentScale*100;
			
			}
			float distance = WorldMap.instance().PreviousDistance + value * 30;

			// проверяем экстремальные значения!
			if ((value < 0 && ScreenHelper.currentScale <= ScreenHelper.minScale) || (value > 0 && ScreenHelper.currentScale >= ScreenHelper.maxScale))
			{
				distance = WorldMap.instance().PreviousDistance;
			}

			touches[0] = new SurfaceView.TouchWrapper(mousePosition, TouchPhase.Moved);
			touches[1] = new SurfaceView.TouchWrapper(new Vector2(mousePosition.x + distance, mousePosition.y), TouchPhase.Moved);

			WorldMap.instance().TouchEvent(touches);
		}
		else
		{
			if (!VisibleMap.instance().IsScaleActive())
			{
				touches[0] = new SurfaceView.TouchWrapper(mousePosition, TouchPhase.Began);
				touches[1] = new SurfaceView.TouchWrapper(new Vector2(mousePosition.x + ScreenHelper.currentScale*100, mousePosition.y), TouchPhase.Began);

				VisibleMap.instance().TouchEvent(touches);
				VisibleMap.instance().PreviousDistance = ScreenHelper.currentScale*100;
			}
			float distance = VisibleMap.instance().PreviousDistance + value * 30;

			// проверяем экстремальные значения!
			if ((value < 0 && ScreenHelper.currentScale <= ScreenHelper.minScale) || (value > 0 && ScreenHelper.currentScale >= ScreenHelper.maxScale))
			{
				distance = VisibleMap.instance().PreviousDistance;
			}

			touches[0] = new SurfaceView.TouchWrapper(mousePosition, TouchPhase.Moved);
			touches[1] = new SurfaceView.TouchWrapper(new Vector2(mousePosition.x + distance, mousePosition.y), TouchPhase.Moved);

			VisibleMap.instance().TouchEvent(touches);
		}
	}

    void api_PressEscapeEvent () {
        eventList = "Нажали назад";

        // The cast throws if the control registered as "ExitWindow" is not an ExitControl.
        ExitControl exitWindow = (ExitControl)ControlCollection.getInstance().getNamedControl("ExitWindow");
        exitWindow.show();
    }


    /// <summary>
    /// Рассчитывает расстояние между двумя точками на экране
    /// </summary>
    double getDistance (Vector2 p1, Vector2 p2) {
        // Euclidean distance between the two points. For example, (0,0) and (3,4) give 5.
        return Math.Sqrt(Math.Pow(p1.x - p2.x, 2) + Math.Pow(p1.y - p2.y, 2));
    }

	void api_InputTouchEvent (Touch[] collectionTouches) {

        // Touches that start over an NGUI object are left to the UI and never reach the map.
        if (UICamera.hoveredObject != null)
            return;
        
		// Copies only the position and phase of each Unity Touch into the wrapper the maps expect.
		SurfaceView.TouchWrapper[] touches = new SurfaceView.TouchWrapper[collectionTouches.Length];
		for (int i = 0; i < collectionTouches.Length; i++)
		    touches[i] = new SurfaceView.TouchWrapper(collectionTouches[i].position, collectionTouches[i].phase); 

		

		
		// событие на ПК
		if (GameState.currentState == 4) {
			WorldMap.instance().TouchEvent(touches);
		}
		else {
			VisibleMap.instance().TouchEvent(touches);
		}

	}

	void api_MouseClickEvent (TouchPhase status, Vector3 coor) { }

	void api_FixedUpdateEvent () { iEventCounter++; }

	void api_UpdateEvent () { iEventCounter++; }

	// Test NET
	string path = "http://s1.game-server.example/wrapper2.php";
	string getParamString = "id=2002";
	string postParamString = "id=2002";
	string netResult = string.Empty;
	string netStatus = string.Empty;
	private void NetGUI () {
		GUI.Label(new Rect(10, 30, 100, 20), "Сеть");
		GUI.Label(new Rect(10, 50, 100, 20), "URL");
		path = GUI.TextField(new Rect(110, 50, 310, 20), path);
		GUI.Label(new Rect(10, 70, 100, 20), "Get");
		GUI.Label(new Rect(220, 70, 100, 20), "Post");
		getParamString = GUI.TextArea(new Rect(10, 90, 200, 100), getParamString);
		postParamString = GUI.TextArea(new Rect(220, 90, 200, 100), postParamString);
		if (GUI.Button(new Rect(10, 200, 200, 20), "Отправить запрос")) {
			// Removing the handler before adding it keeps at most one subscription, however many
			// times the button is pressed.
			api.Net.EndSendDataEvent -= new Action<string>(Net_EndSendDataEvent);
			api.Net.EndSendDataEvent += new Action<string>(Net_EndSendDataEvent);
		}
		GUI.TextField(new Rect(220, 200, 100, 20), netStatus);
		GUI.TextArea(new Rect(10, 230, 410, 300), netResult);
		GUI.Label(new Rect (450, 30, 100, 20), "WebSocket");
	}
	private void Net_EndSendDataEvent(string obj) { netResult = obj; }

	string keyStrng = "str";
	string keyBool = "bool";
	string writeDataString = string.Empty;
	string readDataString = string.Empty;
	private void DataGUI() {
		GUI.Label(new Rect(10, 30, 100, 20), "Хранилище");
		writeDataString = GUI.TextField(new Rect(10, 50, 150, 20), writeDataString);
		writeDataBool = GUI.Toggle(new Rect(10, 70, 150, 20), writeDataBool, "bool");
		if (GUI.Button(new Rect(10, 90, 150, 20), "Сохранить")) {
			// Both values go under the fixed keys keyStrng and keyBool, which the read button uses
			// too.
			api.Storage.SaveData(keyStrng, writeDataString);
			api.Storage.SaveData(keyBool, writeDataBool);
		}
		// The read-side field and toggle ignore their return values, so they only display what was
		// last read.
		GUI.TextField(new Rect(200, 50, 150, 20), readDataString);
		GUI.Toggle(new Rect(200, 70, 150, 20), readDataBool, "bool");
		if (GUI.Button (new Rect(200, 90, 150, 20), "Прочитать")) {
			readDataString = api.Storage.GetDataS(keyStrng);
			readDataBool = api.Storage.GetDataB(keyBool);
		}
		if (GUI.Button (new Rect(100, 110, 150, 20), "База")) {
		}
    }

	private void SoundGUI() {
		GUI.Label(new Rect(10, 30, 100, 20), "Звуки");
		if (GUI.Button(new Rect(10, 50, 150, 20), "Запустить фон")) {
			api.Soungs.PlayBackground(0);
		}
		if (GUI.Button(new Rect(160, 50, 150, 20), "Остановить фон")) {
			api.Soungs.StopBackground();
		}

		GUI.Label (new Rect(10, 70, 100, 20), "Отдельные звуки");
		if (GUI.Button(new Rect(10, 100, 30, 30), "1")) {
			api.Soungs.PlaySound(0);
		}
		if (GUI.Button(new Rect(40, 100, 30, 30), "2")) {
			api.Soungs.PlaySound(1);
		}
		if (GUI.Button(new Rect(70, 100, 30, 30), "3")) {
			api.Soungs.PlaySound(2);
		}
		if (GUI.Button(new Rect(100, 100, 30, 30), "4")) {
			api.Soungs.PlaySound(3);
		}
		if (GUI.Button(new Rect(130, 100, 30, 30), "5")) {
			api.Soungs.PlaySound(4);
		}

		GUI.Label(new Rect(10, 140, 100, 20), "Громкость звуков");
		GUI.Label(new Rect(10, 160, 100, 20), "Громкость фона");
	}

	System.Random r = new System.Random();
	List<RFrame> sprites = new List<RFrame>();
	private void TextureGUI() {
		GUI.Label(new Rect(10, 30, 100, 20), "Текстуры");
		GUI.Label(new Rect(10, 50, 100, 20), "Zoom");
		zoomScene = GUI.HorizontalSlider(new Rect(120, 50, 150, 20), zoomScene, 0.5f, 1.5f);
		if (GUI.Button(new Rect(10, 70, 200, 20), "Добавить текстуры на сцену(цвет)")) {
			// Random.Next excludes its upper bound, so x falls in -500..499 and y in -250..249.
			sprite = api.Textures.DrawSceneTexture("ff_char_mouse_axe_4_4.png", new Vector3(r.Next(-500, 500), r.Next(-250, 250), 0), new Color(0.2f, 0.2f, 0.2f, 0.2f));
		}
		if (GUI.Button(new Rect(210, 70, 200, 20), "Добавить текстуры на сцену")) {
			sprite = api.Textures.DrawSceneTexture("ff_char_mouse_axe_4_4.png", new Vector3(r.Next(-500, 500), r.Next(-250, 250), 0));
		}
		if (GUI.Button(new Rect(410, 70, 200, 20), "Добавить текстуры в UI")) {
			// This local shadows the `sprite` field, so UI textures never become the target of the
			// buttons below.
			RFrame sprite = api.Textures.DrawUITexture("ff_char_mouse_axe_4_4.png", new Vector3(r.Next(-500, 500), r.Next(-250, 250), 0));
		}
		if (GUI.Button(new Rect(610, 70, 200, 20), "500 текстур")) {
		}
		if (GUI.Button(new Rect(810, 70, 200, 20), "Фон")) {
			api.Textures.DrawBackgroundTexture("world_map_ground_new");
		}
		if (GUI.Button(new Rect(810, 100, 200, 20), "Масштабировать текстуру")) {
			// Scale sprite
			if (sprite)	{
				// Mirrors the sprite horizontally. The position is then shifted right by the frame
				// width minus AlphaX and down by AlphaY to place the flipped image.
				sprite.Scale = new Vector3(-1, 1, 1);
				sprite.Position = new Vector3(sprite.Position.x + sprite.AtlasTexture.Frame.width - sprite.AtlasTexture.AlphaX, sprite.Position.y - sprite.AtlasTexture.AlphaY, sprite.Position.z);
			}
		}
		if (GUI.Button(new Rect(610, 100, 200, 20), "БД")) {
		}
		if (GUI.Button(new Rect(410, 100, 200, 20), "GameState.preInit()")) {
		}
		GUI.Label(new Rect(10, 100, 200, 20), "Подвинуть сцену");
		if (GUI.Button(new Rect(40, 130, 20, 20), "^")) {
			// Each arrow moves the scene by 50 units, with the sign opposite to the arrow: up
			// gives -50 in y and left gives +50 in x.
			api.Textures.MoveScene(new Vector2(0, -50));
		}
		if (GUI.Button(new Rect(40, 170, 20, 20), "v")) {
			api.Textures.MoveScene(new Vector2(0, 50));
		}
		if (GUI.Button(new Rect(20, 150, 20, 20), "<")) {
			api.Textures.MoveScene(new Vector2(50, 0));
		}
		if (GUI.Button(new Rect(60, 150, 20, 20), ">")) {
			api.Textures.MoveScene(new Vector2(-50, 0));
		}

		if (GUI.Button(new Rect(10, 200, 150, 20), "Сменить текстуру")) {
			api.Spr = sprites;
			if (sprite) {
			}
		}
		if (GUI.Button(new Rect(160, 200, 150, 20), "Сменить шейдер")) {
			if (sprite) {
				sprite.NameShader = "GUI/Text Shader";
			}
		}
		if (GUI.Button(new Rect(310, 200, 150, 20), "Сменить цвет")) {
			if (sprite) {
				sprite.ColorTexture = new Color (1, 0, 0, 0.5f);
			}
		}
		if (GUI.Button(new Rect(10, 220, 150, 20), "Удалить текстуру")) {
			if (sprite) {
				api.Textures.DeleteTexture(sprite);
			}
		}
		if (GUI.Button(new Rect(160, 220, 250, 20), "Удалить текстуру через 2,5 секунды")) {
			if (sprite) {
				// The texture is deleted after a 2.5 second delay.
				api.Textures.DeleteTexture(sprite, 2.5f);
			}
		}
		if (GUI.Button(new Rect(10, 240, 150, 20), "Очистить сцену")) {
			api.Textures.ClearScene();
		}
		if (GUI.Button(new Rect(160, 240, 150, 20), "Очистить UI")) {
			api.Textures.ClearUI();
		}
		GUI.Label(new Rect(10, 260, 100, 20), "Обрезка");
		// The slider runs 0–40 and writes through the ClippedSprite property, so the current
		// sprite is re-clipped on change.
		ClippedSprite = GUI.HorizontalSlider(new Rect(120, 260, 150, 20), ClippedSprite, 0f, 40f);
	}

	private string textnewLabel = "эюь";
	private string textReplaceLabel = "Текст1";
	private string eventList = string.Empty;

	/// <summary>
	/// Получить данные, что были приложены в качестве параметров ссылки страницы
	/// Передаются методом POST
	/// </summary>
	public static Dictionary<string, string> getStartParams () {
		// Splits Application.srcValue at '?', then the query at '&', and adds each name=value pair
		// with its value URL-unescaped. Pieces without '=' are skipped, a value is cut at a second
		// '=', and a repeated name makes Add throw. For example, "page?a=1&b" gives {a:"1"}.
		Dictionary<string, string> response = new Dictionary<string, string>();
			string[] inputs = Application.srcValue.Split('?');
			string[] parameter;
			if (Application.srcValue.IndexOf("?") >= 0) {
				inputs = inputs[1].Split('&');
				foreach (var input in inputs) {
					if (input.IndexOf("=") < 0)
						continue;
					parameter = input.Split('=');
					response.Add(parameter[0], WWW.UnEscapeURL(parameter[1]));
				}
			}
			// When no global_id was passed, the current user's globalId is used, or "1" if there
			// is no user.
			if (!response.ContainsKey("global_id")) {
				response.Add("global_id", "" + (GameState.currentUser != null ? GameState.currentUser.globalId.ToString() : "1"));
			}
		return response;
	}

    /// <summary>
    /// Off Android this returns Unity's systemLanguage. On Android it reads the default
    /// java.util.Locale language name rendered in US English and parses it as a SystemLanguage
    /// name. Any name that doesn't match makes Enum.Parse throw, and the result falls back to
    /// English.
    /// </summary>
    private static SystemLanguage GetApplicationSystemLanguage() {
        if (Application.platform != RuntimePlatform.Android)
            return Application.systemLanguage;
        AndroidJavaClass localeClass = new AndroidJavaClass("java/util/Locale");
        AndroidJavaObject localeObject = localeClass.CallStatic<AndroidJavaObject>("getDefault");
        AndroidJavaObject usObject = localeClass.GetStatic<AndroidJavaObject>("US");
        string lang = localeObject.Call<string>("getDisplayLanguage", usObject);

        SystemLanguage result;
        try
        {
            result = (SystemLanguage)System.Enum.Parse(typeof(SystemLanguage), lang);
        }
        catch
        {
           result = SystemLanguage.English;
        }

        return result;
    }

}
