/*
 * Renames the current city to the text in a label. The name is accepted only when it is non-null,
 * non-empty and not the rename prompt. On success, the optional window is hidden and its input,
 * prompt text and colour are reset.
 */
using UnityEngine;
using System;
using feudals2;

namespace feudals2
{
    public class IChangeCityNameClick : IClick
    {
        private UILabel newNameLbl;
        private EnterCityNameWindowControl ctrl;

        public IChangeCityNameClick(UILabel newNameLbl)
        {
            this.newNameLbl = newNameLbl;
        }

        public IChangeCityNameClick(UILabel newNameLbl, EnterCityNameWindowControl ctrl)
        {
            this.newNameLbl = newNameLbl;
            this.ctrl = ctrl;
        }

        public void onClick()
        {
            // Reading .text here assumes newNameLbl is not null.
            string newCityName = newNameLbl.text;
            if (newCityName != null && !newCityName.Equals(string.Empty) 
                && !newCityName.Equals(TextConstants.CHANGE_NAME_CITY()))
            {
                // The request is sent before the window is reset, so the name is read while the
                // label still holds it.
                Action_WRAPPER_CITY_CHANGE_NAME.create(GameState.currentCity.id, newNameLbl.text);
                if (ctrl != null)
                {
                    ctrl.hide();
                    UIInput inp = ctrl.newName.GetComponent<UIInput>(); 
                    inp.value = string.Empty;
                    ctrl.newNameLbl.text = TextConstants.CHANGE_NAME_CITY();
                    // Restores the prompt's normal brown text colour after a red error state.
                    ctrl.newNameLbl.color = CommonHelper.convertColor(74, 42, 3);
                }
                ControlHelper.showNormalState();
            } else if (ctrl != null)
            {
                // A rejected name only turns the label red, and only when a window was given; the
                // one-argument constructor shows no feedback.
                ctrl.newNameLbl.color = CommonHelper.convertColor(255, 0, 0);
            }
        }
    }
}
