/*
 * Opens the Settings control, passing itself, the click to return to and a show type that the
 * control receives unchanged.
 */
namespace feudals2
{
    internal class IOpenSettingsClick : IClick
    {
        private IClick parentClick;
        private int showType;

        public IOpenSettingsClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            var cntrl = (SettingsControl)ControlCollection.getInstance().getNamedControl("Settings");
            cntrl.show(this, parentClick, showType);
        }
    }
}
