using System.Collections.Generic;
using UnityEngine;
using C5;


public class TextureAPIScript {

    private const float MinZoom = 0.5f;

    /// <summary>
    /// Max zoom.
    /// </summary>
    private const float MaxZoom = 1.5f;
    public TextureAPIScript(){

    }

    
    /// <summary>
    /// размер пулла объекта спрайта
    /// </summary>
    public int AddToSceneImgMaxPoolSize = 500;
    int AddToSceneImgPoolCounter = 0;
    C5.IDictionary<int, bool> AddedToSceneImgPoolInfo = new HashDictionary<int, bool>();
    C5.IDictionary<int, GameObject> AddToSceneImgActivePool = new HashDictionary<int, GameObject>();
    C5.IDictionary<int, GameObject> AddToSceneImgFreePool = new HashDictionary<int, GameObject>();


    /// <summary>
    /// размер пулла объекта спрайта
    /// </summary>
    public int AddToSceneImageMaxPoolSize = 500;
    int AddToSceneImagePoolCounter = 0;
    C5.IDictionary<int, bool> AddToSceneImagePoolInfo = new HashDictionary<int, bool>();
    C5.IDictionary<int, GameObject> AddToSceneImageActivePool = new HashDictionary<int, GameObject>();
    C5.IDictionary<int, GameObject> AddToSceneImageFreePool = new HashDictionary<int, GameObject>();

    GameObject TemplateMapObject;

    #region Properties

    /// <summary>
    /// Временный список спрайтов для добвления в UI
    /// </summary>
    /// <value>The sprites list ui.</value>
    public List<RFrame> SpritesListUI { get; set; }

    /// <summary>
    /// Гарфический мир, на котором расположены все спрайты
    /// </summary>
    /// <value>The sprites list scene.</value>
    public List<RFrame> SpritesListScene { get; set; }
    /// <summary>
    /// Back ground texture
    /// </summary>
    public GameObject BackGround { get; set; }

    private float zoomScene;
    /// <summary>
    /// масштаб сцена ( 0.5f to 1.5f )
    /// </summary>
    /// <value>The zoom scene.</value>
    public float ZoomScene {
        get {
            return zoomScene;
        }
        set {
            
            if (value < MinZoom)
                value = MinZoom;
            
            if (value > MaxZoom)
                value = MaxZoom;

            zoomScene = value;
            API.instance.SceneCamera.zoom = value;
        }
    }
    #endregion

    #region Methods
    
    /// <summary>
    /// Removes the scene r frames.
    /// </summary>
    /// <param name="frames">Frames.</param>
    public void removeSceneRFrames(List<RFrame> frames){
        foreach (RFrame frame in frames){
            this.DeleteTexture(frame);
        }
    }

    /// <summary>
    /// Изображение, которое будет отображаться исключительно на сцене, но не на UI
    /// </summary>
    /// <param name="nameTexture">Name texture</param>
    /// <param name="pos">Position</param>
    public RFrame DrawSceneTexture(string nameTexture, Vector3 pos) {

        GameObject textureObject = new GameObject("Texture_" + nameTexture);

        textureObject.isStatic = true;

        textureObject.transform.parent = API.instance.ParentTextureScene;
        textureObject.layer = API.instance.IdSceneLayer;

        SpriteRendererRFrame sprite = textureObject.AddComponent<SpriteRendererRFrame>();

        sprite.isBaseMaterial = true;
        sprite.NameTexture = nameTexture;
        sprite.Position = pos;
        
        if (SpritesListScene == null){
            SpritesListScene = new List<RFrame>();
        }
        
        SpritesListScene.Add(sprite);

        return sprite;

    }

