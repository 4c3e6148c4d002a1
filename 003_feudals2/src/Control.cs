/*
 * Base class for windows built on a single game object held in cntrl. Showing and hiding do not
 * touch that object: they set the visibility flag at once and add a (game object, windowSID) pair
 * to the locked show or hide list of the shared ControlCollection instance, which acts on it
 * later. Click handlers are kept on the window, and the move methods place it against the screen
 * edges.
 */
using System;
using UnityEngine;

namespace feudals2
{
    //базовый класс для всех окон
	public class Control
	{
        //Основной game object окна
        protected GameObject cntrl;

        //Флаг видимости окна
        protected volatile bool visibleFlag = false;

        //обработчик нажатий на кнопки окна
        public IClick myClick = null;

        //Обработчик нажатий на кнопки  окна-родителя
        public IClick parentClick = null; 

        //проигрывается ли сейчас анимация на появление контрола:
        private bool animatedShowInAction = false;
        //проигрывается ли сейчас анимация на исчезновение контрола:
        private bool animatedHideInAction = false;

        //id-контрола, для работы с группами контролов
        protected String windowSID = "default";

        /// <summary>
        /// These values alias constants of AnimatedControlWithHeader so callers can use them
        /// through Control.
        /// </summary>
        public const int HIDE_TO_BACK = AnimatedControlWithHeader.SHOW_REMAIN_HEADER;
        public const int HIDE_TO_BACK_AND_DESTROY = AnimatedControlWithHeader.HIDE_MOVE_TO_RIGHT;
        /// <summary>
        /// Control is not a UnityEngine.Object, so these wrappers give subclasses the short
        /// Instantiate and Destroy names.
        /// </summary>
        protected static UnityEngine.Object Instantiate(UnityEngine.Object original) { return UnityEngine.Object.Instantiate(original); }
        protected static void Destroy(UnityEngine.Object obj) { UnityEngine.Object.Destroy(obj); }

        #region Инкапсуляция

        public String getWindowSID()
        {
            return windowSID;
        }

        //найти контрол по имени в рамках окна
        protected GameObject getChildByName(String childName)
        {
            return ControlCollection.getControlChildByName(cntrl, childName);
        }

        //установить обработчик нажатий на контролы окна
        protected void setOnClick(IClick click)
        {
            // cntrl must carry a ButtonClick component, otherwise btn is null and the next line
            // throws.
            ButtonClick btn = cntrl.GetComponent<ButtonClick>() as ButtonClick;
            btn.setOnClick(click);
        }

        //возвращает true, если окно видимо
        public bool isVisible()
        {
            return visibleFlag;
        }

        //Делает окно видимым или невидимым
        public void setVisible(bool flag)
        {
            visibleFlag = flag;
        }


        #endregion

        #region Переключение видимости

        //Делает окно видимым
        public virtual void show()
        {
            // The plain overload clears both handlers, so handlers left from an earlier
            // show(myClick, parentClick) are dropped.
            myClick = null;
            parentClick = null;

            lock (feudals2.ControlCollection.getInstance().controlsToShow)
                feudals2.ControlCollection.getInstance().controlsToShow.Add(new Pair<GameObject, string>(cntrl, windowSID));
            visibleFlag = true;
        }

        //Делает окно видимым с контекстом
        public virtual void show(IClick myClick, IClick parentClick)
        {
            this.myClick = myClick;
            this.parentClick = parentClick;
            lock (feudals2.ControlCollection.getInstance().controlsToShow)
                feudals2.ControlCollection.getInstance().controlsToShow.Add(new Pair<GameObject, string>(cntrl, windowSID));
            visibleFlag = true;
        }

        //скрывает окно
        public virtual void hide()
        {
            // ReferenceEquals checks only the C# reference, so a destroyed Unity object still
            // passes. The visibility test means a second hide queues nothing, but the flag is
            // still cleared.
            if (!object.ReferenceEquals(cntrl, null) && object.Equals(visibleFlag, true))
                lock (feudals2.ControlCollection.getInstance().controlsToHide)
                    feudals2.ControlCollection.getInstance().controlsToHide.Add(new Pair<GameObject, string>(cntrl, windowSID));
            visibleFlag = false;
        }
        #endregion

        /// <summary>
        /// Empty hook for subclasses to override.
        /// </summary>
        public virtual void update() { }

        public virtual GameObject getControl()
        {
            return cntrl;
        }

        #region передвижения по экрану

