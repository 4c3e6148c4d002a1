/*
 * Starts a clan science: hides the ClanSciences window, restores the normal screen state, then
 * queues the start action for the current user's clan and this science's id.
 */
namespace feudals2
{

    public class IStartUnionScienceClick : IClick
    {
        public UnionScience science;

        public IStartUnionScienceClick(UnionScience science)
        {
            this.science = science;
        }

        public void onClick()
        {
            ControlCollection.getInstance().getNamedControl("ClanSciences").hide();
            
            ControlHelper.showNormalState();

            Action_WRAPPER_UNIONSCIENCE_START.create(GameState.currentUser.clan.id, science.id);
        }
    }

}
