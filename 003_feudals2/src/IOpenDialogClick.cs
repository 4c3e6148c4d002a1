/*
 * Click handler that opens the conversation with one opponent. It calls PostHelper for the message
 * chain, the read flag and the opponent's info, then shows the "Correspond" control.
 */
namespace feudals2
{
	public class IOpenDialogClick : IClick
    {
        int opponentId;
        /// <summary>
        /// Decides how much of the screen is cleared before the dialog opens. It is false unless
        /// the two-argument constructor says otherwise.
        /// </summary>
        bool needHide = false;

        public IOpenDialogClick(int opponentId)
        {
            this.opponentId = opponentId;
            this.needHide = false;
        }

        public IOpenDialogClick(int opponentId, bool needHide)
        {
            this.opponentId = opponentId;
            this.needHide = needHide;
        }

        public void onClick()
        {
            PostHelper.getMessageChain(opponentId, ">", 0);
            PostHelper.setMailRead(opponentId);
            PostHelper.getUserInfo(opponentId);

            // true hides all controls and calls show with true; false hides only the viewport and
            // calls the one-argument show.
            if (needHide)
            {
                ControlHelper.hideAllControls();
                DialogControl control = (DialogControl)ControlCollection.getInstance().getNamedControl("Correspond");
                control.show(opponentId, true);
            }
            else
            {
                ControlHelper.hideViewPort();
                DialogControl control = (DialogControl)ControlCollection.getInstance().getNamedControl("Correspond");
                control.show(opponentId);
            }

        }
    }
}
