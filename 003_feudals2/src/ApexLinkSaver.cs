/*
 * Unity component that carries one troop, one building info and one object position on its game
 * object.
 */
using UnityEngine;

public class ApexLinkSaver : MonoBehaviour
{
    public feudals2.Troop SaveTroop;
    public feudals2.BuildingInfo SaveBuildingInfo;
    public feudals2.ObjectPosition SaveObjectPosition;
}
