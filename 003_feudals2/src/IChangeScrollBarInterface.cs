namespace feudals2
{
    // called when a scroll bar moves (UIScrollbarLabel.onUpdateScrollbar);
    // its implementations are in IChangeScrollBar.cs
    public interface IChangeScrollBar
    {
        void onChange(UIProgressBar progressBar);
    }
}
