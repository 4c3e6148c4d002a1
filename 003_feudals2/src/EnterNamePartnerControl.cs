/*
 * Keeps the partner-login parameters in static fields so that code without an instance, such as
 * the nested click, can read them. Show stores them, starts download stage 3 and opens the
 * registered window instance, while setParams only stores them. show finishes stage 3 when the
 * progress tracker holds it. The nested INewLoginClick posts request 19 with the global id, the
 * typed login, the token and a JSON body of server_id and auto_name.
 */
using UnityEngine;

namespace feudals2
{
	class	EnterNamePartnerControl :	Control
	{
		GameObject buttonEnter;
		GameObject buttonLater;
		GameObject restriction;
		static int partnerType;
		static int globalId;
		static string partnerId;
		static string token;
		static bool firstTime;
		public static bool isInitialized;

		/// <summary>
		/// Static, so the value is shared by every instance and replaced by each later Show or
		/// setParams call.
		/// </summary>
		private static int lastServerId = 0;

		public EnterNamePartnerControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("EnterNameWindowPartner");
			buttonEnter = getChildByName("EnterNameWindowPartner_EnterButton");
			buttonLater = getChildByName("Later");
			restriction = getChildByName("Restriction");
		}
		/// <summary>
		/// All parameters are static, so a second call overwrites the values from the first before
		/// the window is shown again.
		/// </summary>
		public static void Show(int lastServerId, int partnerType, string partnerId, int globalId, string token, bool firstTime)
		{
			isInitialized = true;
			// Starts download stage 3 on the main-thread runner. The matching Finish happens in
			// show.
			API.mainThread.StartCoroutine(DownloaderScene.setDownloadStage(3));
			EnterNamePartnerControl.lastServerId = lastServerId;
			EnterNamePartnerControl.partnerType = partnerType;
			EnterNamePartnerControl.partnerId = partnerId;
			EnterNamePartnerControl.globalId = globalId;
			EnterNamePartnerControl.token = token;
			EnterNamePartnerControl.firstTime = firstTime;

			EnterNamePartnerControl ctrl = (EnterNamePartnerControl)ControlCollection.getInstance().getNamedControl("EnterNameWindowPartner");
			ctrl.show();
		}
		public static void setParams(int lastServerId, int partnerType, string partnerId, int globalId, string token, bool firstTime)
		{
			isInitialized = true;
			EnterNamePartnerControl.lastServerId = lastServerId;
			EnterNamePartnerControl.partnerType = partnerType;
			EnterNamePartnerControl.partnerId = partnerId;
			EnterNamePartnerControl.globalId = globalId;
			EnterNamePartnerControl.token = token;
			EnterNamePartnerControl.firstTime = firstTime;
		}
		override public void show()
		{
			base.show();
			
			NGUITools.SetActive(buttonEnter, true);
			NGUITools.SetActive(buttonLater, true);
			ControlCollection.setOnClick(buttonEnter, new IDeanonClick());
			ControlCollection.setOnClick(buttonLater, new ICloseClick(this));
			NGUITools.SetActive(restriction, false);

			if( ThreadedStagedProgress.Instance.Stages.ContainsKey(3))
			{
				ThreadedStagedProgress.Instance.Stages[3].Finish();
			}			
		}

		/// <summary>
		/// Nested inside this class, so within it the name INewLoginClick refers to this type and
		/// not to any namespace-level type of the same name.
		/// </summary>
		private class INewLoginClick : IClick
		{
			private EnterNamePartnerControl ctrl;
			private int autoName;

			public INewLoginClick(EnterNamePartnerControl ctrl, int autoName)
			{
				this.ctrl = ctrl;
				this.autoName = autoName;
			}
			
			public void onClick()
			{
				JSONObject o = new JSONObject();
				o.put("server_id", EnterNamePartnerControl.lastServerId);
				// autoName is sent next to the stored server id in the JSON body.
				o.put("auto_name", autoName);
				
				// The login is read from the window registered under EnterNameWindowPartner, and
				// the ids and token come from the static fields set by Show or setParams.
				EnterNamePartnerControl tmpCtrl = (EnterNamePartnerControl)ControlCollection.getInstance().getNamedControl("EnterNameWindowPartner");
				PostHelper.queRequest(19, EnterNamePartnerControl.globalId.ToString(), tmpCtrl.getLogin(), EnterNamePartnerControl.token, o.ToString());
			}
		}

		override public void hide()
		{
			base.hide();
		}
		override public void update()
		{
		}

		/// <summary>
		/// Reveals the hint that show hides, so it only lasts until the next show.
		/// </summary>
		public void showRestriction()
		{
			NGUITools.SetActive(restriction, true);
		}
		
		public string getLogin()
		{
			return getChildByName("Input").GetComponent<UIInput>().value;
		}

	}
}
