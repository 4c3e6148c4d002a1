/*
 * Lists the user's quests whose flag in the user's quest map is false, skipping adventure and
 * campaign types, each on a card with a Take button bound to its reward click. show hides the
 * regular quest and campaign tabs, sets the header, shows the control and calls update directly.
 * update empties the slider and refills it from GameState, and hiding also empties the slider.
 */
namespace feudals2 {
	using UnityEngine;
	
	class QuestCompleteControl : AnimatedControlWithHeader
	{
		private UIApexSlider slider;
		private GameObject QuestCompletePrefab;

		public QuestCompleteControl()
		{						
			cntrl = ControlCollection.getInstance().getNamedGO("QuestComplete");
			header = ControlCollection.getInstance().getNamedGO("Header3");			
			GameObject scrollView = ControlCollection.getControlChildByName(cntrl, "ScrollComplete"); 
			slider = scrollView.GetComponent<UIApexSlider>();
			QuestCompletePrefab = ControlCollection.getInstance().getNamedGO("QuestLongCard");			
			CommonHelper.aspectRatioResizePanel(scrollView.GetComponent<UIPanel>(), 2);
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
			ControlHelper.selectHeader(header, 2);
		}

		public void show(IClick myClick, IClick parentClick, int showType)
		{
			AnimatedControlWithHeader quests = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("Quests");
			quests.hide(2);
			AnimatedControlWithHeader campaignGlobalMap = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CampaignGlobalMap");
			campaignGlobalMap.hide(2);
			
			setHeader();
			base.show(myClick, parentClick, showType);
			
			update();
		}
		
		/// <summary>
		/// The parameterless hide goes through hide(1), so the slider is emptied on every hide
		/// path.
		/// </summary>
		public override void hide(){
			hide(1);
		}
		
		public void hide(int showType)
		{
			base.hide(showType);
			slider.clear();	
		}
		
		public override void update()
		{	
			//청소			
			slider.clear();
			slider.init();
			
			fillQuest();
			CommonHelper.hideWaitSpinnerWindow();
		}	
		
		private void fillQuest()
		{
			foreach(System.Collections.Generic.KeyValuePair<int, bool> questInfo in GameState.currentUser.quests){
				// A quest is listed only if GameState.quest knows its id, its flag is false, and
				// its type is neither ADVENTURE nor CAMPAIGN. The ContainsKey check comes first,
				// so the indexer lookups after it cannot fail.
				if(	GameState.quest.ContainsKey(questInfo.Key) && 
					questInfo.Value == false && 
					GameState.quest[questInfo.Key].type!=Quest.ADVENTURE && 
					GameState.quest[questInfo.Key].type!=Quest.CAMPAIGN){
					
					GameObject QuestCard =  createButtonQuest(GameState.quest[questInfo.Key].name, questInfo.Key);
					// The slider key "quest" + id matches the name createButtonQuest gives the
					// card, e.g. "quest42".
					slider.addBlock(QuestCard, "quest"+questInfo.Key);
				}
			}
		}
		
		private GameObject createButtonQuest(string text, int id)
		{			
			GameObject QuestCard = (GameObject)GameObject.Instantiate(QuestCompletePrefab);
			UILabel QuestLabel = ControlCollection.getControlChildByName(QuestCard, "Label").GetComponent<UILabel>();
			GameObject takeQuest =  ControlCollection.getControlChildByName(QuestCard, "Take");
			
			QuestCard.name = "quest" + id;
			QuestLabel.text = text;			
			
			// Renaming the Take button to "Take_" plus the id gives every cloned button a distinct
			// name.
			takeQuest.name = "Take_" + id;
			
			ControlCollection.setOnClick(takeQuest, new IOpenQuestTakeRewardClick(id));	
			return QuestCard;
		}			
	}
}
