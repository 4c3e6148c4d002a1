using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using SynelixFeudals;

namespace feudals2
{
	/// <summary>
	/// Chat panel that is either collapsed (last message and current-chat indicator) or expanded
	/// (scrollable message cards and input). showChat records which state it is in, and update()
	/// redraws to match it.
	/// </summary>
	class ChatControl : Control
    {
		public bool showChat = false;
		private float currentOffset;
		
		private UILabel lastMessage;        //Последнее сообщение
		private GameObject lastMessageGO;   //Игровой объект сообщения
        
		private GameObject mainChat;        //Карточка чата "Общего"
		private GameObject clanChatSelected;//Рамка подсветки светофильтра "клановый чат"
		private GameObject clanChat;        //Карточка чата "Клан"
		private GameObject mainChatSelected;//Рамка подсветки светофильтра "общий чат"
        public UILabel enterMessage;        //Поле ввода сообщения

        private GameObject scrollGameObject;//Игровой объект скроллинга
		private UIScrollView scrollView;    //Скроллинг
		private UIApexSlider slider;        //Слайтдер

		private GameObject nullWindow;      //Игровой объект пустышки (чтобы свернуть чат)
		
		private GameObject sendBtn;         //Кнопка "отправить"
		private GameObject clanBenefit;     //Карточка бенефита клана
		private GameObject divMsg;          //Сноска "ничего тут не написал"
		private GameObject divChat1;
		private GameObject divChat2;
		private GameObject closeBtn;        //Игровой объект кнопки "закрыть"
		private GameObject divSend;         //Сноска "написать письмо"
		private GameObject categoryIcon;    //Индикатор текущего чата
		private GameObject divChatCategory; //Подложка индикатора текущего чата

        private GameObject myMessage;       //Игровой объект карточки моего сообщения
		private GameObject opponentMessage; //Игровой объект карточки чужого сообщения

		private Vector2 nativePosition = new Vector2();
		private float lastCardY;

		public ChatControl()
		{
            //Игровой объект, ассоциированный с этим классом
            cntrl = ControlCollection.getInstance().getNamedGO("Chat");

            //Берем из префаба сообщений в свернутом чате
			lastMessageGO = ControlCollection.getControlChildByName(cntrl, "LastMessage");
			lastMessage = ControlCollection.getControlChildByName(cntrl, "LastMessage").GetComponent<UILabel>();

            //Берем из префаба чата поле ввода сообщения
			enterMessage = ControlCollection.getControlChildByName(cntrl, "EnterMessage").GetComponent<UILabel>();
            
            //Берем из префаба чата скроллинг
			scrollGameObject = ControlCollection.getControlChildByName(cntrl, "Scroll View");
			scrollView = scrollGameObject.GetComponent<UIScrollView> ();
			slider = scrollGameObject.GetComponent<UIApexSlider>();

            //Берем игровой объект пустышки (чтобы свернуть чат)
			nullWindow = ControlCollection.getControlChildByName(cntrl, "NullWindow");

            //Берем из префаба чата объект кнопки "отправить"
			sendBtn = ControlCollection.getControlChildByName(cntrl, "Send");

            //Берем из префаба чата сноску "ничего тут не написал"
			divMsg = ControlCollection.getControlChildByName(cntrl, "DivMsg");

            //Берем из префаба чата объект "написать письмо"
            divSend = ControlCollection.getControlChildByName(cntrl, "DivSend");

			divChat1 = ControlCollection.getControlChildByName(cntrl, "DivChat1");
			divChat2 = ControlCollection.getControlChildByName(cntrl, "DivChat2");

            //Индикатор текущего чата
			categoryIcon = getChildByName("CategoryIcon");

            //Подложка индикатора текущего чата
			divChatCategory = getChildByName("DivCategory");
			
            //Объект кнопки "закрыть"
			closeBtn = ControlCollection.getControlChildByName(cntrl, "Close");

            //Берем из префаба чата объекты кнопок "клан" и "общий"
			clanChat = ControlCollection.getControlChildByName(cntrl, "ClanChat1");
			clanChatSelected = ControlCollection.getControlChildByName(cntrl, "ClanChatSelected");
			mainChat = ControlCollection.getControlChildByName(cntrl, "MainChat1");
			mainChatSelected = ControlCollection.getControlChildByName(cntrl, "MainChatSelected");

            //Объекты карточек сообщения
			myMessage = ControlCollection.getInstance().getNamedGO("ChatMyMessage");
			opponentMessage = ControlCollection.getInstance().getNamedGO("ChatMessage");

            //Объект бенефита клана
			clanBenefit = getChildByName("ClanBenefit");

            //Смещаем контрол к правому краю экрана
			moveRightScreen();

			float tempY = 0;
			if (GameState.aspectRatio == 1)
			{
				tempY = -869;
			}
			else if (GameState.aspectRatio == 2) 
			{
				tempY = -989;
			}

			// Reads x after moveRightScreen, so the right-edge shift must happen first. For an
			// aspect ratio other than 1 or 2, y stays 0.
			nativePosition.Set(cntrl.transform.localPosition.x, tempY);
			ControlCollection.setOnClick(cntrl, new IOpenChatClick(GameState.currentChatCategory));
		}
		
