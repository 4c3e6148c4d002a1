/*
 * Sends a clan help request for one army, swaps the help button for the help-on-the-way object,
 * and sets the army's needHelp flag locally.
 */
using UnityEngine;

namespace feudals2 {
	public class INeedClanArmyHelpClick : IClick {
		private Army army;
		private int clanId;
		private GameObject needClunHelpBtn;
		private GameObject helpOnTheWay;
		
		public INeedClanArmyHelpClick(Army army, int clanId, GameObject needClunHelpBtn, GameObject helpOnTheWay) {
			this.army = army;
			this.clanId = clanId;
			this.needClunHelpBtn = needClunHelpBtn;
			this.helpOnTheWay = helpOnTheWay;
		}
		
		public void onClick() {
			PostHelper.needClanArmyHelp(army.id, clanId);
			NGUITools.SetActive(needClunHelpBtn, false);
			NGUITools.SetActive(helpOnTheWay, true);
			army.needHelp = true;
		}

	}
}
