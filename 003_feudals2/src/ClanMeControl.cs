/*
 * Fills the "me in clan" screen with the current user's own clan-member statistics. The
 * constructor resolves every label once and resizes the scroll panel. show first hides the
 * CategoryClan control, then runs the base show and update. update rewires the back and close
 * button and calls fillControl. fillControl finds the member entry whose userId matches the
 * current user. From it, it writes the resource send and receive counts, the support and speed-up
 * counts, the join date, the post, the avatar, the battle role and bonus, and the battle-point
 * progress. hide deactivates the header tab text before the base hide runs.
 */
namespace feudals2
{
	using System;
	using UnityEngine;

	public class ClanMeControl: AnimatedControlWithHeader
	{
		private UILabel foodSend;
		private UILabel ironSend;
		private UILabel stoneSend;
		private UILabel woodSend;
		private UILabel silverSend;
		private UILabel bloodSend;
		private UILabel crystalSend;
		private UILabel foodGet;
		private UILabel ironGet;
		private UILabel stoneGet;
		private UILabel woodGet;
		private UILabel silverGet;
		private UILabel bloodGet;
		private UILabel crystalGet;
		private UILabel accelCount;
		private UILabel reinforceCount;
		private UILabel reinforceSendCount;
		private UILabel attackCount;
		private UILabel accelDenyCount;
		private GameObject avatar;
		private UILabel status;
		private UILabel bonus;
		private UILabel inClanTime;
		private GameObject statusIcon;
		private UIProgress progress;
		private UILabel percent;
		private UILabel statusBonusCount;
		private GameObject headerTextGO;
		
		/// <summary>
		/// Indexed by battleRole minus one: role 1 selects "ic_attack" and role 2 selects
		/// "ic_status_def".
		/// </summary>
		private string[] icon_status = { "ic_attack", "ic_status_def" };
		
        public ClanMeControl(): base()
		{
            cntrl = ControlCollection.getInstance().getNamedGO("ClanMe");
			header = ControlCollection.getInstance().getNamedGO("Header1");
			foodSend = ControlCollection.getControlChildByName(cntrl, "FoodSend").GetComponent<UILabel>();
			ironSend = ControlCollection.getControlChildByName(cntrl, "IronSend").GetComponent<UILabel>();
			stoneSend = ControlCollection.getControlChildByName(cntrl, "StoneSend").GetComponent<UILabel>();
			woodSend = ControlCollection.getControlChildByName(cntrl, "WoodSend").GetComponent<UILabel>();
			silverSend = ControlCollection.getControlChildByName(cntrl, "SilverSend").GetComponent<UILabel>();
			bloodSend = ControlCollection.getControlChildByName(cntrl, "BloodSend").GetComponent<UILabel>();
			crystalSend = ControlCollection.getControlChildByName(cntrl, "CrystalSend").GetComponent<UILabel>();
			foodGet = ControlCollection.getControlChildByName(cntrl, "FoodGet").GetComponent<UILabel>();
			ironGet = ControlCollection.getControlChildByName(cntrl, "IronGet").GetComponent<UILabel>();
			stoneGet = ControlCollection.getControlChildByName(cntrl, "StoneGet").GetComponent<UILabel>();
			woodGet = ControlCollection.getControlChildByName(cntrl, "WoodGet").GetComponent<UILabel>();
			silverGet = ControlCollection.getControlChildByName(cntrl, "SilverGet").GetComponent<UILabel>();
			bloodGet = ControlCollection.getControlChildByName(cntrl, "BloodGet").GetComponent<UILabel>();
			crystalGet = ControlCollection.getControlChildByName(cntrl, "CrystalGet").GetComponent<UILabel>();
			accelCount = ControlCollection.getControlChildByName(cntrl, "AccelCount").GetComponent<UILabel>();
			reinforceCount = ControlCollection.getControlChildByName(cntrl, "ReinforceCount").GetComponent<UILabel>();
			reinforceSendCount = ControlCollection.getControlChildByName(cntrl, "ReinforceSendCount").GetComponent<UILabel>();
			attackCount = ControlCollection.getControlChildByName(cntrl, "AttackCount").GetComponent<UILabel>();
			accelDenyCount = ControlCollection.getControlChildByName(cntrl, "AccelDenyCount").GetComponent<UILabel>();
			avatar = ControlCollection.getControlChildByName(cntrl,"Avatar");
			status = ControlCollection.getControlChildByName(cntrl,"Status").GetComponent<UILabel>();
			bonus = ControlCollection.getControlChildByName(cntrl,"StatusCount").GetComponent<UILabel>();
			inClanTime = ControlCollection.getControlChildByName(cntrl,"InClanTime").GetComponent<UILabel>();
            statusIcon = ControlCollection.getControlChildByName(cntrl, "StatusIcon");
			progress = ControlCollection.getControlChildByName(cntrl,"Progress").GetComponent<UIProgress>();
			percent	= ControlCollection.getControlChildByName(cntrl,"Percent").GetComponent<UILabel>();
			statusBonusCount = ControlCollection.getControlChildByName(cntrl,"StatusBonusCount").GetComponent<UILabel>();
			// The header object is "Header1", the same header the clan-join screen uses, so this
			// tab label is switched on in fillControl and off in hide.
			headerTextGO = ControlCollection.getControlChildByName(header, "Tab1Text");
			
			GameObject scroll = ControlCollection.getControlChildByName(cntrl, "Scroll View");
			// Resizes the scroll view's panel to the screen's aspect ratio once, at construction.
			CommonHelper.aspectRatioResizePanel(scroll.GetComponent<UIPanel>(), 2);
		}
		
