/*
 * Describes the message tree of a server push. The top message holds a pong value, lists of ints
 * and strings, and lists of three nested message kinds, each of which is its own class here. Every
 * field is a settable property, and many fields also have Java-style get and has methods of the
 * same type. All of them go through the inherited G, L, S and H calls.
 */
using System.Collections.Generic;

namespace Com.synelix.proto
{
  // The websocket pushes of /wsttt/ (PhpServerData.cs, ServerEventNotification.cs).

  public class Server : Message<Server>
  {
    /// <summary>
    /// Scalar fields read through G with their own type, and list fields read through L with the
    /// element type. All the properties below keep that split.
    /// </summary>
    public long Pong { get => G<long>(); set => S(value); }
    public List<ServerEventInfo> Events { get => L<ServerEventInfo>(); set => S(value); }
    public List<int> NeedUpdateResources { get => L<int>(); set => S(value); }
    public List<string> CityQueBuilding { get => L<string>(); set => S(value); }
    public List<ServerNotification> Notes { get => L<ServerNotification>(); set => S(value); }
    public List<EMessage> EventMessages { get => L<EMessage>(); set => S(value); }
    /// <summary>
    /// Every field of Server has a has method. The nested classes below have has methods for only
    /// some of their fields, or for none.
    /// </summary>
    public bool hasPong() => H();
    public long getPong() => G<long>();
    public bool hasEvents() => H();
    public List<ServerEventInfo> getEvents() => L<ServerEventInfo>();
    public bool hasNeedUpdateResources() => H();
    public List<int> getNeedUpdateResources() => L<int>();
    public bool hasCityQueBuilding() => H();
    public List<string> getCityQueBuilding() => L<string>();
    public bool hasNotes() => H();
    public List<ServerNotification> getNotes() => L<ServerNotification>();
    public bool hasEventMessages() => H();
    public List<EMessage> getEventMessages() => L<EMessage>();
  }

  /// <summary>
  /// Pairs a long event id with a status, and neither field has a has method.
  /// </summary>
  public class ServerEventInfo : Message<ServerEventInfo>
  {
    public long EventId { get => G<long>(); set => S(value); }
    public ServerEventStatus Status { get => G<ServerEventStatus>(); set => S(value); }
    public long getEventId() => G<long>();
    public ServerEventStatus getStatus() => G<ServerEventStatus>();
  }

  public class ServerNotification : Message<ServerNotification>
  {
    /// <summary>
    /// Type has no get method, so Java-style callers must use the property. Data has a getter but
    /// no has method.
    /// </summary>
    public NotificationType Type { get => G<NotificationType>(); set => S(value); }
    public string Data { get => G<string>(); set => S(value); }
    /// <summary>
    /// Params is a list of ints and, unlike Data, can be tested with hasParams.
    /// </summary>
    public List<int> Params { get => L<int>(); set => S(value); }
    public string getData() => G<string>();
    public bool hasParams() => H();
    public List<int> getParams() => L<int>();
  }

  public class EMessage : Message<EMessage>
  {
    /// <summary>
    /// Only UserId and TextArray have has methods; Shared and MsgCode have getters alone.
    /// </summary>
    public int UserId { get => G<int>(); set => S(value); }
    public bool Shared { get => G<bool>(); set => S(value); }
    public string MsgCode { get => G<string>(); set => S(value); }
    public string TextArray { get => G<string>(); set => S(value); }
    public bool hasUserId() => H();
    public int getUserId() => G<int>();
    public bool getShared() => G<bool>();
    public string getMsgCode() => G<string>();
    public bool hasTextArray() => H();
    public string getTextArray() => G<string>();
  }
}
