/*
 * Click handler that speeds up clanmates' queues. If the user's daily help count has reached the
 * limit for their clan rank, it opens a small assistant notice instead. Otherwise it splits the
 * given queues by type into building and science JSON arrays and creates one accelerate action for
 * each non-empty array. It then shows a wait spinner on the button.
 */
using System.Collections.Generic;

using UnityEngine;

namespace feudals2
{
	public class IAccelerateClanmate : IClick
	{

		private List<ClanmateHelpQueue> list;
		private GameObject buttonGO;

		public IAccelerateClanmate(List<ClanmateHelpQueue> list, GameObject buttonGO)
		{
			this.list = list;
			this.buttonGO = buttonGO;
		}

		public void onClick()
		{
            // The limit depends on clan rank. With clanRang 2 and clanRangHelper[2] = 5, once five
            // helps have been counted, further clicks only show the notice.
            if (GameState.currentUser.dayHelpCount >= GameState.clanRangHelper[GameState.currentUser.clanRang])
            {
                AssistantSmallControl control = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                new IOpenAssistantSmallClick(TextConstants.DAILY_HELP_LIMIT(), TextConstants.OK(), new ICloseClick(control, false)).onClick();
            }
            else
            {
                if (list != null)
                {
					JSONArray arrBuilding = new JSONArray();
					JSONArray arrScience = new JSONArray();
					// Queues whose type is neither 1 nor 2 are dropped. Each entry sent carries
					// only user_id and queue_id.
					foreach(ClanmateHelpQueue clanmateQueue in list)
					{
						if(clanmateQueue.type == 1)//build queue
						{
							JSONObject tmp = new JSONObject();
							tmp.put("user_id", clanmateQueue.userId);
							tmp.put("queue_id", clanmateQueue.queueId);
							arrBuilding.put(tmp);
						}
						else if(clanmateQueue.type == 2)//science queue
						{
							JSONObject tmp = new JSONObject();
							tmp.put("user_id", clanmateQueue.userId);
							tmp.put("queue_id", clanmateQueue.queueId);
							arrScience.put(tmp);
						}
					}
					
					if(arrBuilding != null && arrBuilding.length() > 0)
					{
						//build queue
						Action_WRAPPER_BUILDING_ACCELERATE_CLANMATE.create(arrBuilding);
					}
					if(arrScience != null && arrScience.length() > 0)
					{
						//science queue
						Action_WRAPPER_SCIENCE_ACCELERATE_CLANMATE.create(arrScience);
					}

					// The spinner is shown whenever list is non-null, even if both arrays stayed
					// empty and no action was created.
					CommonHelper.showWaitSpinner(buttonGO);
                }
            }
		}
	}
}
