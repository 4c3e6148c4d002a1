/*
 * Closes the ClanSciences window, returns the interface to its normal state, and then sends the
 * activation request for the stored union science under the user's clan id.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IActivateUnionScienceClick : IClick
    {

        public UnionScience science;

        public IActivateUnionScienceClick(UnionScience science)
        {
            this.science = science;
        }

        public void onClick()
        {
            ControlCollection.getInstance().getNamedControl("ClanSciences").hide();
            ControlHelper.showNormalState();
            Action_WRAPPER_UNIONSCIENCE_ACTIVATE.create(GameState.currentUser.clan.id, science.id);
        }

    }
}
