/*
 * Shows a popup with one quest's description and its iron, food, stone, money and wood rewards.
 * The constructor looks up the popup object and its labels and buttons once; show stores the quest
 * id and starts a coroutine on the main thread that calls update a frame later. update fills the
 * labels from GameState and rebinds both buttons.
 */
namespace feudals2 {
	using UnityEngine;
	using System.Collections;
	class QuestTakeRewardControl : Control
	{
		private UILabel questDesc;		
		private UILabel ironl;
		private UILabel foodl;
		private UILabel stonel;
		private UILabel moneyl;
		private UILabel woodl;
		private GameObject takeRewardBtn;		
		private GameObject closeButton;
		
		private int questId;
		
		public QuestTakeRewardControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("QuestTakeReward");
			
			questDesc = getChildByName("Ttitle").GetComponent<UILabel>();			
			ironl = getChildByName("IronRew").GetComponent<UILabel>();
			foodl = getChildByName("FoodRew").GetComponent<UILabel>();
			stonel = getChildByName("StoneRew").GetComponent<UILabel>();
			moneyl = getChildByName("MoneyRew").GetComponent<UILabel>();
			woodl = getChildByName("WoodRew").GetComponent<UILabel>();
			
			closeButton = ControlCollection.getControlChildByName(cntrl,"Close");
			takeRewardBtn = ControlCollection.getControlChildByName(cntrl,"takeBTN");
		}
		
		public override void hide()
		{
			base.hide();
			NGUITools.SetActive(cntrl,false);
		}
		
		public void show(int questId)
		{
			// Stored before the coroutine starts, because update reads it when it fills the
			// labels.
			this.questId = questId;
			base.show();
			API.mainThread.StartCoroutine(show1());
		}
		public IEnumerator show1(){
			// Yielding a plain value makes Unity resume the coroutine on the next frame.
			yield return true;
			update();
		}
		
		public override void update()
		{			
			ControlCollection.setOnClick(closeButton, new ICloseClick(this, false));
			
			questDesc.text = GameState.quest[questId].description;
			ironl.text = GameState.quest[questId].gainIron.ToString();
			foodl.text = GameState.quest[questId].gainFood.ToString();
			stonel.text = GameState.quest[questId].gainStone.ToString();
			moneyl.text = GameState.quest[questId].gainMoney.ToString();
			woodl.text = GameState.quest[questId].gainWood.ToString();
			
			// Bound on every update so that the click handler carries the quest id currently
			// shown.
			ControlCollection.setOnClick(takeRewardBtn, new IQuestTakeRewardClick(questId,this));
		}
	}
}