        public virtual void moveLeftScreen()
        {
            int screenHeight = GameObject.Find("UI Root").GetComponent<UIRoot>().activeHeight;
			// Width in UI units is the pixel width scaled by the root's pixelSizeAdjustment and
			// floored. For example, 1280 pixels at 0.5 gives 640.
			int screenWidth = Mathf.FloorToInt(Screen.width * GameObject.Find("UI Root").GetComponent<UIRoot>().pixelSizeAdjustment);

            // x = -screenWidth/2 + 1 + spriteWidth/2, where the first half uses integer division.
            // With width 640 and a 200-wide sprite: -320 + 1 + 100 = -219.
            cntrl.transform.localPosition = new Vector3(0 - screenWidth / 2 + ((float)1 + (float)cntrl.GetComponent<UISprite>().localSize.x / 2), cntrl.transform.localPosition.y, cntrl.transform.localPosition.z);

        }

        public virtual void moveRightScreen()
        {
            int screenHeight = GameObject.Find("UI Root").GetComponent<UIRoot>().activeHeight;
			int screenWidth = Mathf.FloorToInt(Screen.width * GameObject.Find("UI Root").GetComponent<UIRoot>().pixelSizeAdjustment);
            // x = screenWidth/2 + 1 - spriteWidth/2. With width 640 and a 200-wide sprite: 320 + 1
            // - 100 = 221.
            cntrl.transform.localPosition = new Vector3(0 + screenWidth / 2 + ((float)1 - (float)cntrl.GetComponent<UISprite>().localSize.x / 2), cntrl.transform.localPosition.y, cntrl.transform.localPosition.z);

        }

        public virtual void moveTopScreen()
        {
            int screenHeight = GameObject.Find("UI Root").GetComponent<UIRoot>().activeHeight;
            int screenWidth = Mathf.FloorToInt(Screen.width * GameObject.Find("UI Root").GetComponent<UIRoot>().pixelSizeAdjustment);
            // y = activeHeight/2 - spriteHeight/2. With activeHeight 720 and a 100-high sprite:
            // 360 - 50 = 310.
            cntrl.transform.localPosition = new Vector3(cntrl.transform.localPosition.x, 0 + screenHeight / 2 - (float)cntrl.GetComponent<UISprite>().localSize.y / 2, cntrl.transform.localPosition.z);
        }


        public virtual void moveBottomScreen()
        {
            int screenHeight = GameObject.Find("UI Root").GetComponent<UIRoot>().activeHeight;
            int screenWidth = Mathf.FloorToInt(Screen.width * GameObject.Find("UI Root").GetComponent<UIRoot>().pixelSizeAdjustment);
            // Mirrors moveTopScreen. With activeHeight 720 and a 100-high sprite: -360 + 50 =
            // -310.
            cntrl.transform.localPosition = new Vector3(cntrl.transform.localPosition.x, 0 - screenHeight / 2 + (float)cntrl.GetComponent<UISprite>().localSize.y / 2, cntrl.transform.localPosition.z); ;

        }

        public virtual void moveCenterX()
        {
            Vector3 position = cntrl.transform.localPosition;
            // Only x is zeroed, which centres the window on its parent's origin horizontally; y
            // and z are kept.
            position.Set(0, cntrl.transform.localPosition.y, cntrl.transform.localPosition.z);
            cntrl.transform.localPosition = position;
        }

        public virtual void moveCenterY()
        {
            Vector3 position = cntrl.transform.localPosition;
            position.Set(cntrl.transform.localPosition.x, 0, cntrl.transform.localPosition.z);
            cntrl.transform.localPosition = position;
        }

        public virtual int  getActiveHeight()
        {
            // Needs an active object named "UI Root" carrying a UIRoot component. The move methods
            // rely on the same lookup.
            int screenHeight = GameObject.Find("UI Root").GetComponent<UIRoot>().activeHeight;
            return screenHeight;
        }

        #endregion

		public virtual void parentHide(){
			Log.e("PARENT HIDE");
			// Only clears the flag and queues nothing on the hide list.
			visibleFlag = false;
		}

        public bool AnimatedShowInAction
        {
            get
            {
                return animatedShowInAction;
            }
            set
            {
                animatedShowInAction = value;
            }
        }

        public bool AnimatedHIdeInAction
        {
            get
            {
                return animatedHideInAction;
            }
            set
            {
                animatedHideInAction = value;
            }
        }
	}
}