    /// <summary>
    /// создает и добавляет объект спрайт объект в массив
    /// </summary>
    /// <param name="prefix">имя объекта префикс для объединения в группу</param>
    /// <param name="id">имя объекта иднетификатор для имени объекта</param>
    /// <param name="nameTexture">Текстура для спрайта объекта</param>
    /// <param name="pos">Позиция у спрайта объекта</param>
    /// <returns>номер в пулле</returns>
    public int AddToPoolOfSceneImg(string prefix, int id, string nameTexture, Vector3 pos) {
        
        if (AddToSceneImgPoolCounter < AddToSceneImgMaxPoolSize) {
            AddToSceneImgPoolCounter ++;

            GameObject newObj = AddToSceneImgCreate(prefix, id, nameTexture, pos);

            AddedToSceneImgPoolInfo.Add(AddToSceneImgPoolCounter, true);
            AddToSceneImgActivePool.Add(AddToSceneImgPoolCounter, newObj);
            return AddToSceneImgPoolCounter;
        } else {
            
            //update from FreePool
            if (AddToSceneImgActivePool.Count >= AddToSceneImgMaxPoolSize) {
                return -1;
            } else {
                for (int i = 1; i <= AddToSceneImgMaxPoolSize; i++) {
                    if (!AddedToSceneImgPoolInfo[i]) {
                        //take and update from FreePool
                        GameObject newObj = AddToSceneImgFreePool[i];

                        AddToSceneImgUpdate(newObj, prefix, id, nameTexture, pos);

                        AddedToSceneImgPoolInfo[i] = true;
                        AddToSceneImgActivePool.Add(i, newObj);
                        AddToSceneImgFreePool.Remove(i);

                        return i;
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// удаление спрайт объекта из пулла
    /// </summary>
    /// <param name="pooledObjectId">номер в пулле</param>
    public void RemoveFromPoolOfSceneImg(int pooledObjectId) {
        if (pooledObjectId < 1) {
            return;
        }

        if (AddedToSceneImgPoolInfo.Contains(pooledObjectId) && AddedToSceneImgPoolInfo[pooledObjectId]) {

            GameObject target = AddToSceneImgActivePool[pooledObjectId];
            target.SetActive(false);
            target.name = string.Format("FreeImg{0}", pooledObjectId);

            AddedToSceneImgPoolInfo[pooledObjectId] = false;
            AddToSceneImgActivePool.Remove(pooledObjectId);
            AddToSceneImgFreePool.Add(pooledObjectId, target);
        }

    }



    /// <summary>
    /// добвляет спрайт на сцену
    /// </summary>
    /// <param name="prefix">префикс имени объекта - именно под ним он добвляется в сцену</param>
    /// <param name="id">иденфтификатор имени объекта</param>
    /// <param name="nameTexture">имя текстуры в атласе</param>
    /// <param name="pos">позиция объекта</param>
    public RFrame AddToSceneImg(string prefix, int id, string nameTexture, Vector3 pos) {
       
        if (null == TemplateMapObject) {
            TemplateMapObject = feudals2.ControlCollection.getControlChildByName(API.instance.ParentTextureScene.gameObject, "TemplateMapObjectSprite");
        }
        
        GameObject sceneObjWindow = Object.Instantiate(TemplateMapObject) as GameObject;
        sceneObjWindow.transform.parent = API.instance.ParentTextureScene.gameObject.transform;
        sceneObjWindow.name = string.Format(prefix, id);
        sceneObjWindow.SetActive(true);
        
        SpriteRendererRFrame updater = sceneObjWindow.GetComponent<SpriteRendererRFrame>();
        updater.NameTexture = nameTexture;

        pos.y -= updater.AtlasTexture.RealHeight;
        updater.Position = pos;
        sceneObjWindow.transform.localPosition = pos;
        
        if (SpritesListScene == null) {
            SpritesListScene = new List<RFrame>();
        }
        
        SpritesListScene.Add(updater);

        return updater;
   }

    /// <summary>
    /// Scenes the image create.
    /// </summary>
    /// <param name="prefix">Prefix.</param>
    /// <param name="id">Identifier.</param>
    /// <param name="nameTexture">Name texture.</param>
    /// <param name="pos">Position.</param>
    GameObject AddToSceneImgCreate(string prefix, int id, string nameTexture, Vector3 pos){
        
        if (null == TemplateMapObject) {
            TemplateMapObject = feudals2.ControlCollection.getControlChildByName(API.instance.ParentTextureScene.gameObject, "TemplateMapObjectSprite");
        }
        GameObject sceneObjWindow = Object.Instantiate(TemplateMapObject) as GameObject;
        sceneObjWindow.transform.parent = API.instance.ParentTextureScene.gameObject.transform;
        sceneObjWindow.name = string.Format(prefix, id);
        sceneObjWindow.SetActive(true);
        
        SpriteRendererRFrame updater = sceneObjWindow.GetComponent<SpriteRendererRFrame>();
        updater.NameTexture = nameTexture;
        
        Vector3 v3 = new Vector3(pos.x, pos.y - updater.AtlasTexture.RealHeight, pos.z);
        updater.Position = v3;
        sceneObjWindow.transform.localPosition = v3;
        
        if (SpritesListScene == null) {
            SpritesListScene = new List<RFrame>();
        }
        SpritesListScene.Add(updater);
        
        return  sceneObjWindow;
    }


    /// <summary>
    /// Scenes the image update.
    /// </summary>
    /// <param name="go">Go.</param>
    /// <param name="prefix">Prefix.</param>
    /// <param name="id">Identifier.</param>
    /// <param name="nameTexture">Name texture.</param>
    /// <param name="pos">Position.</param>
    void AddToSceneImgUpdate(GameObject go, string prefix, int id, string nameTexture, Vector3 pos) {
        
        
        go.name = string.Format(prefix, id);
        go.SetActive(true);
        SpriteRendererRFrame updater = go.GetComponent<SpriteRendererRFrame>();
        updater.NameTexture = nameTexture;
        
        Vector3 v3 = new Vector3(pos.x, pos.y - updater.AtlasTexture.RealHeight, pos.z);
        updater.Position = v3;
        go.transform.localPosition = v3;
    }

    /// <summary>
    /// Adds to scene image.
    /// </summary>
    /// <returns>The to scene image.</returns>
    /// <param name="SceneName">Scene name.</param>
    /// <param name="nameTexture">Name texture.</param>
    /// <param name="pos">Position.</param>
    public RFrame AddToSceneImage(string SceneName, string nameTexture, Vector3 pos) {
        if (null == TemplateMapObject) {
            TemplateMapObject = feudals2.ControlCollection.getControlChildByName(API.instance.ParentTextureScene.gameObject, "TemplateMapObjectSprite");
        }
        GameObject go = Object.Instantiate(TemplateMapObject) as GameObject;
        go.transform.parent = API.instance.ParentTextureScene.gameObject.transform;
        go.name = SceneName;
        go.SetActive(true);
        RFrame updater = go.GetComponent<SpriteRendererRFrame>();
        updater.NameTexture = nameTexture;
        
        updater.Position = pos;
        go.transform.localPosition = pos;
        
        if (SpritesListScene == null) {
            SpritesListScene = new List<RFrame>();
        }
        SpritesListScene.Add(updater);
        return updater;
    }

    /// <summary>
    /// Adds to scene image create.
    /// </summary>
    /// <param name="SceneName">Scene name.</param>
    /// <param name="nameTexture">Name texture.</param>
    /// <param name="pos">Position.</param>
    GameObject AddToSceneImageCreate(string SceneName, string nameTexture, Vector3 pos) {
        if (null == TemplateMapObject) {
            TemplateMapObject = feudals2.ControlCollection.getControlChildByName(API.instance.ParentTextureScene.gameObject, "TemplateMapObjectSprite");
        }
        GameObject go = Object.Instantiate(TemplateMapObject) as GameObject;
        go.transform.parent = API.instance.ParentTextureScene.gameObject.transform;
        go.name = SceneName;
        
        RFrame updater = go.GetComponent<SpriteRendererRFrame>();
        updater.NameTexture = nameTexture;
        
        Vector3 v3 = new Vector3(pos.x, pos.y, pos.z);
        updater.Position = v3;
        go.transform.localPosition = v3;
        
        if (SpritesListScene == null) {
            SpritesListScene = new List<RFrame>();
        }
        SpritesListScene.Add(updater);
        
        go.SetActive(true);
        return go;
    }

    void AddToSceneImageUpdate(GameObject go, string SceneName, string nameTexture, Vector3 pos) {
        go.name = SceneName;
        SpriteRendererRFrame updater = go.GetComponent<SpriteRendererRFrame>();
        updater.NameTexture = nameTexture;
        
        Vector3 v3 = new Vector3(pos.x, pos.y, pos.z);
        updater.Position = v3;
        go.transform.localPosition = v3;
        
        go.SetActive(true);
        return ;
    }

    /// <summary>
    /// создает и добавляет объект спрайт объект в пулл
    /// </summary>
    /// <param name="SceneName">имя объекта префикс для объединения в группу</param>
    /// <param name="nameTexture">Текстура для спрайта объекта</param>
    /// <param name="pos">Позиция у спрайта объекта</param>
    /// <returns>номер в пулле</returns>
    public int AddToPoolOfSceneImage(string SceneName, string nameTexture, Vector3 pos) {
        
        if (AddToSceneImagePoolCounter < AddToSceneImageMaxPoolSize) {
            AddToSceneImagePoolCounter ++;
            
            GameObject newObj = AddToSceneImageCreate(SceneName, nameTexture, pos);

            AddToSceneImagePoolInfo.Add(AddToSceneImagePoolCounter, true);
            AddToSceneImageActivePool.Add(AddToSceneImagePoolCounter, newObj);
            return AddToSceneImagePoolCounter;
        } else {
            
            //update from FreePool
            if (AddToSceneImageActivePool.Count >= AddToSceneImageMaxPoolSize) {
                return -1;
            } else {
                for (int i = 1; i <= AddToSceneImageMaxPoolSize; i++) {
                    if (!AddToSceneImagePoolInfo[i]) {
                        //take and update from FreePool
                        GameObject newObj = AddToSceneImageFreePool[i];

                        AddToSceneImageUpdate(newObj, SceneName, nameTexture, pos);

                        AddToSceneImagePoolInfo[i] = true;
                        AddToSceneImageActivePool.Add(i, newObj);
                        AddToSceneImageFreePool.Remove(i);

                        return i;
                    }
                }
            }
        }
        return -1;
    }
    
    /// <summary>
    /// удаление спрайт объекта из пулла
    /// </summary>
    /// <param name="pooledObjectId">номер в пулле</param>
    public void RemoveFromPoolOfSceneImage(int pooledObjectId) {
        if (pooledObjectId < 1) {
            return;
        }
        
        if (AddToSceneImagePoolInfo.Contains(pooledObjectId) && AddToSceneImagePoolInfo[pooledObjectId]) {
            
            GameObject target = AddToSceneImageActivePool[pooledObjectId];
            target.SetActive(false);
            target.name = string.Format("FreeImage{0}", pooledObjectId);
            
            AddToSceneImagePoolInfo[pooledObjectId] = false;
            AddToSceneImageActivePool.Remove(pooledObjectId);
            AddToSceneImageFreePool.Add(pooledObjectId, target);
        }
        
    }


    /// <summary>
    /// Рисуем объект в игровом пространстве
    /// </summary>
    /// <returns>The scene texture.</returns>
    /// <param name="nameTexture">Имя текстуры</param>
    /// <param name="pos">позиция объекта</param>
    /// <param name="colorTexture">цвет объекта</param>
    public RFrame DrawSceneTexture(string nameTexture, Vector3 pos, Color colorTexture) {

        GameObject textureObject = new GameObject("Texture_" + nameTexture);
        textureObject.isStatic = true;

        textureObject.transform.parent = API.instance.ParentTextureScene;
        textureObject.layer = API.instance.IdSceneLayer;
        SpriteRendererRFrame sprite = textureObject.AddComponent<SpriteRendererRFrame>();

        sprite.Position = pos;
        sprite.isBaseMaterial = false;
        sprite.NameTexture = nameTexture;
        sprite.ColorTexture = colorTexture;

        if (SpritesListScene == null){
            SpritesListScene = new List<RFrame>();
        }

        SpritesListScene.Add(sprite);

        return sprite;
    }
    /// <summary>
    /// перемешает задний фон
    /// </summary>
    /// <param name="centerX">Center x.</param>
    /// <param name="centerY">Center y.</param>
    public void MoveBackGround(float centerX, float centerY) {
        if (BackGround) {
            BackGround.transform.position = new Vector3(centerX % 64, centerY % 64, 200);
        }
    }
    
    /// <summary>
    /// Рисуем объект для заднего плана игры
    /// </summary>
    /// <param name="nameTexture">Имя текстуры</param>
    public void DrawBackgroundTexture(string nameTexture) {
        if (BackGround) {
            GameObject.Destroy(BackGround);
        }

        GameObject texturebackGround = new GameObject();
        texturebackGround.name = "backGround";
        BackGround = texturebackGround;
        texturebackGround.transform.parent = API.instance.ParentTextureUI;

        texturebackGround.transform.position = new Vector3(0, 0, 350);

        TextureAtlas texAtlas = AtlasManager.GetTexture(nameTexture);
     
        GameObject textureObject = new GameObject("Texture_" + nameTexture);
        textureObject.isStatic = true;

        textureObject.transform.parent = texturebackGround.transform;
        textureObject.layer = API.instance.BackGroundSceneLayer;
        SpriteRendererRFrame sprite = textureObject.AddComponent<SpriteRendererRFrame>();

        sprite.Position = new Vector3( -(Screen.width + 128) / 2, -(Screen.height + 128) / 2);
        sprite.NameTexture = nameTexture;
        sprite.frameNumber = -1;
    }
    
    /// <summary>
    /// Удаляет задний фон
    /// </summary>
    public void DeleteBackGround() {
        if (BackGround) {
            GameObject.Destroy(BackGround);
        }
    }

    

    /// <summary>
    /// Draws the UI texture.
    /// </summary>
    /// <returns>The UI texture.</returns>
    /// <param name="nameTexture">Name texture.</param>
    public RFrame DrawUITexture(string nameTexture, Vector3 pos) {

        GameObject textureObject = new GameObject("Texture_" + nameTexture);
        textureObject.isStatic = true;

        textureObject.transform.parent = API.instance.ParentTextureUI;
        textureObject.layer = API.instance.IdUILayer;
        SpriteRendererRFrame sprite = textureObject.AddComponent<SpriteRendererRFrame>();

        sprite.Position = pos;
        sprite.isBaseMaterial = true;
        sprite.NameTexture = nameTexture;

        if (SpritesListUI == null){
            SpritesListUI = new List<RFrame>();
        }

        SpritesListUI.Add(sprite);

        return sprite;
    }

    public RFrame DrawUITexture(string nameTexture, Vector3 pos, Color colorTexture) {

        GameObject textureObject = new GameObject("Texture_" + nameTexture);

        textureObject.transform.parent = API.instance.ParentTextureUI;
        textureObject.layer = API.instance.IdUILayer;
        SpriteRendererRFrame sprite = textureObject.AddComponent<SpriteRendererRFrame>();

        sprite.Position = pos;
        sprite.isBaseMaterial = false;
        sprite.NameTexture = nameTexture;
        sprite.ColorTexture = colorTexture;

        if (SpritesListUI == null){
            SpritesListUI = new List<RFrame>();
        }

        SpritesListUI.Add(sprite);

        return sprite;
    }
   
    /// <summary>
    /// Удалить изображение
    /// </summary>
    /// <param name="sprite"></param>
    public void DeleteTexture(RFrame sprite){
        DeleteTexture(sprite, 0f);
    }

    /// <summary>
    /// Deletes the texture.
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    /// <param name="time">Время задержки в сек</param>
    public void DeleteTexture(RFrame sprite, float time) {
        if (!ReferenceEquals(SpritesListScene, null) && sprite != null){
            SpritesListScene.Remove(sprite);
        }

        if (!ReferenceEquals(SpritesListUI, null)){
            SpritesListUI.Remove(sprite);
        }

        if (sprite != null && sprite.gameObject != null) {
            Object.Destroy(sprite.gameObject, time);
        }
    }

    #region TextureManagers

    /// <summary>
    /// Перемещение мира по горизонтали и вертикали
    /// </summary>
    /// <param name="vector">Новый вектор мира</param>
    internal void MoveScene(Vector2 vector) {
        API.instance.ParentTextureScene.Translate(vector);
    }

    /// <summary>
    /// Перемещение мира в правильную будлевую область.
    /// </summary>
    /// <param name="vector">Позиционные координаты в мире</param>
    internal void MoveSceneToPoint(Vector2 vector) {
        API.instance.ParentTextureScene.localPosition = new Vector3(vector.x, vector.y);
    }

    internal void MoveSceneToPoint(float coordX, float coordY)
    {
        API.instance.ParentTextureScene.localPosition = new Vector3(coordX, coordY);
    }

    /// <summary>
    /// Перемещение мира в правильную будлевую область.
    /// </summary>
    /// <param name="centerX">Позиционная координата Т<sub>х</sub> в мире</param>
    /// <param name="centerY">Позиционная координата T<sub>y</sub> в мире</param>
    /// <param name="scale">Масштаб мира</param>
    internal void MoveSceneToBounds(float centerX, float centerY, float scale) {
        API.instance.ParentTextureScene.localPosition = new Vector3(centerX, centerY);
        API.instance.SceneCamera.zoom = scale;
    }

    #endregion

    public void ClearScene() {
        if (SpritesListScene != null) {
            
            foreach (RFrame go in SpritesListScene){
                Object.Destroy(go.gameObject);
            }

            SpritesListScene.Clear();
            
            AddToSceneImgPoolCounter = 0;
            AddedToSceneImgPoolInfo.Clear();
            AddToSceneImgActivePool.Clear();
            AddToSceneImgFreePool.Clear();
            
            AddToSceneImagePoolCounter = 0;
            AddToSceneImagePoolInfo.Clear();
            AddToSceneImageActivePool.Clear();
            AddToSceneImageFreePool.Clear();
            
            Debug.LogWarning("ClearScene()");
        }
    }

    public void ClearUI() {
        if (SpritesListUI != null) {
            
            foreach (RFrame go in SpritesListUI){
                Object.Destroy(go.gameObject);
            }

            SpritesListUI.Clear();
        }
    }
    #endregion
}
