/*
 * Shows the details of one campaign point in a scrolling slider. show() stores the point and calls
 * update(), which fills in the defender's avatar, name and summed attack and defence. It then
 * rebuilds the slider in this order: a spacer, the point's troops in panels of five cards, a
 * second spacer, the win rewards in panels of nine cards, and an attack window whose button opens
 * army sending.
 */
using System;
using UnityEngine;
using System.Linq;
namespace feudals2
{
	internal class CampaignPointInfoControl:Control
	{
		/// <summary>
		/// Cards per unit panel and per reward panel. A new panel is started whenever the running
		/// card index is a multiple of the count.
		/// </summary>
		const int unitInBlockCount = 5;
		const int resInBlockCount = 9;
		
		GameObject closeButton;
		
		UIScrollView scrollView;
		UIApexSlider slider;
		GameObject spacer;
		GameObject unitPanel;
		GameObject unitCard;
		GameObject resourcesPanel;
		GameObject resourceCard;
		GameObject attackWnd;

		CompanyPoint companyPoint;
		
		public CampaignPointInfoControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("CampaignPointInfo");
			
			closeButton = getChildByName("Close");

			GameObject scrollViewGo = ControlCollection.getControlChildByName(cntrl, "Scroll View");
			scrollView = scrollViewGo.GetComponent<UIScrollView>();
			slider = scrollViewGo.GetComponent<UIApexSlider>();
			
