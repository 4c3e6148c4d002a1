/*
 * Exposes one trigger each for the wifi, messenger and server states.
 */
namespace Synelix
{
    public interface ConnectionStateInterface
    {
        Triggers.ITrigger wifi      { get; }
        Triggers.ITrigger messenger { get; }
        Triggers.ITrigger server    { get; }          
    }

}
