// Replacement of NGUI (the project's modified copy): UIScrollBar, a slider with a thumb.
// Its change tells the card's "ScrollValue" label as UIProgressBar's scene rule does for every bar.
public class UIScrollBar : UISlider
{
}
