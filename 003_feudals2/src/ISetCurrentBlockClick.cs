/*
 * Centres the given UIApexSlider on a block object; both references are fixed when the click is
 * built.
 */
using UnityEngine;

namespace feudals2
{
    public class ISetCurrentBlockClick : IClick
    {
        private UIApexSlider slider;
        private GameObject go;

        public ISetCurrentBlockClick(UIApexSlider slider, GameObject go)
        {
            this.slider = slider;
            this.go = go;
        }

        public void onClick()
        {
            slider.setCenterBlock(go);
        }
    }
}
