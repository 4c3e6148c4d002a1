/*
 * Drives the clan category screen. The constructor finds the screen and its header, then caches
 * each button and indicator by child name. show hides all controls, requests clan activities when
 * the user has a clan, sets the header title and calls update. update picks one of two layouts:
 * for a clan member it shows the clan buttons, refreshes the help and news counters and binds each
 * button to a click handler built from the inherited myClick and a screen constant; otherwise only
 * the join button stays visible. The cached objects are the state shared by these methods, so the
 * constructor must run before show or update.
 */
using UnityEngine;

namespace feudals2
{
	class ClanCategoryControl : AnimatedControlWithHeader
	{
		UILabel title;
		GameObject joinClanButton;
		GameObject groupAttack;
		GameObject clanHouse;
		GameObject sciences;
		GameObject rating;
		GameObject info;
		GameObject statistics;
		GameObject news;
		GameObject newsIndicator;
		GameObject achievements;
		GameObject clanlist;
		GameObject publicPurse;
		GameObject armies;
		GameObject help;
		GameObject helpIndicator;
		GameObject meInClan;
		GameObject throne;
		GameObject shop;
		
		public ClanCategoryControl()
		{
			// cntrl and header are set before the other lookups because the title lookup below
			// reads this.header.
			cntrl = ControlCollection.getInstance().getNamedGO("CategoryClan");
			header = ControlCollection.getInstance().getNamedGO("Header1");
			title = ControlCollection.getControlChildByName(this.header, "Title").GetComponent<UILabel>();
			joinClanButton = getChildByName("JoinClan");
			groupAttack = getChildByName("GroupAttack");
			clanHouse = getChildByName("ClanHouse");
			sciences = getChildByName("Sciences");
			rating = getChildByName("Rating");
			info = getChildByName("Info");
			statistics = getChildByName("Statistics");
			news = getChildByName("News");
			// The indicator is a child of the news button, so news must be found first; the same
			// holds for help and its indicator below.
			newsIndicator = ControlCollection.getControlChildByName(news, "Indicator");
			achievements = getChildByName("Achievements");
			clanlist = getChildByName("Clanlist");
			publicPurse = getChildByName("PublicPurse");
			armies = getChildByName("Armies");
			help = getChildByName("Help");
			helpIndicator = ControlCollection.getControlChildByName(help, "Indicator");
			meInClan = getChildByName("MeInClan");
			throne = getChildByName("Throne");
			shop = getChildByName("Shop");
		}
		
		public void show(IClick myClick, IClick parentClick, int showType)
		{
			// This check uses != while update uses >, so a clanId below NO_CLAN requests
			// activities but still gets the no-clan layout.
			if(GameState.currentUser.clanId != ConstType.NO_CLAN)
			{
				PostHelper.getClanActivites();
			}
			
			ControlHelper.hideAllControls();
			
			base.show(myClick, parentClick, showType);
			title.text = TextConstants.CLAN();
			// update runs last, so the button layout is set after the hide and base.show steps.
			update();
		}
		
		public void updateActivities()
		{
			// A key missing from GameState.clanActivities falls back to NO_ACTIVITIES, so an
			// absent count reads as no activity.
			int clanHelpQueueCount = GameState.clanActivities.has("clan_help_queue_count") ? GameState.clanActivities.getInt("clan_help_queue_count") : ConstType.NO_ACTIVITIES;
			int clanHelpArmiesCount = GameState.clanActivities.has("clan_help_armies") ? GameState.clanActivities.getInt("clan_help_armies") : ConstType.NO_ACTIVITIES;
			
			int clanNewsCount = GameState.clanActivities.has("news_count") ? GameState.clanActivities.getInt("news_count") : ConstType.NO_ACTIVITIES;
			
			// The help badge adds queue help and army help: with counts 2 and 3 the sum 5 passes
			// the test and the label shows "5". Otherwise the badge is hidden, so a stale number
			// is never left showing.
			if(clanHelpQueueCount + clanHelpArmiesCount > ConstType.NO_ACTIVITIES)
			{
				NGUITools.SetActive(helpIndicator, true);
				ControlCollection.getControlChildByName(helpIndicator, "Count").GetComponent<UILabel>().text = (clanHelpQueueCount + clanHelpArmiesCount).ToString();
			}
			else
			{
				NGUITools.SetActive(helpIndicator, false);
			}
			
			// The news badge follows the same rule using only the news count.
			if(clanNewsCount > ConstType.NO_ACTIVITIES)
			{
				NGUITools.SetActive(newsIndicator, true);
				ControlCollection.getControlChildByName(newsIndicator, "Count").GetComponent<UILabel>().text = clanNewsCount.ToString();
			}
			else
			{
				NGUITools.SetActive(newsIndicator, false);
			}
		}
		
