/*
 * Drives the city rename window, where renaming needs premium item 30. The constructor finds the
 * window and its child widgets once. show calls update, which counts the user's item 30 from
 * GameState and shows either an active Enter button or a Buy button. show then resets the input
 * label's prompt and colour and clears the field. Buy either purchases the item for the current
 * city or, when money is short, opens the small assistant window that leads to the bank.
 */
using UnityEngine;
namespace feudals2
{
	public class	EnterCityNameWindowControl : Control
	{
		private GameObject cancelBtn;
		private GameObject applyBtn;
		private GameObject buyBtn;
		private UILabel restriction;
		private UILabel alreadyHave;
		private UILabel needScroll;
		public GameObject newName;
		public UILabel newNameLbl;
		private int countScroll;
		private string needPr;
		public EnterCityNameWindowControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("EnterCityNameWindow");
			cancelBtn = ControlCollection.getControlChildByName(cntrl, "Cancel");
			applyBtn = ControlCollection.getControlChildByName(cntrl, "Enter");
			buyBtn = ControlCollection.getControlChildByName(cntrl, "Buy");
			restriction = ControlCollection.getControlChildByName(cntrl, "Restriction").GetComponent<UILabel>();
			alreadyHave = ControlCollection.getControlChildByName(cntrl, "HaveScroll").GetComponent<UILabel>();
			needScroll = ControlCollection.getControlChildByName(cntrl, "NeedScroll").GetComponent<UILabel>();

			newName = ControlCollection.getControlChildByName(cntrl, "Input");
			newNameLbl = ControlCollection.getControlChildByName(newName, "Label").GetComponent<UILabel>();
		}



		override public void show()
		{
			base.show();
			update();
			newNameLbl.color = CommonHelper.convertColor(74f, 42f, 3f);
			newNameLbl.text = TextConstants.CHANGE_NAME_CITY();
			newName.GetComponent<UIInput>().value = string.Empty;
		}
		
		override public void update()
		{						
			// Indexes dicPremiumItems by key 30 directly, so the premium item table must already
			// hold that key before the window updates.
			needPr = GameState.dicPremiumItems[30].name;
			needScroll.text = string.Format(TextConstants.REQUIRE(), needPr);



			// Resets the count before the scan so a user without item 30 shows 0 rather than a
			// count left over from an earlier update.
			countScroll = 0;

			ControlCollection.setOnClick(cancelBtn, new ICloseClick(this, true));
			ControlCollection.setOnClick(applyBtn, null);

			// Each match overwrites countScroll, so if item 30 appears more than once the last
			// entry's count is used.
			foreach (UserPremiumItem pr in GameState.currentUser.premiumItems)
			{
				if (pr.item.id == 30)
				{
					countScroll = pr.count;
				}
			}

			alreadyHave.text = string.Format(TextConstants.HAS_PCS_1(), countScroll);

			// With no item, Enter is hidden and unhooked and Buy shows the item cost as its label.
			// For example, with a count of 0 and enough money, Buy is wired to purchase item 30
			// for the current city.
			if (countScroll == 0)
			{
				alreadyHave.color = CommonHelper.convertColor(193f, 0f, 15f);
				ControlCollection.setOnClick(applyBtn, null);
				NGUITools.SetActive(applyBtn, false);

				if (GameState.currentUser.moneyEnough(GameState.dicPremiumItems[30].cost))
				{
					ControlCollection.setOnClick(buyBtn, new IBuyPremiumItem(30, GameState.currentCity.id, buyBtn));
				}
				else
				{
					AssistantSmallControl asw = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");					
					// When money is short, Buy opens the assistant window instead. Its first
					// action opens the bank and its second closes that assistant window.
					ControlCollection.setOnClick(buyBtn, new IOpenAssistantSmallClick(	TextConstants.NOT_ENOUGH_CRYSTALS(), 
					                                                                 	TextConstants.OK(),
					                                                                 	TextConstants.CLOSE(),			
					                                                                 	new IOpenBankClick(myClick),
					                                                                 	new ICloseClick(asw, false)
					                                                                ));	
				}

				NGUITools.SetActive(buyBtn, true);
				ControlCollection.getControlChildByName(buyBtn, "Label").GetComponent<UILabel>().text = GameState.dicPremiumItems[30].cost.ToString();

			}
			else
			{
				alreadyHave.color = CommonHelper.convertColor(53f, 85f, 0f);
				// The rename click receives the input's label widget and this window, so it reads
				// the name from the label rather than from UIInput.value.
				ControlCollection.setOnClick(applyBtn, new IChangeCityNameClick(newNameLbl, this));
				NGUITools.SetActive(applyBtn, true);
				ControlCollection.setOnClick(buyBtn, null);
				NGUITools.SetActive(buyBtn, false);
			}




			
		}
	}
}
