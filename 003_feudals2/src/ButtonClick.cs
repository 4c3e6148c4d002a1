using UnityEngine;

namespace feudals2
{
    // The script on a button: NGUI's click calls OnClick, which hands the click to the button's IClick.
    public class ButtonClick : MonoBehaviour
    {
        private IClick click;

        public void setOnClick(IClick click)
        {
            this.click = click;
        }

        public void OnClick()
        {
            if (click != null)
                click.onClick();
        }
    }
}
