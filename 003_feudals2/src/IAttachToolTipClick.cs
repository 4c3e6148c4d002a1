/*
 * On a click, attaches a tooltip with the stored text to the stored game object, using the stored
 * position type.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IAttachToolTipClick : IClick
    {
        private GameObject cntrl;
        private string text;
        /// <summary>
        /// The default of 4 is always replaced by the constructor argument.
        /// </summary>
        private int positionType = 4;

        public IAttachToolTipClick(GameObject cntrl, string text, int positionType)
        {
            this.cntrl = cntrl;
            this.text = text;
            this.positionType = positionType;
        }

        public void onClick()
        {
            ControlHelper.attachToolTip(cntrl, text, positionType);
        }

    }
}
