/*
 * Fills the top-left panel with the city name, avatar, money count, a recommended-quest button and
 * a completed-quest reward marker. The constructor binds the quest and bank buttons, anchors the
 * panel and stores its resting position. update rereads everything from GameState and rebinds the
 * city-info, avatar and reward clicks; show calls it before sliding the panel down 260 units. hide
 * slides it back up and defers base.hide by 300 ms.
 */
using System.Collections;
using System.Collections.Generic;
using SynelixFeudals;
using UnityEngine;
namespace feudals2
{
	/// <summary>
	/// Вьюпорт для левой панели сверху. Содержит информацию о городе и рекомендованные квесты
	/// </summary>
	public class ViewPortTopLeft: Control
	{
		//кнопка "рекомендованный квест"
		private GameObject recommendedQuestButton;
		//кнопка информации о городе
		private GameObject openCityInfoBtn;
		//кнопка аватара
		private GameObject avatarBtn;
		//имя города
		private UILabel cityName;
		//аватар
		private GameObject avatar;
		//количество локального золота
		private UILabel crystalCount;
		//название рекомендованного квеста
		private UILabel questTap;
		//рекомендоанный квест из списка
		private ServerQuest reccomQuest;
		//плашка рекомендованного квеста
		private UISprite questPlank;
		//кнопка перехода в банк
		private GameObject bank;

		private Vector2 nativePosition;
		private GameObject haveReward;

		public ViewPortTopLeft()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ViewportLeftTop");
			
			recommendedQuestButton = getChildByName("QuestTap");
			cityName = getChildByName("CityName").GetComponent<UILabel>();
			openCityInfoBtn = ControlCollection.getControlChildByName(cntrl,"cityInfo");
			crystalCount = getChildByName("CrystalCount").GetComponent<UILabel>();
			questTap = getChildByName("TextQuestTap").GetComponent<UILabel>();
			questPlank = getChildByName("QuestTap").GetComponent<UISprite>();
			avatar = getChildByName("Avatar");
			bank = getChildByName("Bank");
			avatarBtn = getChildByName("AvatarBtn");
			haveReward = getChildByName("Complete");
			
			ControlCollection.setOnClick(recommendedQuestButton, new IOpenQuestClick(null, 10));
			ControlCollection.setOnClick(bank, new IOpenBankClick(null));
			
			moveLeftScreen();
			moveTopScreen();
			nativePosition = cntrl.transform.localPosition;
		}

		public override void show()
		{
			base.show();
			update();
			cntrl.transform.localPosition = new Vector2(nativePosition.x, nativePosition.y + 260);
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y));
		}

		public override void hide()
		{
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y + 260));
			API.mainThread.StartCoroutine(hideControl(this));
		}
		
		private static IEnumerator hideControl(ViewPortTopLeft control)
		{
			yield return new WaitForTime(300);
			control.parentHide();
		}

		private void parentHide()
		{
			base.hide();
		}

		public override void update()
		{
			bool havereward = false;
			// The quest button is active only when the user's quest setting is on and
			// GameState.tutorialFinish equals 1.
			bool visibleQuestHint = GameState.currentUser.settings.Quests && GameState.tutorialFinish == 1;
			NGUITools.SetActive(recommendedQuestButton, visibleQuestHint);

			// In the long form the button shows the recommended quest's name, or a default text if
			// that id is unknown, and its collider is enabled. In the short form the text is
			// hidden and the collider disabled, so the button cannot be clicked.
			if (GameState.isQuestButtonLong)
			{
				NGUITools.SetActive(questTap.gameObject, true);
				questTap.text = (GameState.quest.ContainsKey(GameState.recommendedQuestId))
					? GameState.quest[GameState.recommendedQuestId].name
					: TextConstants.RECOMMENDED_QUEST();
				recommendedQuestButton.GetComponent<BoxCollider>().enabled = true;
			}
			if (!GameState.isQuestButtonLong)
			{
				NGUITools.SetActive(questTap.gameObject, false);
				recommendedQuestButton.GetComponent<BoxCollider>().enabled = false;
			}
			// The city id is captured at each update, so the handler follows city switches only
			// after a refresh.
			ControlCollection.setOnClick(openCityInfoBtn, new IOpenCityInfoClick(null, GameState.currentCity.id, 10));
			cityName.text = GameState.currentCity.name;
			crystalCount.text = GameState.currentUser.Money.ToString();
			// The avatar click receives the quest button, which it can then act on.
			ControlCollection.setOnClick(avatarBtn, new IChangeQuestPlankClick(recommendedQuestButton));

			// The first quest that is known, has a false value and whose type is neither 7 nor 0
			// shows the reward marker and binds its click. The havereward check keeps later
			// matches from rebinding it.
			foreach (var quest in GameState.currentUser.quests)
			{
				if (GameState.quest.ContainsKey(quest.Key) && !quest.Value && GameState.quest[quest.Key].type != 7 && GameState.quest[quest.Key].type != 0 && havereward==false)
				{
					havereward = true;
					NGUITools.SetActive(haveReward ,true);
					ControlCollection.setOnClick(haveReward, new IOpenQuestCompleteClick(null, 10));
				}
			}
			// With no qualifying quest, the marker is hidden, including when the user has no
			// quests.
			if (havereward == false)
			{
				NGUITools.SetActive(haveReward, false);
			}
			ControlCollection.setControlImage(avatar, CommonHelper.getCityRoundAvatar(GameState.currentCity));
		}
	}
}
