/*
 * Builds the clan donation payload from the text fields of a GiveResToClanControl. Any field
 * reading exactly "0" is left out. Essence goes under resources and crystal at the top level, both
 * as text. Gem counts are parsed to int under keys "1" to "5" in yellow, blue, green, white, black
 * order. Empty groups are dropped, and no action is created when nothing was chosen.
 */
using UnityEngine;

namespace feudals2 {
	class IGiveResToClanClick : IClick {
		private GiveResToClanControl cntrl;
		public IGiveResToClanClick(GiveResToClanControl cntrl) {
			this.cntrl = cntrl;
		}
		
		public void onClick() {
			JSONObject resources = new JSONObject();
			if (cntrl.chosenBlood.text != "0") {
				resources.put("essence", cntrl.chosenBlood.text);
			}
			JSONObject gems = new JSONObject();
			if (cntrl.chosenYellow.text != "0") {
				// int.Parse throws on text that is not an integer, such as an empty field, which
				// passes the "0" test.
				gems.put("1", int.Parse(cntrl.chosenYellow.text));
			}
			if (cntrl.chosenBlue.text != "0") {
				gems.put("2", int.Parse(cntrl.chosenBlue.text));
			}
			if (cntrl.chosenGreen.text != "0") {
				gems.put("3", int.Parse(cntrl.chosenGreen.text));
			}
			if (cntrl.chosenWhite.text != "0") {
				gems.put("4", int.Parse(cntrl.chosenWhite.text));
			}
			if (cntrl.chosenBlack.text != "0") {
				gems.put("5", int.Parse(cntrl.chosenBlack.text));
			}
			
			JSONObject data = new JSONObject();
			if (resources.ToString() != "{}") {
				data.put("resources", resources);
			}
			if (cntrl.chosenCrystal.text != "0") {
				data.put("crystal", cntrl.chosenCrystal.text);
			}
			if (gems.ToString() != "{}") {
				data.put("gems", gems);
			}
			if (data.ToString() != "{}") {
				Action_WRAPPER_USER_GIVE_RES_TO_CLAN.create(GameState.currentUser.clanId, GameState.currentCity.id, data);
			}
		}
	}
}
