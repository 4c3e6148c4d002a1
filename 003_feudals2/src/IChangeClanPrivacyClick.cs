/*
 * Asks PostHelper to change the clan's privacy setting.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    class IChangeClanPrivacyClick : IClick
    {
        public IChangeClanPrivacyClick() { }

        public void onClick()
        {
            PostHelper.changeClanPrivacy();
        }
    }
}
