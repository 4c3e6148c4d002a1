namespace Synelix
{
    // a callback taking arguments of type T and answering a bool (IAuthClick.onClickCallBack, the markets' price updates in API)
    public interface BooleanSynelixCallbackA<T> : SynelixCallback
    {
        bool execute(params T[] a);
    }
}