		public void show(IClick myClick, IClick parentClick,  int showType)  
		{
			// The clan category screen is closed with hideType 1 before this screen appears, so
			// the two are not shown together.
			AnimatedControlWithHeader ch = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CategoryClan");
			ch.hide(1);
			
			base.show(myClick, parentClick, showType);
			update();
		}
		
		public override void update()
		{			
			ControlHelper.selectBackCloseButton(header, this);
			fillControl();
		}
		
		private void fillControl()
		{
			// Every member is scanned and only the entry with the current user's id writes to the
			// labels. If no entry matches, the labels keep whatever they showed before.
			foreach (Clan.Member item in GameState.currentUser.clan.members)
			{
				if (item.userId == GameState.currentUser.id)
				{
					ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>().text = TextConstants.ME_IN_CLAN();
					NGUITools.SetActive(headerTextGO, true);
					// The tab reads as the login followed by the rank word and the member's rang
					// in Roman numerals, all inside parentheses.
					headerTextGO.GetComponent<UILabel>().text = string.Format("{0} ({1} {2})",
					                                           GameState.currentUser.login, TextConstants.RANK(), CommonHelper.getRomeNumerals(item.rang));
					
					
					// A value of -1 marks a missing statistic and is shown as the placeholder text
					// instead of a number.
					foodSend.text =   item.sendFood !=    -1 ? item.sendFood.ToString()    : "н/д";
					woodSend.text =   item.sendWood !=    -1 ? item.sendWood.ToString()   : "н/д";
					ironSend.text =   item.sendIron !=    -1 ? item.sendIron.ToString()    : "н/д";
					stoneSend.text =  item.sendStone !=   -1 ? item.sendStone.ToString()   : "н/д";
					silverSend.text = item.sendSilver !=  -1 ? item.sendSilver.ToString()  : "н/д";
					bloodSend.text =  item.sendEssence != -1 ? item.sendEssence.ToString() : "н/д";
					crystalSend.text =item.sendCrystal != -1 ? item.sendCrystal.ToString() : "н/д";
					
					foodGet.text =    item.getFood !=    -1 ? item.getFood.ToString()    : "н/д";
					woodGet.text =    item.getWood !=    -1 ? item.getWood.ToString()   : "н/д";
					ironGet.text =    item.getIron !=    -1 ? item.getIron.ToString()    : "н/д";
					stoneGet.text =   item.getStone !=   -1 ? item.getStone.ToString()   : "н/д";
					silverGet.text =  item.getSilver !=  -1 ? item.getSilver.ToString()  : "н/д";
					bloodGet.text =   item.sendEssence != -1 ? item.getEssence.ToString() : "н/д";
					crystalGet.text = item.sendCrystal != -1 ? item.getCrystal.ToString() : "н/д";
					
					attackCount.text =      item.clan_attack !=  -1 ? item.clan_attack.ToString()  : "н/д";
					accelCount.text = 		item.sendSpeedUp !=  -1 ? item.sendSpeedUp.ToString()  : "н/д";
					accelDenyCount.text =   item.getSpeedUp !=   -1 ? item.getSpeedUp.ToString()   : "н/д";
					reinforceCount.text =   item.getDefence !=   -1 ? item.getDefence.ToString()   : "н/д";
					reinforceSendCount.text=item.getDefence !=   -1 ? item.sendDefence.ToString()  : "н/д";
					// entry_time is a Unix timestamp converted to local time. It is written as
					// day, month and year without zero padding, each followed by a dot.
					DateTime t = CommonHelper.ConvertFromUnixTimestamp(item.entry_time).ToLocalTime();
					string date = string.Format("{0}. {1}. {2} .", t.Day, t.Month, t.Year);

                    ControlCollection.setControlImage(statusIcon, icon_status[item.battleRole - 1]);
					// If the post id is not in the post dictionary, TextConstants.NO() is shown
					// instead of a post name.
					status.text = GameState.dicClanPostById.ContainsKey(item.post) ? GameState.dicClanPostById[item.post].name : TextConstants.NO();
					ControlCollection.setControlImage(avatar, GameState.avatarList[GameState.currentUser.avatar]);
					inClanTime.text = date;
					// Role 1 is labelled as attack and any other role as defence, followed by the
					// bonus as a percentage.
					bonus.text = (item.battleRole == 1 ? TextConstants.ATTACK() : TextConstants.DEFENCE()) + " " + item.bonus + "%";
					progress.full = item.maxBattlePoint;
					progress.passed = item.battlePoints;
					// The ratio is computed in double and truncated by the int cast: 45 of 120
					// points gives 37.5, shown as "37%" with "45/120" beside it.
					double s = ((double)item.battlePoints/(double)item.maxBattlePoint)*100;
					percent.text = (int)s+"%";
					statusBonusCount.text = item.battlePoints + "/" + item.maxBattlePoint;
				}
			}
		}
		
		private static DateTime ConvertTimestamp(long timestamp)
		{
			// Adds the given seconds to midnight on the Unix epoch; the result's DateTime kind is
			// Unspecified.
			return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(timestamp);
		}
		
		public override void hide()
		{
			hide(1);
		}
		
		public void hide(int hideType)
		{
			// The header tab label is deactivated before the base hide, so the shared header does
			// not keep showing this screen's text.
			NGUITools.SetActive(headerTextGO, false);
			base.hide(hideType);
		}
	}
}
