/*
 * Turns constructor mode on or off through ControlHelper, the direction being the isOn flag set at
 * construction.
 */
namespace feudals2
{
    public class ISetConstructorMode : IClick
    {
        private bool isOn = false;

        public ISetConstructorMode(bool isOn)
        {
            this.isOn = isOn;
        }

        public void onClick()
        {
            if (isOn)
            {
                ControlHelper.setConstructorModeOn();
            }
            else
            {
                ControlHelper.setConstructorModeOff();
            }
        }
    }
}
