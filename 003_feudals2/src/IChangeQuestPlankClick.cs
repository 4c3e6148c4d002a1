/*
 * Toggles whether the quest button is long and animates the button to the matching size over 120.
 * Then it refreshes the top-left viewport so the layout follows the change.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    class IChangeQuestPlankClick : IClick
    {
        GameObject go;

        public IChangeQuestPlankClick(GameObject go)
        {
            this.go = go;
        }

        public void onClick()
        {
            GameState.isQuestButtonLong = !GameState.isQuestButtonLong;
            go.GetComponent<ChangeSizeAnimated>().changeSize(GameState.isQuestButtonLong, 120f);

            ViewPortTopLeft vpw = (ViewPortTopLeft)ControlCollection.getInstance().getNamedControl("ViewportLeftTop");
            vpw.update();
        }

    }
}
