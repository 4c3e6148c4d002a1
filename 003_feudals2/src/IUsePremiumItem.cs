/*
 * Activates a premium item for a city, choosing the reaction by the item's data. Items whose code2
 * is for_tutorial are used at once and followed by a small assistant popup. Otherwise every award
 * of the item is visited in order and its awardItemType decides: subscription, mercenaries and
 * resource awards send the use action directly, while teleport and rename awards open a window or
 * hint instead. Award types not listed are ignored.
 */
namespace feudals2
{
    public class IUsePremiumItem : IClick
    {
        int premId;
        int cityId;

        public IUsePremiumItem(int premId, int cityId)
        {
            this.premId = premId;
            this.cityId = cityId;
        }

        public void onClick()
        {
            // Both ids must be positive; otherwise the click does nothing.
            if (premId > 0 && cityId > 0)
            {
                PremiumItem prem_item = GameState.dicPremiumItems[premId];
                if (prem_item != null)
                {
                    // The tutorial case returns before the award loop, so its awards never trigger
                    // further actions.
                    if (prem_item.code2.Equals("for_tutorial"))
                    {
                        Action_WRAPPER_USER_USE_PREMIUM_ITEM.create(premId, cityId, null);                      
                        AssistantSmallControl control = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                        new IOpenAssistantSmallClick(TextConstants.PREMIUM_ITEM_SUCCESS_USE() + " " + prem_item.name, TextConstants.OK(), new ICloseClick(control, false)).onClick();
                        return;
                    }

                    // Each matching award queues its own action, so an item with two direct-use
                    // awards sends the use action twice.
                    foreach (PremiumItem.AwardItem awardItem in prem_item.awards)
                    {
                        switch (awardItem.awardItemType)
                        {
                            case "subscription":
                                Action_WRAPPER_USER_USE_PREMIUM_ITEM.create(premId, cityId, null);
                                break;
                            case "teleport":
                                {
                                    // Only item 27 opens the teleport window, passing -1 as the
                                    // coordinates; other teleport items show an explanatory hint.
                                    if (premId == 27)
                                    {
                                        TeleportControl teleportControl = (TeleportControl)ControlCollection.getInstance().getNamedControl("Teleport");
                                        teleportControl.show(prem_item.id, -1L);
                                    }
                                    else
                                    {
                                        ControlHelper.showExplicationSmall(TextConstants.EXPLICATION_TELEPORT());
                                    }
                                }
                                break;
                            case "rename":
                                {
                                    PostHelper.getUserPremiumItems(GameState.currentUser.id);//обновляем юзера на клиенте
                                    // Item 31 opens the clan rename window; any other rename item
                                    // opens the city name window.
                                    if (prem_item.id == 31)
                                    {
                                        ChangeClanNameControl renameControl = (ChangeClanNameControl)ControlCollection.getInstance().getNamedControl("ChangeClanName");
                                        renameControl.show();
                                    }
                                    else
                                    {
                                        EnterCityNameWindowControl renameControl = (EnterCityNameWindowControl)ControlCollection.getInstance().getNamedControl("EnterCityNameWindow");
                                        renameControl.show();
                                    }
                                }
                                break;
                            case "mercenaries":
                                Action_WRAPPER_USER_USE_PREMIUM_ITEM.create(premId, cityId, null);
                                break;
                            // The five resource types share one branch that uses the item without
                            // extra data.
                            case "food":
                            case "stone":
                            case "iron":
                            case "wood":
                            case "silver":
                                {
                                    Action_WRAPPER_USER_USE_PREMIUM_ITEM.create(premId, cityId, null);
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}
