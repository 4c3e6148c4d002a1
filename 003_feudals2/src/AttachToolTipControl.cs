namespace feudals2
{
    public class AttachToolTipControl
    {
        // position type of ControlHelper.attachToolTip: 4 = above the control, arrow at the bottom
        public const int BUFFARMY = 4;
    }
}
