// Stand-in of the Unity-Android bridge (the script passing BackendMessages to the game's Java side on the phone): no device is rebuilt, so a message is only logged.
using Com.synelix.proto;
using feudals2;

public class JavaCommunicationBehaviourScript
{
    public static readonly JavaCommunicationBehaviourScript protocol = new JavaCommunicationBehaviourScript();

    public void sendMessage(BackendMessage message, Synelix.SynelixCallback callback)
    {
        Log.d("JavaCommunicationBehaviourScript", "no Android side; message not sent: " + message);
    }
}
