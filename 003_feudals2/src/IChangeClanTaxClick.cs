/*
 * Queues request 156 with the clan id and the tax value, then hides the save button right after
 * queueing.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IChangeClanTaxClick : IClick
    {
        private int clanId;
        private int count;
        private GameObject saveButton;
		
		public IChangeClanTaxClick(int clanId, int count, GameObject saveButton)
		{
			this.clanId = clanId;
			this.count = count;
			this.saveButton = saveButton;
		}

        public void onClick()
        {
            PostHelper.queRequest(156, this.clanId.ToString(), this.count.ToString());
            NGUITools.SetActive(saveButton, false);
        }

    }
}