		public override void update()
		{
			base.update();
			
			// The header's back and close buttons are refreshed on every update, not just on show.
			ControlHelper.selectBackCloseButton(header, this);
			// Member layout: join, group attack, achievements, throne and shop are hidden, and the
			// rest are shown.
			if(GameState.currentUser.clanId > ConstType.NO_CLAN)
			{
				updateActivities();
				
				NGUITools.SetActive(joinClanButton, false);
				NGUITools.SetActive(clanHouse, true);
				NGUITools.SetActive(sciences, true);
				NGUITools.SetActive(rating, true);
				NGUITools.SetActive(info, true);
				NGUITools.SetActive(statistics, true);
				NGUITools.SetActive(news, true);
				NGUITools.SetActive(clanlist, true);
				NGUITools.SetActive(publicPurse, true);
				NGUITools.SetActive(armies, true);
				NGUITools.SetActive(help, true);
				NGUITools.SetActive(meInClan, true);
				
				NGUITools.SetActive(groupAttack, false);
				NGUITools.SetActive(achievements, false);
				NGUITools.SetActive(throne, false);
				NGUITools.SetActive(shop, false);
				
				// With a clan hall id above NO_CLAN_HALL the button opens that hall; otherwise it
				// opens the hall description screen.
				int clanHallId = GameState.currentUser.clan.clanHallId;
				if(clanHallId > ConstType.NO_CLAN_HALL)
				{
					ControlCollection.setOnClick(clanHouse, new IOpenClanHallClick(myClick, clanHallId, ConstType.CLAN_CLANHALL));
				}
				else
				{
					ControlCollection.setOnClick(clanHouse, new IOpenClanHallDescriptionClick(myClick, ConstType.CLAN_CLANHALL));
				}
				
				// Each update creates new handlers, so they always capture the current myClick.
				ControlCollection.setOnClick(sciences, new IOpenClanScienceClick(myClick, ConstType.CLANSENCE_CATEGORY, ConstType.SCIENCES_ALL));
				ControlCollection.setOnClick(rating, new IOpenRatingClanClick(myClick, ConstType.CLAN_RATING));
				ControlCollection.setOnClick(info, new IOpenClanInfoClick(myClick, ConstType.CLAN_CLAN_INFO));
				ControlCollection.setOnClick(statistics, new IOpenClanStatisticsClick(myClick, ConstType.CLAN_CLAN_STATISTICS));
				ControlCollection.setOnClick(news, new IOpenClanNewsClick(myClick, ConstType.CLAN_CLAN_NEWS));
				ControlCollection.setOnClick(clanlist, new IOpenClanListClick(myClick, ConstType.CLAN_CLANLIST));
				ControlCollection.setOnClick(publicPurse, new IOpenPublicPurseClick(myClick, ConstType.CLAN_CLAN_PUBLIC_PURSE));
				// The armies and help lists open on their first page.
				ControlCollection.setOnClick(armies, new IOpenClanAlliesAttacksClick(myClick, ConstType.PAGE_FIRST, ConstType.CLAN_CLAN_ALLIES_ATTACS));
				ControlCollection.setOnClick(help, new IOpenClanHelpClick(myClick, ConstType.PAGE_FIRST, ConstType.CLAN_CLAN_HELP));
				ControlCollection.setOnClick(meInClan, new IOpenClanMeClick(myClick, ConstType.CLAN_CLAN_ME));
			}
			else
			{
				// No-clan layout: the join button is shown with its click handler set to null, and
				// every other button is hidden.
				NGUITools.SetActive(joinClanButton, true);
				ControlCollection.setOnClick(joinClanButton, null);
				NGUITools.SetActive(groupAttack, false);
				NGUITools.SetActive(clanHouse, false);
				NGUITools.SetActive(sciences, false);
				NGUITools.SetActive(rating, false);
				NGUITools.SetActive(info, false);
				NGUITools.SetActive(statistics, false);
				NGUITools.SetActive(news, false);
				NGUITools.SetActive(achievements, false);
				NGUITools.SetActive(clanlist, false);
				NGUITools.SetActive(publicPurse, false);
				NGUITools.SetActive(armies, false);
				NGUITools.SetActive(help, false);
				NGUITools.SetActive(meInClan, false);
				NGUITools.SetActive(throne, false);
				NGUITools.SetActive(shop, false);
			}
		}
	}
}
