/*
 * Window showing one quest's name, description, run time, and its iron, food, stone, money and
 * wood gains. show stores the quest id, shows the control, activates the shared Header3, builds
 * its three tabs and then calls update. hide deactivates the header again. update reads everything
 * from GameState.quest by the stored id.
 */
namespace feudals2 {
	using UnityEngine;
	
	public class QuestWindowControl : Control
	{
		/// <summary>
		/// Holds the shared Header3 object, which other quest screens also use, so this window
		/// switches it on and off itself.
		/// </summary>
		private GameObject header;
		
		private UILabel questDesc;
		private UILabel questName;
		private UILabel questTime;
		
		private UILabel ironl;
		private UILabel foodl;
		private UILabel stonel;
		private UILabel moneyl;
		private UILabel woodl;
		
		private GameObject apBtn;
		
		private int questId;
		
		public QuestWindowControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("QuestWindow");
			header = ControlCollection.getInstance().getNamedGO("Header3");
			
			questDesc = getChildByName("Qdesc").GetComponent<UILabel>();
			questName = getChildByName("Qname").GetComponent<UILabel>();
			questTime = getChildByName("Qtime").GetComponent<UILabel>();
			
			ironl = getChildByName("Ironl").GetComponent<UILabel>();
			foodl = getChildByName("Foodl").GetComponent<UILabel>();
			stonel = getChildByName("Stonel").GetComponent<UILabel>();
			moneyl = getChildByName("Moneyl").GetComponent<UILabel>();
			woodl = getChildByName("Woodl").GetComponent<UILabel>();
			
			apBtn = getChildByName("ApBtn");
		}
		
		private void setHeader()
		{			
			ControlHelper.selectBackCloseButton(header, this);
			string[] titles =
			{				
				TextConstants.REGULAR_QUESTS(),
				TextConstants.ADVENTURES(),
				TextConstants.DONE_QUESTS()
			};
			IClick[] icks =
			{
				new IOpenQuestClick(parentClick, Control.HIDE_TO_BACK),
				new IOpenQuestWindowClick(parentClick, Control.HIDE_TO_BACK),
				new IOpenQuestCompleteClick(parentClick, Control.HIDE_TO_BACK)
			};
			ControlHelper.setHeader(header, TextConstants.QUESTS2(), titles, icks);
		}
		
		public void show(IClick myClick, IClick parentClick, int questId)
		{
			// Stored first so that update, called at the end of show, reads the new quest.
			this.questId = questId;
			base.show(myClick, parentClick);
			
			NGUITools.SetActive(header, true);
			setHeader();
			
			update();
		}
		
		public override void hide()
		{
			base.hide();
			NGUITools.SetActive(header, false);
		}
		
		public override void update()
		{			
			// Each line indexes GameState.quest by questId, which throws if the id is not a key.
			questDesc.text = GameState.quest[questId].description;
			questName.text = GameState.quest[questId].name;
			// Built from the RUNTIME text, a space, and the quest's questTime value.
			questTime.text = TextConstants.RUNTIME() + " " + GameState.quest[questId].questTime;
			
			ironl.text = GameState.quest[questId].gainIron.ToString();
			foodl.text = GameState.quest[questId].gainFood.ToString();
			stonel.text = GameState.quest[questId].gainStone.ToString();
			moneyl.text = GameState.quest[questId].gainMoney.ToString();
			woodl.text = GameState.quest[questId].gainWood.ToString();
		}
	}
}
