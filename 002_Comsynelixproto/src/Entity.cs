// The Java outer classes feudals2.proto.Entity and feudals2.proto.Response of the server's model, as namespaces
// (the Loupe*Control.cs files import them with `using feudals2.proto.Entity;`): the enums those files use.
namespace feudals2.proto.Entity
{
  public enum ObjectType
  {
    RallyStand = 8,   // building type of the rally point (getCityBuildingByType(8) elsewhere)
  }

  public enum ArmyType
  {
    DEFEND_BY_IMMORTAL = 1,   // User.immortalType
    ATTAKING_BY_SCOUT = 5,    // the scout mission of IOpenSendArmyUnitsClick
  }
}

namespace feudals2.proto.Response
{
  public enum TypeCommand
  {
    SEND = 2,   // SendResourcesControl.SEND_TO_OTHER_CITY
  }
}
