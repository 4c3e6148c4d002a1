/*
 * Requests the mail dialogs and the report list, then opens the reports panel for the given
 * category, page and show type.
 */
using System.Collections.Generic;
using System.Linq;

namespace feudals2
{
	/// <summary>
	/// кнопка для открытия панели рапортов 
	/// </summary>
	public class IOpenReportsClick : IClick
	{
		int page=1;
		int showType;
		public IOpenReportsClick (int category, int page, int showType)
		{
			this.category = category;
			this.page = page;
			this.showType = showType;
		}
		int category;
		public void onClick()
		{
			// The key is the first dialog key, or 0 when no dialogs are cached.
			int key = 0;
			if (GameState.currentUser.dialogs.Count > 0)
			{
				KeyValuePair<int, MailDialog> m = GameState.currentUser.dialogs.First();
				key = m.Key;
			}
			PostHelper.getMailDialogs(key);
			// When reports are cached, the list is requested from the last cached key. Otherwise a
			// plain first request is sent.
			if (GameState.currentUser.reports.Count > 0)
			{
				PostHelper.getReportList((long)(GameState.currentUser.reports.Last().Key), 1);
			}
			else
			{
				PostHelper.getReportList(1);
			}
			    
			ReportsControl r = (ReportsControl)ControlCollection.getInstance().getNamedControl("Reports");
			// The parent click is null, so the panel has no caller to return to.
			r.show(this, null, category, page, showType);
		}
	}
}
