/*
 * Shows open quests in two columns: regular quests on the right and additional quest types on the
 * left, each column capped at Quest.MAX_VISIBLE. It also shows a recommended quest button. show
 * hides the view port and the sibling quest tabs, sets the header, shows the control and calls
 * update. Cards created by fillQuest are recorded in goList and destroyed when the control is
 * hidden.
 */
namespace feudals2 {
	using UnityEngine;
	using System.Collections.Generic;
	
	class QuestControl : AnimatedControlWithHeader
	{
		private GameObject QuestCardPrefab;
		private GameObject recomQuestBtn;
		private UILabel recomQuest;
		
		/// <summary>
		/// Every card instantiated by fillQuest, kept so deleteOpenQuest can destroy them on hide.
		/// </summary>
		private List<GameObject> goList;

		public QuestControl()
		{						
			cntrl = ControlCollection.getInstance().getNamedGO("Quests");
			header = ControlCollection.getInstance().getNamedGO("Header3");
			
			recomQuest = ControlCollection.getControlChildByName(cntrl, "RecommendedQuest").GetComponent<UILabel>();
			recomQuestBtn = ControlCollection.getControlChildByName(cntrl,"RecomBTN");
			
			goList = new List<GameObject>();			
			QuestCardPrefab = ControlCollection.getInstance().getNamedGO("QuestSmallCard");
		}

		private void setHeader()
		{			
			ControlHelper.selectBackCloseButton(header, this);			
			string[] titles =
			{				
				TextConstants.REGULAR_QUESTS(),
				TextConstants.TAKE_REWARD(),
				TextConstants.COMPANE()
			};
			IClick[] icks =
			{
				new IOpenQuestClick(parentClick, Control.HIDE_TO_BACK),
				new IOpenQuestCompleteClick(parentClick, Control.HIDE_TO_BACK),
				new IOpenCampaignGlobalMapClick(parentClick, Control.HIDE_TO_BACK)		
			};
			ControlHelper.setHeader(header, TextConstants.QUESTS2(), titles, icks);
			ControlHelper.selectHeader(header, 1);
		}

		public void show(IClick myClick, IClick parentClick, int showType)
		{
			ControlHelper.hideViewPort();
			AnimatedControlWithHeader campaignGlobalMap = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CampaignGlobalMap");
			campaignGlobalMap.hide(2);
			AnimatedControlWithHeader questComplete = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("QuestComplete");
			questComplete.hide(2);
			
			setHeader();
			base.show(myClick, parentClick, showType);
			
			update();
		}
		
		public override void hide(){
			hide(1);
		}
		
		public void hide(int showType)
		{
			base.hide(showType);
			deleteOpenQuest();	
		}
		
		private void deleteOpenQuest()
		{
			foreach(GameObject go in goList){
				Object.Destroy(go);
			}
		}		
		
		public override void update()
		{
			fillQuest();
			
			// The recommended quest id must exist in GameState.quest, because the indexer throws
			// KeyNotFoundException otherwise.
			recomQuest.text = GameState.quest[GameState.recommendedQuestId].name;
			ControlCollection.setOnClick(recomQuestBtn,new IOpenQuestRegularRewardClick(GameState.recommendedQuestId));
		}		
		
		private void fillQuest()
		{
			int regQuestCount = 0;
			int additionalQuestCount = 0;
			List<ServerQuest> uncompleteQuests = CommonHelper.getUncompleteQuests();
			foreach( ServerQuest quest in uncompleteQuests ) {
				// Regular quests, and types strictly between REGULAR and TUTORIAL, are counted
				// separately against the same MAX_VISIBLE cap. Other types, and any quest past a
				// full column, get no card.
				if( (quest.type == Quest.REGULAR && regQuestCount < Quest.MAX_VISIBLE) || ( quest.type > Quest.REGULAR && quest.type < Quest.TUTORIAL && additionalQuestCount < Quest.MAX_VISIBLE ) ) {
					GameObject QuestCard =  createButtonQuest(quest.name, quest.id);
					goList.Add(QuestCard);
					if(quest.type == Quest.REGULAR){
						// The already instantiated clone is parented under the control without
						// another copy, then placed in its column.
						NGUITools.AddChildWithoutInstantiating(cntrl, QuestCard);
						// Cards step down 114 units from REGULAR_QUEST_Y, so the third regular
						// card (count 2) sits 228 units below the first. An x of 385 puts regular
						// quests on the right; -385 puts additional ones on the left.
						QuestCard.transform.localPosition = new Vector3(385, Constant.Quest.REGULAR_QUEST_Y - regQuestCount * 114);
						NGUITools.SetActive(QuestCard, true);	
						regQuestCount++;
					}
					if(quest.type > Quest.REGULAR && quest.type < Quest.TUTORIAL){
						NGUITools.AddChildWithoutInstantiating(cntrl, QuestCard);
						QuestCard.transform.localPosition = new Vector3(-385, Constant.Quest.REGULAR_QUEST_Y - additionalQuestCount * 114);
						NGUITools.SetActive(QuestCard, true);	
						additionalQuestCount++;
					}
				}
			}			
		}
		
		private GameObject createButtonQuest(string text, int id)
		{			
			GameObject QuestCard = (GameObject)GameObject.Instantiate(QuestCardPrefab);
			UILabel QuestLabel = ControlCollection.getControlChildByName(QuestCard, "Label").GetComponent<UILabel>();
			QuestCard.name = "quest" + id;
			QuestLabel.text = text;			
			
			// Clicking the card opens the reward popup for this quest id.
			ControlCollection.setOnClick(QuestCard, new IOpenQuestRegularRewardClick(id));
			return QuestCard;
		}		
	}
}
