/*
 * Builds and refreshes a side panel grid of bonus cards: an online-bonus chest, one stacked card
 * for the user's held bonuses, a campaign timer card, and a bank promo card while a promo is
 * active. update calls fillBonus, which clears and rebuilds the grid only when a rebuild is
 * pending, chechForUpdates reports a change, or queued extra refreshes remain, and it repositions
 * the grid on every call. show requests bonuses from the server, marks a rebuild pending,
 * refreshes, and slides the panel in from 165 units left. hide slides it back out, and a coroutine
 * runs the base hide afterwards. The oldBonuses snapshot, oldOnlineTime, numberOfUpdate and the
 * last-level latch carry state between calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SynelixFeudals;

namespace feudals2{
public class UserBonusControl : Control
{
	/// <summary>
	/// Count of forced rebuilds queued after a timer event. The first two of them (counter at 12
	/// and 11, both above 10) also re-request bonuses from the server.
	/// </summary>
	public const int UPDATE_NUMBER = 12;

	private GameObject grid;
	private GameObject bonusImg;
	private GameObject OneButtonBonus;
	private GameObject GroupButtonBonus;
	private GameObject Chest;
	/// <summary>
	/// Holds the bonuses dictionary reference seen at the last detected change. chechForUpdates
	/// compares its count, keys and expire values against the current one.
	/// </summary>
	private Dictionary<int,UserBonus> oldBonuses=new Dictionary<int,UserBonus>();
	private bool fillRequire=true;
	private long oldOnlineTime;
	private int numberOfUpdate;

	public const int LAST_LEVEL = 6;
	/// <summary>
	/// Latch so oldFinishTimeOnlineBonus is captured only on the first rebuild that sees
	/// LAST_LEVEL.
	/// </summary>
	private bool firstLastLevel = true;
	private Vector2 nativePosition;
	private long oldFinishTimeOnlineBonus;


	public UserBonusControl()
	{
		cntrl=ControlCollection.getInstance().getNamedGO("BonusSlider");
		grid = ControlCollection.getControlChildByName(cntrl,"GridBonus");
		OneButtonBonus =ControlCollection.getInstance().getNamedGO("OneBonusPref");
		GroupButtonBonus = ControlCollection.getInstance().getNamedGO("GroupBonusPref");
		Chest = ControlCollection.getInstance().getNamedGO("Chest");
		moveTopScreen();
		moveLeftScreen();
		ViewPortTopLeft viewPort = (ViewPortTopLeft)ControlCollection.getInstance().getNamedControl("ViewportLeftTop");
		// Shifts the panel down by the height of the top-left viewport sprite. The result becomes
		// nativePosition, the rest point for the show and hide tweens.
		cntrl.transform.localPosition = new Vector3(cntrl.transform.localPosition.x, cntrl.transform.localPosition.y-viewPort.getControl().GetComponent<UISprite>().localSize.y, cntrl.transform.localPosition.z);
		nativePosition = cntrl.transform.localPosition;
	}
	private void fillBonus()
	{
		// Because of short-circuiting, chechForUpdates and its side effects are skipped while
		// fillRequire already forces a rebuild.
		if(fillRequire||chechForUpdates()||numberOfUpdate != 0){
			grid.GetComponent<UIGrid>().clear();

			if(GameState.userOnlineBonus.level==LAST_LEVEL&&firstLastLevel){
				oldFinishTimeOnlineBonus=GameState.userOnlineBonus.finishTime;
				firstLastLevel = false;
			}
			// The chest shows below level 6. At level 6 it shows only while startTime is before
			// the finish time captured when level 6 was first seen. Example: captured finish 1000
			// keeps it while startTime < 1000 and drops it once a period starts at 1000 or later.
			if(GameState.userOnlineBonus.level<LAST_LEVEL||(GameState.userOnlineBonus.level==LAST_LEVEL&&GameState.userOnlineBonus.startTime < oldFinishTimeOnlineBonus)){
				NGUITools.SetActive(NGUITools.AddChildWithoutInstantiating(grid,createButtonChest()),true);
			}
			Dictionary<int,UserBonus> userBonuses = GameState.currentUser.bonuses;

			// Sorted by expire ascending, so the soonest-expiring bonus supplies the group card's
			// icons while the count covers all bonuses.
			List<UserBonus> ub = userBonuses.Values.OrderBy(x => x.expire).ToList();
			if(ub.Count>0){
				NGUITools.SetActive(NGUITools.AddChildWithoutInstantiating(grid,createUserBonusesCard(ub[0], ub.Count)),true);
			}
			NGUITools.SetActive(NGUITools.AddChildWithoutInstantiating(grid,createCampaignCard()),true);
			PriceListNew.Promo promo = PriceListNew.PLS[0].getActivePromoByType(PriceListNew.Promo.Type.BANK);
			if(promo!=null && promo.isPromoActive(ServerTimer.getCurrentServerTime())){
				NGUITools.SetActive(NGUITools.AddChildWithoutInstantiating(grid,createPromoCard()),true);
			}
			fillRequire=false;
			// Only while the counter is above 10 does a rebuild also fetch bonuses again. The
			// counter then decreases by one per rebuild until it reaches 0.
			if(numberOfUpdate>10){
				PostHelper.getUserBonuses();
			}
			if(numberOfUpdate>0){
				numberOfUpdate--;
			}
		}
		grid.GetComponent<UIGrid>().Reposition();
	}
	private GameObject createUserBonusesCard(UserBonus userBonus, int count)
	{
		GameObject grp=UnityEngine.Object.Instantiate(GroupButtonBonus) as GameObject;
		if(GameState.dicBonusTypes[userBonus.bonus.bonusType].image!=null){
			ControlCollection.setControlImage(grp, GameState.dicBonusTypes[userBonus.bonus.bonusType].image);
		}
		if(GameState.dicBonusTypes[userBonus.bonus.bonusType].subimage!=null){
			GameObject sub=ControlCollection.getControlChildByName(grp, "SubIcon");
			NGUITools.SetActive(sub, true);
			ControlCollection.setControlImage(sub, GameState.dicBonusTypes[userBonus.bonus.bonusType].subimage);
		}
		// Hides the "Third" and "Second" stack layers, so the card shows one layer per bonus up to
		// three.
		if(count<3){
			NGUITools.SetActive(ControlCollection.getControlChildByName(grp, "Third"), false);
			if(count<2){
				NGUITools.SetActive(ControlCollection.getControlChildByName(grp, "Second"), false);
			}
		}
		UILabel countLabel = ControlCollection.getControlChildByName(grp, "Count").GetComponent<UILabel>();
		countLabel.text = count.ToString();
		grp.name="BonusCard";
		ControlCollection.setOnClick(grp,new IOpenBonusMyClick(null,(int)AnimatedControlWithHeader.ControlsIDS.USER_PROFILE));
		return grp;
	}

	/// <summary>
	/// Checks run in order and return at the first hit. A changed online finish time fetches
	/// bonuses and queues refreshes. A changed count, a bonus expiring this exact second, a new key
	/// or a changed expire comes next. Last, the online bonus finishing this second queues
	/// refreshes. The exact-second checks hit only if update runs during that second.
	/// </summary>
	private bool chechForUpdates()
	{
		// oldOnlineTime starts at 0, so the first check fires for any nonzero finish time.
		if(GameState.userOnlineBonus.finishTime != oldOnlineTime){
			PostHelper.getUserBonuses();
			oldOnlineTime = GameState.userOnlineBonus.finishTime;
			numberOfUpdate = UPDATE_NUMBER;
			return true;
		}
		if(oldBonuses.Count!=GameState.currentUser.bonuses.Count)
		{
			oldBonuses=GameState.currentUser.bonuses;
			return true;
		}
		foreach(int i in GameState.currentUser.bonuses.Keys)
		{
			if(GameState.currentUser.bonuses[i].expire==ServerTimer.CurrentServerTimeInSecond)
			{
				numberOfUpdate = UPDATE_NUMBER;
				return true;
			}
			if(!oldBonuses.ContainsKey(i))
			{
				oldBonuses=GameState.currentUser.bonuses;
				return true;
			}
			UserBonus userBonus=GameState.currentUser.bonuses[i];
			if(userBonus.expire!=oldBonuses[i].expire)
			{
				oldBonuses=GameState.currentUser.bonuses;
				return true;
			}
		}
		if(GameState.userOnlineBonus.finishTime == ServerTimer.CurrentServerTimeInSecond){
			numberOfUpdate = UPDATE_NUMBER;
			return true;
		}
		return false;
	}
	private GameObject createButtonBonus(string imgName, string subimage, float amount, long endOfBonusTime, int id, BonusType bt)
	{
		GameObject go=UnityEngine.Object.Instantiate(OneButtonBonus) as GameObject;
		if(imgName!=null)
			ControlCollection.setControlImage(go, imgName);
		if(subimage!=null)
		{
			GameObject a=ControlCollection.getControlChildByName(go,"SubIcon");
			NGUITools.SetActive(a,true);
			ControlCollection.setControlImage(a, subimage);
		}
		UICountDown ii = ControlCollection.getControlChildByName(go, "Time").GetComponent<UICountDown>();
		// The countdown starts only with time remaining. Otherwise it is set to 0 and not started.
		if(endOfBonusTime-ServerTimer.CurrentServerTimeInSecond>0){
			ii.time = (endOfBonusTime -ServerTimer.CurrentServerTimeInSecond);
			ii.onlyMinutes=false;
			ii.start();
		}else{
			ii.time = 0;
		}
		go.name="bonus - "+id;

		string text = bt.description;
		if(bt.descriptionPercents != null) {
			text += "\n";
			string amount1 = amount.ToString();
			// A "%" format shows the amount scaled by 100, and positive amounts get a plus sign.
			// Example: 0.15 becomes "+15", passed as {0} to descriptionPercents.
			if(bt.descriptionPercents.Contains("%")) {
				amount1 = (amount * 100).ToString();
			}

			if(amount > 0) {
				amount1 = "+" + amount1;
			}

			text += string.Format(bt.descriptionPercents, amount1);
		}

		ControlCollection.setOnClick(go, new IAttachToolTipClick(go, text, (int)AnimatedControlWithHeader.ControlsIDS.MAIN));

		return go;
	}
	private GameObject createPromoCard()
	{
		GameObject go=UnityEngine.Object.Instantiate(OneButtonBonus) as GameObject;
		string image = "timer_bank";
		ControlCollection.setControlImage(go, image);
		UILabel time = ControlCollection.getControlChildByName(go, "Time").GetComponent<UILabel>();
		UICountDown timer = ControlCollection.getControlChildByName(go, "Time").GetComponent<UICountDown>();
		PriceListNew.Promo promo = PriceListNew.PLS[0].getActivePromoByType(PriceListNew.Promo.Type.BANK);
		// dateEnd is in milliseconds, so 0.001 converts it to seconds before subtracting the
		// current server second.
		float diff=0.001f*promo.dateEnd-ServerTimer.CurrentServerTimeInSecond;
		// Days and hours are rounded to nearest by adding 0.5 before flooring. Example: 129600 s
		// is 1.5 days, which floors 2.0 to 2.
		if(diff>=60*60*24){
			time.text = (int)System.Math.Floor((diff/60/60/24+0.5))+" "+TextConstants.DAYS_REDUCTION();
		}else if(diff>=60*60){
			time.text = (int)System.Math.Floor((diff/60/60+0.5))+" "+TextConstants.HOURS_REDUCTION();
		}else if(diff>=0&&!timer.Running){
			timer.getterToCall = UICountDown.getStatusPromoBonusMainWindow;
			timer.getterParam1 = GameState.currentUser.globalId.ToString();
			timer.getterParam2 = GameState.tutorialFinish.ToString();
			timer.getterParam3 = 0.ToString();
			timer.updateControlWhenFinish = this;
			timer.startWithFinishEvent(-1, System.Math.Ceiling(promo.dateEnd/1000d));
		}
		time.color = CommonHelper.convertColor(255, 200, 97);
		ControlCollection.setOnClick(go,new IOpenBankClick(null));
		return go;
	}
	private GameObject createCampaignCard()
	{
		GameObject go=UnityEngine.Object.Instantiate(OneButtonBonus) as GameObject;
		string image = "timer_campain";
		ControlCollection.setControlImage(go, image);
		UICountDown timer = ControlCollection.getControlChildByName(go, "Time").GetComponent<UICountDown>();
		UILabel text = ControlCollection.getControlChildByName(go, "Time").GetComponent<UILabel>();
		// -1 marks "no campaign movement found". Otherwise this holds a finish time in seconds,
		// taken from millisecond moveFinish.
		long time = -1;
		if(GameState.armyMovementCompany.Count>0){
			time = GameState.armyMovementCompany.Values.First()[0].moveFinish/1000;
		}
		foreach(List<Army> army in GameState.armyMovement.Values){
			foreach(Army armyItem in army){
				// The time == -1 test makes only the first matching PvP army owned by the user
				// count. break leaves only the inner loop. An army heading to a city other than
				// the current one adds its travel duration again.
				if(armyItem.companyPvp != 0 && time == -1 && armyItem.homeCityUserId == GameState.currentUser.id){
					time = armyItem.moveFinish / 1000;
					if(armyItem.destCityId != GameState.currentCity.id){
						time = time + (armyItem.moveFinish - armyItem.moveStart)/1000;
					}
					break;
				}
			}
		}


		// With a campaign time the card counts down to it. Otherwise it shows the report text.
		if(time > 0){
			timer.time = time-ServerTimer.CurrentServerTimeInSecond;
			timer.showFourDigits = true;
			timer.start();
		}else{
			text.text = TextConstants.REPORT();
		}
		go.name="CampaignCard";
		ControlCollection.setOnClick(go,new IReopenCampaignMapsClick());
		return go;
	}
	private GameObject createButtonChest()
	{
		GameObject go=UnityEngine.Object.Instantiate(Chest) as GameObject;
		GameObject chestClose=ControlCollection.getControlChildByName(go,"ChestClose");
		GameObject chestOpen=ControlCollection.getControlChildByName(go,"ChestOpen");
		ControlCollection.setOnClick(chestClose,new IChestClick());
		ControlCollection.setOnClick(chestOpen,new IChestClick());
		UICountDown ctime = ControlCollection.getControlChildByName(go,"TimeClose").GetComponent<UICountDown>();
		// The chest stays closed through one second past finishTime. Example: finish 1000 stays
		// closed until now 1001, then opens.
		if((GameState.userOnlineBonus.finishTime+1)-ServerTimer.CurrentServerTimeInSecond>=0){
			NGUITools.SetActive(chestClose,true);
			NGUITools.SetActive(chestOpen,false);

			ctime.time = GameState.userOnlineBonus.finishTime-ServerTimer.CurrentServerTimeInSecond;
			ctime.start();
			// Queues a chest-change event at the current server time in milliseconds plus the
			// remaining countdown, converted to milliseconds.
			ChangeChestEvent onlineChestEvent = new ChangeChestEvent(ServerTimer.getCurrentServerTime()+((long)ctime.time*1000));
			EventQueue.instance().Enqueue(onlineChestEvent);
		}else{
			ctime.time = 0;
			NGUITools.SetActive(chestClose,false);
			NGUITools.SetActive(chestOpen,true);
		}
		ControlCollection.setOnClick(go, new IChestClick());
		go.name="aChestCard";
		return go;
	}
	override public void show()
	{
		// Bonuses are requested even when the tutorial is unfinished and the panel stays hidden.
		PostHelper.getUserBonuses();
		if(GameState.tutorialFinish!=1)
			return;
		fillRequire=true;

		base.show();
		update();
		// Starts 165 units left of the rest point and tweens back over 0.3 s.
		cntrl.transform.localPosition = new Vector2(nativePosition.x-165f,nativePosition.y);
		TweenPosition.Begin(cntrl, .3f, nativePosition);
	}

	override public void hide()
	{
		TweenPosition.Begin(cntrl, .3f, new Vector3(nativePosition.x-165f,nativePosition.y));
		// The base hide runs from a coroutine after WaitForTime(300), so the slide-out tween can
		// play first.
		API.mainThread.StartCoroutine(hideControl(this));
	}

	private static IEnumerator hideControl(UserBonusControl control)
	{
		yield return new WaitForTime(300);
		control.parentHide();
	}

	/// <summary>
	/// Lets the static coroutine reach base.hide, which can only be called from an instance member.
	/// </summary>
	private void parentHide()
	{
		base.hide();
	}

	override public void update()
	{
		fillBonus();
	}

}

}
