namespace feudals2
{
    // a button's click handler (ButtonClick.OnClick calls onClick)
    public interface IClick
    {
        void onClick();
    }
}