		public void updateOpenClick()
		{
            API.mainThread.StartCoroutine (updateOpenClick1 ());
		}

		public IEnumerator updateOpenClick1()
		{
            // Waits one coroutine step. The category is read after the wait, so the click uses the
            // value current at that point, not at the call.
            yield return true;
			ControlCollection.setOnClick(cntrl, new IOpenChatClick(GameState.currentChatCategory));
		}

        /// <summary>
        /// Двинуть вверх
        /// </summary>
		public void moveUp()
		{
			ViewPortRight viewport = (ViewPortRight)ControlCollection.getInstance().getNamedControl("ViewportRight");
			viewport.hide();

			// While expanded, the panel body ignores clicks. moveDown and parentHide turn the
			// collider back on.
			cntrl.GetComponent<BoxCollider>().enabled = false;
			showChat = true;

			// The expanded position is 836 above the collapsed one.
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y + 836));
			NGUITools.SetActive(divChat1, true);
			NGUITools.SetActive(divChat2, true);
			NGUITools.SetActive(closeBtn, true);
		}

        /// <summary>
        /// Двигать вниз
        /// </summary>
		public void moveDown()
		{
			showChat = false;
			cntrl.GetComponent<BoxCollider>().enabled = true;
			
			// A user without a clan must not stay on the -2 view after collapsing, so the category
			// falls back to general chat.
			if (GameState.currentUser.clanId == 0)
			{
				GameState.currentChatCategory = 0;
			}
			
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y));
			NGUITools.SetActive(divChat1, false);
			NGUITools.SetActive(divChat2, false);
			NGUITools.SetActive(closeBtn, false);

			ViewPortRight viewportRight = (ViewPortRight)ControlCollection.getInstance().getNamedControl("ViewportRight");
				viewportRight.show();
		}

        /// <summary>
        /// Метод движения
        /// </summary>
        /// <param name="category">
        /// Целое число, служащее для определения типа передвижения: вниз, вверх, открытие фильтров и тд
        /// </param>
        public void show(int category)
		{
			// -1 means collapse; any other value opens. update(true) always follows, which also
			// resets the input text.
			if (!showChat && category != -1)
			{
				moveUp();
			}
			else if (showChat && category == -1)
			{
				moveDown();
			}
            else if(category == -1)
            {
                // Not expanded and -1: only the slide-in of show() is played.
                show();
            }
			update(true);
		}

		public override void show()
		{
			base.show();
			// Starts 60 below its resting place and slides up to it in 0.3 s.
			cntrl.transform.localPosition = nativePosition - new Vector2(0, 60);
			TweenPosition.Begin(cntrl, 0.3f, nativePosition);
		}

		public override void hide()
		{
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(nativePosition.x, nativePosition.y - 60));
			API.mainThread.StartCoroutine(hideControl(this));
		}
		
		private static IEnumerator hideControl(ChatControl control)
		{
			// This wait is paired with the 0.3 s slide of hide(). parentHide snaps the panel back
			// to nativePosition, so running it earlier would cut the slide short.
			yield return new WaitForTime(300);
			control.parentHide();
		}
		
		private void parentHide()
		{
			// The position is restored while hidden, so the next show() starts from the resting
			// place.
			cntrl.transform.localPosition = nativePosition;
			showChat = false;
			
			// Same reset as in moveDown, for the hide path.
			if (GameState.currentUser.clanId == 0)
			{
				GameState.currentChatCategory = 0;
			}
			
			cntrl.GetComponent<BoxCollider>().enabled = true;
			NGUITools.SetActive(divChat1, false);
			NGUITools.SetActive(divChat2, false);
			NGUITools.SetActive(closeBtn, false);
			base.hide();
		}

		public override void update()
		{
			update(false);
		}

        /// <summary>
        /// Еще один метод update
        /// </summary>
        /// <param name="firstShow">
        /// Bool, первый ли раз показывать
        /// </param>
        public void update(bool firstShow)
		{
			if (showChat)
			{
				//Прячем последнее сообщение и индикатор чата
				NGUITools.SetActive(lastMessageGO, false);
				NGUITools.SetActive(categoryIcon, false);
				NGUITools.SetActive(divChatCategory, false);

				//Показываем активную область
				NGUITools.SetActive(nullWindow, true);

				//Показываем надпись общего и кланового чата
				NGUITools.SetActive(mainChat, true);
				NGUITools.SetActive(clanChat, true);

				ControlCollection.setOnClick(nullWindow, new IOpenChatClick());
				// The panel's own click is removed while expanded. The collapsed branch restores
				// it at the end of update.
				ControlCollection.setOnClick(cntrl, null);
				slider.clear();
				slider.init();
				if (firstShow)
				{
					enterMessage.text = TextConstants.MESSAGE_LOW_LENGTH();
				}
					ControlCollection.setOnClick(sendBtn, new ISendChatMessage(enterMessage));
				
				if (GameState.currentUser.clanId > 0)
				{	
					ControlCollection.setOnClick(clanChat, new IOpenChatClick(GameState.currentUser.clanId));
				}
				else
				{
					// Прописываем перенос игрока в топку списка кланов, если он туда кликнул через чат

					ControlCollection.setOnClick(clanChat, new IOpenChatClick(-2));

				}
				ControlCollection.setOnClick(mainChat, new IOpenChatClick(0));

				List<ChatMessage> tempMailList = new List<ChatMessage>();

					// Category values are the clan id when above 0, general chat when 0, and the
					// "not in a clan" view when -2. Any other value leaves the list empty.
					if (GameState.currentChatCategory > 0) // Если мы в клановом чате
					{
						NGUITools.SetActive(divMsg, true);
						NGUITools.SetActive(divSend, true);
						NGUITools.SetActive(sendBtn, true);
						NGUITools.SetActive(enterMessage.gameObject, true);
						NGUITools.SetActive(clanChatSelected, true);
						NGUITools.SetActive(mainChatSelected, false);
						NGUITools.SetActive(clanBenefit, false);
						if (GameState.clanChat.Count > 0)
						{
							lastMessage.text = GameState.clanChat.Last().Value.senderName + ": " + GameState.clanChat.Last().Value.message;
						}
						else 
						{
							lastMessage.text = TextConstants.CHAT_EMPTY();
						}
						// Walks newest first, so the cap keeps the most recent messages. Because
						// the check is Count > 50, up to 51 are collected.
						foreach (ChatMessage mes in GameState.clanChat.Values.OrderByDescending(x => x.mailId))
						{
							if (tempMailList.Count > 50)
							{
								break;
							}
							// Only messages of the user's own clan are kept, even if clanChat
							// holds others.
							if (mes.clanId == GameState.currentUser.clanId)
							{
								tempMailList.Add(mes);
							}
						}
					} 
					else if (GameState.currentChatCategory == 0) // Если мы в общем чате
					{
						NGUITools.SetActive(divMsg, true);
						NGUITools.SetActive(divSend, true);
						NGUITools.SetActive(sendBtn, true);
						NGUITools.SetActive(enterMessage.gameObject, true);
						NGUITools.SetActive(clanChatSelected, false);
						NGUITools.SetActive(mainChatSelected, true);
						NGUITools.SetActive(clanBenefit, false);
						if (GameState.chat.Count > 0)
						{
							lastMessage.text = GameState.chat.Last().Value.senderName + ": " + GameState.chat.Last().Value.message;
						}
						else
						{
							lastMessage.text = TextConstants.CHAT_EMPTY();
						}
						foreach (ChatMessage mes in GameState.chat.Values.OrderByDescending(x => x.mailId))
						{
							if (tempMailList.Count > 50)
							{
								break;
							}
							tempMailList.Add(mes);
						}
					}
					else if (GameState.currentChatCategory == -2) // Если мы НЕ в клане
					{
						NGUITools.SetActive(divMsg, false);
						NGUITools.SetActive(divSend, false);
						NGUITools.SetActive(sendBtn, false);
						NGUITools.SetActive(enterMessage.gameObject, false);

						NGUITools.SetActive(clanChatSelected, true);
						NGUITools.SetActive(mainChatSelected, false);
						NGUITools.SetActive(clanBenefit, true);

						// Прописываем перенос игрока в топку списка кланов, если он туда кликнул через карточку бенефит

						GameObject joinClan = ControlCollection.getControlChildByName(clanBenefit, "Join");
						ControlCollection.setOnClick(joinClan, new IOpenListOfClansClick(null, 10));
					}
				
				GameObject tempCard = null;
				// Re-sorted ascending so cards are added oldest to newest.
				foreach(ChatMessage mes in tempMailList.OrderBy(x => x.mailId))
				{
					GameObject message = createCard(mes);
					// Card height follows the wrapped text: a label 40 high gives a card 98 high.
					message.GetComponent<UISprite>().height = (int)ControlCollection.getControlChildByName (message, "Text").GetComponent<UILabel> ().localSize.y + 58;
					// Start far outside the visible area before the card is activated and handed
					// to the slider.
					message.transform.localPosition = new Vector3(-9999, -9999);
					NGUITools.SetActive(message, true);
					slider.addBlock(message, "message" + mes.mailId);
					tempCard = message;
				}

				if(firstShow)
				{	
					// On first show, jump to drag 1, the end where the last-added card sits. Cards
					// are added in ascending mailId, so that is the newest message.
					scrollView.ResetPosition();
					scrollView.SetDragAmount(1, 1, false);
					currentOffset = scrollView.transform.localPosition.y;
				}
				else
				{
					// Recompute the target offset only when the newest card has moved since the
					// last redraw. Otherwise keep the scroll position the user left it at.
					// lastCardY remembers that card's y for the next comparison.
					if (tempCard != null && tempCard.transform.localPosition.y != lastCardY)
					{
						currentOffset = 
							-(tempCard.transform.localPosition.y + scrollView.transform.position.y + scrollView.panel.height / 2 - tempCard.GetComponent<UISprite> ().height/2);
						lastCardY = tempCard.transform.localPosition.y;
					}
					else
					{
						currentOffset = scrollView.transform.localPosition.y;
					}
					scrollView.ResetPosition();
					scrollView.SetDragAmount(0,0,false);
					// The drag ends 0 and 1 are measured here, so currentOffset can be turned into
					// a fraction. For example, min -100, max 300 and offset 100 give (100 - -100)
					// / 400 = 0.5.
					float min = scrollView.transform.localPosition.y;
					
					scrollView.SetDragAmount(1,1,false);
					float max = scrollView.transform.localPosition.y;
					
					float diff = max - min;
					
					// If min equals max (content no taller than the view), the fraction falls back
					// to 0 to avoid dividing by zero.
					float samples = diff != 0 ? (currentOffset - min) / diff : 0;

					scrollView.SetDragAmount(samples, samples, false);
				}

			}
			else
			{
				//Показываем последнее сообщение
				NGUITools.SetActive(lastMessageGO, true);
				NGUITools.SetActive(divChatCategory, true);

				//Показываем индикатор текущего чата
                if (GameState.currentChatCategory == 0)
                {
					// Only category 0 gets the general icon. Both clan ids and -2 show the clan
					// icon.
					ControlCollection.setControlImage(categoryIcon, "chat_indicator_all_2");
                }
                else
                {
					ControlCollection.setControlImage(categoryIcon, "chat_indicator_clan_2");
                }
				NGUITools.SetActive(categoryIcon, true);
				
				//Выбираем последнее сообщение из clanChat, если у нас выбран клан
				if(GameState.currentChatCategory > 0)
				{
					if(GameState.clanChat.Count > 0)
					{
                        lastMessage.text = GameState.clanChat.Last().Value.senderName + ": " + GameState.clanChat.Last().Value.message;
					}
					else
					{
						lastMessage.text = TextConstants.CHAT_EMPTY();
					}
				}
				else // Выбираем последнее сообщение из Чата
				{
                    if (GameState.chat.Count > 0)
                    {
                        lastMessage.text = GameState.chat.Last().Value.senderName + ": " + GameState.chat.Last().Value.message;
                    }
                    else
                    {
                        lastMessage.text = TextConstants.CHAT_EMPTY();
                    }
				}
				
                //Прячем подсветку пустого окна чата
				NGUITools.SetActive(nullWindow, false);
				
                //Прячем надпись общего и кланового чата, текущий чат виден по индикатору
			    NGUITools.SetActive(mainChat, false);
				NGUITools.SetActive(clanChat, false);
				NGUITools.SetActive(clanChatSelected, false);
				NGUITools.SetActive(mainChatSelected, false);
				// Clicking the collapsed panel reopens the category that is current now.
				ControlCollection.setOnClick(cntrl, new IOpenChatClick(GameState.currentChatCategory));
				slider.clear();			
			}	
		}
		
		private GameObject createCard(ChatMessage mes)
		{
			//Проверяем свое ли это сообщение
			bool ownMessage = false;
			// The sender name is only prefixed for other players' messages.
			if (mes.senderId == GameState.currentUser.id)
			{
                ownMessage = true;
			}
            //Если чужое, то false
			else
			{
                ownMessage = false;
			}
			
			// Создаем объект карточки из префаба
			GameObject message;
			if (ownMessage)
			{	
                //Если свое, то берем из префаба чата префаб своего сообщения
				message = UnityEngine.Object.Instantiate(myMessage) as GameObject;
			}
			else
			{
                //Если чужое, то берем из префаба чата префаб чужого сообщения
                message = UnityEngine.Object.Instantiate(opponentMessage) as GameObject;
			}
			
			//Берем из префаба сообщения анимированную аватарку
			GameObject avatar = ControlCollection.getControlChildByName(message, "Avatar");
            //Присваиваем картинку анимированной аватарке (графический контроллер NGUI)
			ControlCollection.setControlImage(avatar, mes.userAvatar + "_74x74");
			
            //Берем из префаба сообщения текст
			UILabel mainLabel = ControlCollection.getControlChildByName(message, "Text").GetComponent<UILabel>();

			if (ownMessage)
			{
				mainLabel.text = mes.message;
			}
			else
			{
				mainLabel.text = mes.senderName + ": " + mes.message;
			}
			
            //Берем из префаба время сообщения
			UILabel time = ControlCollection.getControlChildByName(message, "Time").GetComponent<UILabel>();
			//Пишем инфо о том, когда написано сообщение
			time.text = CommonHelper.ConvertToDateTimeString(CommonHelper.ConvertFromUnixTimestamp(mes.time));
			return message;
		}
	}
}
