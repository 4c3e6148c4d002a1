/*
 * Posts the text typed in a label as clan news. If the label is missing, the click does nothing.
 * If the text is empty or still shows the placeholder prompt, the label turns red instead of
 * sending.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    class IAddClanNewClick : IClick
    {
        private UILabel mainTextLabel;

        public IAddClanNewClick(UILabel mainText)
        {
            this.mainTextLabel = mainText;
        }

        public void onClick()
        {
            if (mainTextLabel == null)
            {
                return;
            }
            // The text is posted only when it is non-null, non-empty and differs from the prompt
            // text, so an untouched field is never sent as news.
            if (mainTextLabel.text != null && mainTextLabel.text != string.Empty && mainTextLabel.text != TextConstants.ENTER_MESSAGE_TEXT())
            {
                PostHelper.addClanNews(GameState.currentUser.clanId, mainTextLabel.text);
                AddClanNewControl addNewWnd = (AddClanNewControl)ControlCollection.getInstance().getNamedControl("AddClanNew");
                addNewWnd.hide();
            }
            else {
                mainTextLabel.color = CommonHelper.convertColor(255, 0, 0);
            }
        }

    }
}