			spacer = getChildByName("Spacer");
			unitCard = getChildByName("UnitCard");
			unitPanel = getChildByName("UnitsPanel");
			resourceCard = getChildByName("ResourceCard");
			resourcesPanel = getChildByName("ResourcesPanel");
			attackWnd = getChildByName("AttackWnd");
			ControlCollection.setOnClick(closeButton, new ICloseClick(this,false));
			CommonHelper.aspectRatioResizePanel(scrollViewGo.GetComponent<UIPanel>(),2);

			
		}
		public void show(CompanyPoint companyPoint)
		{
			show();
			this.companyPoint = companyPoint;
			update();
		}
		public override void update()
		{
			GameObject avatar = ControlCollection.getControlChildByName(cntrl, "UserAvatar");
			UILabel userName = ControlCollection.getControlChildByName(cntrl,"UserName").GetComponent<UILabel>();
			UILabel attackLabel = ControlCollection.getControlChildByName(cntrl,"AttackLabel").GetComponent<UILabel>();
			UILabel defenceLabel = ControlCollection.getControlChildByName(cntrl,"DeffenceLabel").GetComponent<UILabel>();
			int attack=0;
			int defence=0;
			// Example: 3 troops with attack 10 and defences 4, 5 and 6 add 30 to attack and 45 to
			// defence.
			foreach(Troop troop in companyPoint.troops)
			{
				attack+=troop.troopInfo.attack*troop.count;
				defence+=(troop.troopInfo.defenceCavalry+troop.troopInfo.defenceInfantry+troop.troopInfo.defenceMage)*troop.count;
			}
			attackLabel.text = TextConstants.ATTACK()+": "+attack.ToString();
			defenceLabel.text = TextConstants.DEFENCE()+": "+defence.ToString();
			ControlCollection.setControlImage(avatar,companyPoint.avatar);
			userName.text = companyPoint.deffencer_name;

			// The slider is cleared and reset first so that repeated update() calls rebuild the
			// list instead of appending to it.
			slider.indent=0;
			slider.clear();
			slider.init();
			scrollView.ResetPosition();
			GameObject aSpacer = (GameObject)GameObject.Instantiate(spacer);
			NGUITools.SetActive(aSpacer,true);
			UILabel spacerText = ControlCollection.getControlChildByName(aSpacer,"Text").GetComponent<UILabel>();
			spacerText.text = TextConstants.ARMY_IN_CASTLE();
			slider.addBlock(aSpacer,"spacerGlobalArmy");
			
			int tNum=0;
			GameObject uPanel = (GameObject)GameObject.Instantiate(unitPanel);
			foreach(Troop troop in companyPoint.troops)
			{
				// At indices 0, 5, 10 and so on a fresh panel is made. The filled previous panel
				// is added to the slider first, except at index 0, where nothing has been filled
				// yet.
				if(tNum%unitInBlockCount==0)
				{
					if(tNum!=0)
					{
						slider.addBlock (uPanel,"globalArmy"+tNum/unitInBlockCount);
					}
					uPanel = (GameObject)GameObject.Instantiate (unitPanel);
				}
				int cardPos = tNum % unitInBlockCount;
				GameObject uCard = (GameObject)GameObject.Instantiate (unitCard);
				GameObject icon = ControlCollection.getControlChildByName (uCard, "Icon");
				UILabel nameLabel = ControlCollection.getControlChildByName (uCard, "Name").GetComponent<UILabel>();
				TroopInfo info = troop.troopInfo;
				ControlCollection.setControlImage (icon, info.image);
				nameLabel.text = info.name + "\nx" + troop.count;
				
				NGUITools.AddChildWithoutInstantiating (uPanel, uCard);
				// Cards are laid left to right from the panel's left edge. A panel 500 wide with
				// cards 100 wide puts slot 2 at -250 + 50 + 200 = 0, the centre.
				int offset = -uPanel.GetComponent<UISprite> ().width / 2 + uCard.GetComponent<UISprite> ().width / 2 
					+ uCard.GetComponent<UISprite> ().width * cardPos;
				uCard.transform.localPosition = new Vector3 (offset, 0f);
				uCard.name = "uCard" + info.id;
				NGUITools.SetActive (uCard, true);
				tNum++;
			}
			// The last panel, full or partial, is added after the loop, because the loop only adds
			// a panel when the next one starts.
			slider.addBlock (uPanel, "globalArmy"+tNum/unitInBlockCount);

			aSpacer = (GameObject)GameObject.Instantiate (spacer);
			NGUITools.SetActive (aSpacer, true);
			spacerText = ControlCollection.getControlChildByName(aSpacer,"Text").GetComponent<UILabel>();
			spacerText.text = TextConstants.BOUNTY_FOR_WIN();
			slider.addBlock(aSpacer,"spacerBuffs");
			
			tNum = 0;
			GameObject resPanel = null;
			for (int awardsCount = companyPoint.item.awards.Count, awardIndex = 0; awardIndex < awardsCount; awardIndex++) {
				GameObject rCard = (GameObject)GameObject.Instantiate (resourceCard);
				GameObject icon = ControlCollection.getControlChildByName (rCard, "Icon");
				UILabel nameLabel = ControlCollection.getControlChildByName (rCard, "Name").GetComponent<UILabel>();

				PremiumItem.AwardItem ai = companyPoint.item.awards [awardIndex];
				string image = string.Empty;
				int count = 0;
				// Item-like rewards (subscription, premium item, teleport, rename, timer) show one
				// unit with the icon from their lookup table. Mercenaries take their count from
				// GameState.mercenaries rather than from the award. Plain resources use a fixed
				// icon and the award count. An unmatched type keeps an empty image and shows x0.
				switch (ai.awardItemType) {
				case "subscription":
					image = GameState.dicSubscriptions [ai.id].image;
					count = 1;
					break;
				case "premium_items":
					image = GameState.dicPremiumItems [ai.id].icon;
					count = 1;
					break;
				case "teleport":
					image = GameState.dicPremiumItems [ai.id].icon;
					count = 1;
					break;
				case "rename":
					image = GameState.dicPremiumItems [ai.id].icon;
					count = 1;
					break;
				case "timer":
					image = GameState.timersList [ai.id].image;
					count = 1;
					break;
				case "mercenaries":
					image = GameState.mercenaries [ai.id].troopInfo.image;
					count = GameState.mercenaries [ai.id].count;
					break;
				case "food":
					image = "seed_160";
					count = ai.count;
					break;
				case "stone":
					image = "stone_160";
					count = ai.count;
					break;
				case "iron":
					image = "metal_160";
					count = ai.count;
					break;
				case "wood":
					image = "wood_160";
					count = ai.count;
					break;
				case "silver":
					image = "silver_160";
					count = ai.count;
					break;
				case "essence":
					image = "soul_160";
					count = ai.count;
					break;
				}
	
				ControlCollection.setControlImage (icon, image);
				nameLabel.text = "x"+count;
				
				if (tNum % resInBlockCount == 0) {
					if (tNum != 0) {
						slider.addBlock (resPanel, "globalRes"+tNum/resInBlockCount);
					}
					resPanel = (GameObject)GameObject.Instantiate (resourcesPanel);
				}
				int cardPos = tNum % resInBlockCount;
				// The offset follows the same left-to-right slot rule as the unit cards, with nine
				// slots per panel.
				int cardWidth = rCard.GetComponent<UISprite> ().width;
				NGUITools.AddChildWithoutInstantiating (resPanel, rCard);
				int offset = -resPanel.GetComponent<UISprite> ().width / 2 + cardWidth / 2 
					+ cardWidth * cardPos;
				rCard.transform.localPosition = new Vector3 (offset, 0f);
				NGUITools.SetActive (rCard, true);
				tNum++;
			}

			slider.addBlock(resPanel,"globalRes"+tNum/resInBlockCount);


			// The attack window is a copy added as the final block. Its button closes this info
			// view and opens army sending in campaign attack mode.
			GameObject aWindow = (GameObject)GameObject.Instantiate(attackWnd);
			GameObject attackButton = ControlCollection.getControlChildByName(aWindow,"AttackButton");
			ControlCollection.setOnClick(attackButton, new ICloseClick(this, new IOpenSendArmyUnitsClick(true,null,CampaignSendArmyBuffsControl.SEND_ARMY_ATTACK), false));
			slider.addBlock(aWindow, "atkButton");
			// Reset again once every block is added, so the scroll position is computed against
			// the finished content.
			scrollView.ResetPosition();
		}
	}
}
