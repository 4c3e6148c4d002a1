/*
 * Supplies the game's interface text in two separate ways. initialize builds a static table for
 * each of the two locales by reading the Resources text asset "localization/strings_<locale>".
 * Each <string name="sid_N"> element in that XML becomes an entry from the number N to the
 * element's text. getStringByUid then reads from that table, using only the Russian one. Every
 * other public method takes no arguments and returns Localization.Get for one fixed key, so those
 * calls never touch the loaded table and do not depend on initialize. initialize must run before
 * getStringByUid, because until then the table field is null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace feudals2
{
	/// <summary>
	/// All members are static, so callers never need an instance. The only state is the strings
	/// table, and every caller shares it.
	/// </summary>
	public class TextConstants
	{
		/// <summary>
		/// The member is given the explicit value 3, so (int)FaqID.BUILDINGS_AND_RESEARCHES is 3,
		/// and casting 3 to FaqID yields this member.
		/// </summary>
		public enum FaqID { BUILDINGS_AND_RESEARCHES = 3 } // FAQ window page of rooms (FAQControl type 3)
		/// <summary>
		/// The locale code does two jobs: it is the outer key of strings and the suffix of the
		/// resource path. For example, "ru" loads "localization/strings_ru".
		/// </summary>
		public const string locale_RU = "ru";
		/// <summary>
		/// initialize loads this English code's table first, so the English table is already stored
		/// even if the Russian load that follows throws.
		/// </summary>
		public const string locale_EN = "en";
		
		/// <summary>
		/// The outer key is a locale code and the inner key is the number taken from a sid_ name.
		/// The field stays null until initialize runs. Each initialize call replaces it with a new
		/// table rather than merging into the old one.
		/// </summary>
		private static Dictionary<string, Dictionary<int, string>> strings;
		
		/// <summary>
		/// Loads the English table, then the Russian one, into a new dictionary. The field is
		/// assigned before either load. If the Russian load throws, strings is left holding only
		/// the English entry, and a later getStringByUid fails on the missing "ru" key with
		/// KeyNotFoundException.
		/// </summary>
		public static void initialize()
		{
			strings = new Dictionary<string, Dictionary<int, string>>();
			// Dictionary.Add throws on a repeated key, but that cannot happen here: the dictionary
			// was created one line earlier and the two locale codes differ.
			strings.Add(locale_EN, loadXML(locale_EN));
			strings.Add(locale_RU, loadXML(locale_RU));
		}
		
		/// <summary>
		/// Reads one locale's XML from Resources and maps each string element's numeric id to its
		/// text. Every call returns a new dictionary. An XML with no string elements gives an empty
		/// dictionary rather than an error.
		/// </summary>
		private static Dictionary<int, string> loadXML(string locale) {
			Dictionary<int, string> result = new Dictionary<int, string>();
			// Resources paths are relative to a Resources folder and carry no file extension, so
			// locale "en" gives "localization/strings_en".
			string path = "localization/strings_" + locale;
			
			// Resources.Load returns null when no asset exists at the path, and the cast passes
			// that null through. A missing file therefore shows up as a NullReferenceException on
			// textAsset.text two lines down. An asset of another type throws InvalidCastException
			// here.
			TextAsset textAsset = (TextAsset) Resources.Load(path);
			XmlDocument doc = new XmlDocument();
			// With no resolver, the parser does not fetch any external DTD or entity that the XML
			// refers to.
			doc.XmlResolver = null;
			// LoadXml throws XmlException when the text is not well-formed, and nothing is added
			// to result in that case.
			doc.LoadXml(textAsset.text);
			
			// GetElementsByTagName matches every element named string at any depth, in document
			// order, so nested string elements are read too.
			foreach(XmlNode node in doc.GetElementsByTagName("string")){
				// The id is the name attribute with every "sid_" removed, then parsed, so
				// name="sid_42" gives key 42. A missing name attribute throws
				// NullReferenceException. A non-numeric remainder throws FormatException, and a
				// value outside int range throws OverflowException. A repeated id throws
				// ArgumentException from Add. InnerText joins the text of all descendant nodes, so
				// tags inside the element are dropped and their text is kept.
				result.Add(int.Parse(node.Attributes["name"].Value.Replace("sid_", string.Empty)), node.InnerText);
			}
			return result;
		}
		
		/// <summary>
		/// Looks up an id in the Russian table only, whatever other locales are loaded. It returns
		/// the literal "Not found" for an absent id, for example uid 42 when the XML has no sid_42.
		/// It throws NullReferenceException if initialize has not run.
		/// </summary>
		private static string getStringByUid(int uid) {
			string locale = TextConstants.locale_RU;
			// The ContainsKey check guards the indexer below, which would throw
			// KeyNotFoundException for an absent id.
			if (!strings[locale].ContainsKey(uid)) {
				return "Not found";
			}
			return strings[locale][uid];
		}

		/// <summary>
		/// Like every method from here to the end of the class, this takes no arguments and passes
		/// a fixed string key to Localization.Get, returning the result unchanged. None of these
		/// methods read strings or need initialize to have run.
		/// </summary>
		public static string ABOUT()
		{
			return Localization.Get("ABOUT");
		}

		/// <summary>
		/// One of several ABOUT_ keys, alongside ABOUT_CLAN, ABOUT_DEFENCE, ABOUT_EXPLORE, ABOUT_ME
		/// and ABOUT_TRADE. Each has its own method because the key is a literal and is never built
		/// from a parameter.
		/// </summary>
		public static string ABOUT_ATTACK()
		{
			return Localization.Get("ABOUT_ATTACK");
		}

		public static string ABOUT_CLAN()
		{
			return Localization.Get("ABOUT_CLAN");
		}

		public static string ABOUT_DEFENCE()
		{
			return Localization.Get("ABOUT_DEFENCE");
		}

		public static string ABOUT_EXPLORE()
		{
			return Localization.Get("ABOUT_EXPLORE");
		}

		public static string ABOUT_ME()
		{
			return Localization.Get("ABOUT_ME");
		}

		public static string ABOUT_TRADE()
		{
			return Localization.Get("ABOUT_TRADE");
		}

		/// <summary>
		/// No state of its own is involved, so this can be called before or after initialize with
		/// the same result from this class's side.
		/// </summary>
		public static string ACADEMY_REQUIRED()
		{
			return Localization.Get("ACADEMY_REQUIRED");
		}

		/// <summary>
		/// Its key differs from ACCEL_HELP_TIMES below only by _DENY. The two are separate entries,
		/// so each literal must be kept exactly as written.
		/// </summary>
		public static string ACCEL_HELP_DENY_TIMES()
		{
			return Localization.Get("ACCEL_HELP_DENY_TIMES");
		}

		public static string ACCEL_HELP_TIMES()
		{
			return Localization.Get("ACCEL_HELP_TIMES");
		}

		public static string ACCELERATE()
		{
			return Localization.Get("ACCELERATE");
		}

		/// <summary>
		/// Nothing is cached in this class. Each call repeats the lookup, so the caller gets
		/// whatever Localization.Get returns at the moment of the call.
		/// </summary>
		public static string ACCELERATE_BUBBLE_TEXT()
		{
			return Localization.Get("ACCELERATE_BUBBLE_TEXT");
		}

		public static string ACCELERATION()
		{
			return Localization.Get("ACCELERATION");
		}

		/// <summary>
		/// The plural and the singular (ACCELERATION above) are separate keys. The class derives no
		/// word forms, so each form that is displayed needs its own entry and method.
		/// </summary>
		public static string ACCELERATIONS()
		{
			return Localization.Get("ACCELERATIONS");
		}

		public static string ACCEPT()
		{
			return Localization.Get("ACCEPT");
		}

		public static string ACCOMPLISH_MISSION()
		{
			return Localization.Get("ACCOMPLISH_MISSION");
		}

		/// <summary>
		/// Compare CHANGE_ACCOUNT further down: the same words in a different order make a
		/// different key, looked up independently of this one.
		/// </summary>
		public static string ACCOUNT_CHANGE()
		{
			return Localization.Get("ACCOUNT_CHANGE");
		}

		public static string ACHIEVED()
		{
			return Localization.Get("ACHIEVED");
		}

		public static string ACHIEVEMENT_POINTS_RECIEVED()
		{
			return Localization.Get("ACHIEVEMENT_POINTS_RECIEVED");
		}

		public static string ACHIEVEMENTS()
		{
			return Localization.Get("ACHIEVEMENTS");
		}

		/// <summary>
		/// The _UPPER suffix is only part of the key. This method changes no letters itself, so any
		/// casing comes from the stored entry.
		/// </summary>
		public static string ACTIONS_UPPER()
		{
			return Localization.Get("ACTIONS_UPPER");
		}

		public static string ACTIVATE()
		{
			return Localization.Get("ACTIVATE");
		}

		/// <summary>
		/// Takes no arguments, so anything the caller joins to the returned text is formatted by
		/// the caller, not here.
		/// </summary>
		public static string ACTIVATE_ALL_ROOM_BONUSES_FOR()
		{
			return Localization.Get("ACTIVATE_ALL_ROOM_BONUSES_FOR");
		}

		public static string ACTIVATE_FOR()
		{
			return Localization.Get("ACTIVATE_FOR");
		}

		public static string ACTIVATION()
		{
			return Localization.Get("ACTIVATION");
		}

		/// <summary>
		/// The key literal matches the method name, so a text search for ACTIVITY finds both the
		/// caller side and the lookup key.
		/// </summary>
		public static string ACTIVITY()
		{
			return Localization.Get("ACTIVITY");
		}

		public static string ADD()
		{
			return Localization.Get("ADD");
		}

		/// <summary>
		/// Another _UPPER key. It does not call ADD or uppercase any other entry; it is a lookup of
		/// its own.
		/// </summary>
		public static string ADD_NEWS_UPPER()
		{
			return Localization.Get("ADD_NEWS_UPPER");
		}

		public static string AFTER()
		{
			return Localization.Get("AFTER");
		}

		public static string ALIANCE()
		{
			return Localization.Get("ALIANCE");
		}

		/// <summary>
		/// The trailing underscore is part of the key. The method name copies the literal character
		/// for character, as with ATTACKER_ and LOSTS_.
		/// </summary>
		public static string ALIVED_()
		{
			return Localization.Get("ALIVED_");
		}

		public static string ALL_MARKS()
		{
			return Localization.Get("ALL_MARKS");
		}

		public static string ALLIES()
		{
			return Localization.Get("ALLIES");
		}

		/// <summary>
		/// A single key whose name joins two words. It is one lookup, not a combination of the
		/// ALLIES and ENEMY entries.
		/// </summary>
		public static string ALLIES_ENEMIES()
		{
			return Localization.Get("ALLIES_ENEMIES");
		}

		public static string ALLY()
		{
			return Localization.Get("ALLY");
		}

		public static string ALREADY_HAVE_LOGIN()
		{
			return Localization.Get("ALREADY_HAVE_LOGIN");
		}

		public static string ALREADY_REQUESTED()
		{
			return Localization.Get("ALREADY_REQUESTED");
		}

		public static string ARMIES()
		{
			return Localization.Get("ARMIES");
		}

		/// <summary>
		/// ARMY and ARMIES above are separate entries. No plural is formed in code, so each count
		/// form needs its own key.
		/// </summary>
		public static string ARMY()
		{
			return Localization.Get("ARMY");
		}

		public static string ARMY_CANCEL_CONFIRM()
		{
			return Localization.Get("ARMY_CANCEL_CONFIRM");
		}

		/// <summary>
		/// Like every accessor, this is a public static method returning a string, so callers use
		/// it directly as TextConstants.ARMY_DISTANCE_FAIL().
		/// </summary>
		public static string ARMY_DISTANCE_FAIL()
		{
			return Localization.Get("ARMY_DISTANCE_FAIL");
		}

		public static string ARMY_IN_CITY()
		{
			return Localization.Get("ARMY_IN_CITY");
		}

		public static string ARMY_INFO()
		{
			return Localization.Get("ARMY_INFO");
		}

		/// <summary>
		/// A near-twin of ARMY_MOVE, which is defined much later. The two keys are unrelated
		/// lookups, so a change to one entry leaves the other as it was.
		/// </summary>
		public static string ARMY_MOVEMENT()
		{
			return Localization.Get("ARMY_MOVEMENT");
		}

		public static string ARMY_UPKEEP()
		{
			return Localization.Get("ARMY_UPKEEP");
		}

		public static string ARTIFACTS()
		{
			return Localization.Get("ARTIFACTS");
		}

		public static string ASSIGN()
		{
			return Localization.Get("ASSIGN");
		}

		/// <summary>
		/// The digit 2 is part of the key literal, not an argument. AT_USER2 is fetched as one
		/// fixed string.
		/// </summary>
		public static string AT_USER2()
		{
			return Localization.Get("AT_USER2");
		}

		public static string ATTACK()
		{
			return Localization.Get("ATTACK");
		}

		/// <summary>
		/// The 2 suffix belongs to the key. There is no ATTACK_AURA accessor in this class, so
		/// nothing here links this key to an unnumbered one.
		/// </summary>
		public static string ATTACK_AURA2()
		{
			return Localization.Get("ATTACK_AURA2");
		}

		public static string ATTACK_BONUSES()
		{
			return Localization.Get("ATTACK_BONUSES");
		}

		/// <summary>
		/// _COLON only names the key. No colon is appended in code, so ATTACK_COLON and ATTACK
		/// differ only in what their stored entries hold.
		/// </summary>
		public static string ATTACK_COLON()
		{
			return Localization.Get("ATTACK_COLON");
		}

		public static string ATTACK_GLOBAL_ARMY()
		{
			return Localization.Get("ATTACK_GLOBAL_ARMY");
		}

		public static string ATTACK_GOAL()
		{
			return Localization.Get("ATTACK_GOAL");
		}

		public static string ATTACK_IS_UPGRADING()
		{
			return Localization.Get("ATTACK_IS_UPGRADING");
		}

		/// <summary>
		/// Changing the literal here changes which entry every caller of this method receives,
		/// while callers themselves stay untouched.
		/// </summary>
		public static string ATTACK_MEMBERS()
		{
			return Localization.Get("ATTACK_MEMBERS");
		}

		public static string ATTACK_POINTS()
		{
			return Localization.Get("ATTACK_POINTS");
		}

		/// <summary>
		/// The underscore ending is kept in the key, so "ATTACKER" without it would be a different
		/// lookup.
		/// </summary>
		public static string ATTACKER_()
		{
			return Localization.Get("ATTACKER_");
		}

		public static string ATTENTION()
		{
			return Localization.Get("ATTENTION");
		}

		public static string AUTHORIZATION()
		{
			return Localization.Get("AUTHORIZATION");
		}

		public static string AVALIABLE()
		{
			return Localization.Get("AVALIABLE");
		}

		public static string AWARDS()
		{
			return Localization.Get("AWARDS");
		}

		/// <summary>
		/// AWARDS1 and AWARDS above are separate keys. The trailing 1 is literal text and is not an
		/// index into a list.
		/// </summary>
		public static string AWARDS1()
		{
			return Localization.Get("AWARDS1");
		}

		public static string BANK_TITLE()
		{
			return Localization.Get("BANK_TITLE");
		}

		public static string BATTLE_DETAIL()
		{
			return Localization.Get("BATTLE_DETAIL");
		}

		/// <summary>
		/// The key ends in DETAILS2, while the neighbour BATTLE_DETAIL has neither the S nor the 2.
		/// Each literal must match its entry exactly.
		/// </summary>
		public static string BATTLE_DETAILS2()
		{
			return Localization.Get("BATTLE_DETAILS2");
		}

		public static string BEFORE()
		{
			return Localization.Get("BEFORE");
		}

		public static string BEST()
		{
			return Localization.Get("BEST");
		}

		/// <summary>
		/// One of a size series: SMALL_BAG, MIDDLE_BAG and BIG_BAG, plus the matching _BOX keys.
		/// Each size is its own key, so no size value is passed in.
		/// </summary>
		public static string BIG_BAG()
		{
			return Localization.Get("BIG_BAG");
		}

		public static string BIG_BOX()
		{
			return Localization.Get("BIG_BOX");
		}

		/// <summary>
		/// Colour-named keys (BLACK_, BLUE_, GREEN_, WHITE_ and YELLOW_STONE) each have a separate
		/// method, with the colour fixed in the literal.
		/// </summary>
		public static string BLACK_STONE()
		{
			return Localization.Get("BLACK_STONE");
		}

		public static string BLOOD()
		{
			return Localization.Get("BLOOD");
		}

		public static string BLUE_STONE()
		{
			return Localization.Get("BLUE_STONE");
		}

		public static string BONUS()
		{
			return Localization.Get("BONUS");
		}

		public static string BONUSES()
		{
			return Localization.Get("BONUSES");
		}

		/// <summary>
		/// Since every method follows the same one-line pattern, adding a new text means adding one
		/// more method of this shape with a new key literal.
		/// </summary>
		public static string BOOTY()
		{
			return Localization.Get("BOOTY");
		}

		public static string BOUGHT()
		{
			return Localization.Get("BOUGHT");
		}

		/// <summary>
		/// BUFFS_COLON and the later BUFFS are separate keys. Neither one is derived from the other
		/// in code.
		/// </summary>
		public static string BUFFS_COLON()
		{
			return Localization.Get("BUFFS_COLON");
		}

		public static string BUILD()
		{
			return Localization.Get("BUILD");
		}

		public static string BUILD_AGREGATOR()
		{
			return Localization.Get("BUILD_AGREGATOR ");
		}

		/// <summary>
		/// Several keys end in _FOR, such as BUILD_FOR, ACTIVATE_FOR and UPGRADE_FOR. The method
		/// takes no argument, so whatever follows the text is supplied by the caller.
		/// </summary>
		public static string BUILD_FOR()
		{
			return Localization.Get("BUILD_FOR");
		}

		public static string BUILD_FOR_RESOURCES()
		{
			return Localization.Get("BUILD_FOR_RESOURCES");
		}

		public static string BUILD_MINISTRIES()
		{
			return Localization.Get("BUILD_MINISTRIES");
		}

		public static string BUILD_ROOM()
		{
			return Localization.Get("BUILD_ROOM");
		}

		/// <summary>
		/// The return value is passed through as is. No trimming, formatting or null check is done
		/// in this class.
		/// </summary>
		public static string BUILD_TIME()
		{
			return Localization.Get("BUILD_TIME");
		}

		public static string BUILDING_ABSENT()
		{
			return Localization.Get("BUILDING_ABSENT");
		}

		/// <summary>
		/// A different key from BUILD_AGREGATOR above, although the names are close. Each method
		/// sends its own literal to Localization.Get.
		/// </summary>
		public static string BUILDING_AGGREGATOR()
		{
			return Localization.Get("BUILDING_AGGREGATOR");
		}

		public static string BUILDING_AND_SCIENCE()
		{
			return Localization.Get("BUILDING_AND_SCIENCE");
		}

		public static string BUILDING_IN_QUEUE()
		{
			return Localization.Get("BUILDING_IN_QUEUE");
		}

		public static string BUILDING_IS_BUILT()
		{
			return Localization.Get("BUILDING_IS_BUILT");
		}

		/// <summary>
		/// The key matches the method name exactly, so renaming the method alone does not change
		/// the lookup; only editing the literal does.
		/// </summary>
		public static string BUILDING_LEVEL()
		{
			return Localization.Get("BUILDING_LEVEL");
		}

		public static string BUILDING_LOADING_FINISHED()
		{
			return Localization.Get("BUILDING_LOADING_FINISHED");
		}

		public static string BUILDING_MAX_LEVEL()
		{
			return Localization.Get("BUILDING_MAX_LEVEL");
		}

		/// <summary>
		/// One of the many NAME keys (BUILDING_NAME, CITY_NAME, CLAN_NAME, USER_NAME and others).
		/// Each is fetched independently.
		/// </summary>
		public static string BUILDING_NAME()
		{
			return Localization.Get("BUILDING_NAME");
		}

		public static string BUILDING_NEXT_LEVEL()
		{
			return Localization.Get("BUILDING_NEXT_LEVEL");
		}

		public static string BUILDING_QUEUE_FILLED()
		{
			return Localization.Get("BUILDING_QUEUE_FILLED");
		}

		/// <summary>
		/// Compare ROOM_RESTRICTION_TEXT and SCIENCE_RESTRICTION_TEXT further down. The shared
		/// ending does not tie them together; they are three separate lookups.
		/// </summary>
		public static string BUILDING_RESTRICTION_TEXT()
		{
			return Localization.Get("BUILDING_RESTRICTION_TEXT");
		}

		public static string BUILDING_UPKEEP()
		{
			return Localization.Get("BUILDING_UPKEEP");
		}

		/// <summary>
		/// The trailing 1 is literal. BUILDING1 and BUILDINGS below are unrelated keys despite the
		/// similar spelling.
		/// </summary>
		public static string BUILDING1()
		{
			return Localization.Get("BUILDING1");
		}

		public static string BUILDINGS()
		{
			return Localization.Get("BUILDINGS");
		}

		public static string BUILDINGS_COUNT()
		{
			return Localization.Get("BUILDINGS_COUNT");
		}

		/// <summary>
		/// A short common key. Because the literal is passed verbatim, no namespace or prefix is
		/// added by this class to tell it apart from other BUY_ keys.
		/// </summary>
		public static string BUY()
		{
			return Localization.Get("BUY");
		}

		public static string BUY_ALL()
		{
			return Localization.Get("BUY_ALL");
		}

		public static string BUY_CRYSTALS()
		{
			return Localization.Get("BUY_CRYSTALS");
		}

		public static string BUY_LOCATION_NAME()
		{
			return Localization.Get("BUY_LOCATION_NAME");
		}

		/// <summary>
		/// BUY_RES and BUY_RESOURCES below are two keys. The shorter one is not expanded into the
		/// longer one in code.
		/// </summary>
		public static string BUY_RES()
		{
			return Localization.Get("BUY_RES");
		}

		public static string BUY_RESOURCES()
		{
			return Localization.Get("BUY_RESOURCES");
		}

		public static string BUY_SLOT()
		{
			return Localization.Get("BUY_SLOT");
		}

		public static string BUY_TREASURE()
		{
			return Localization.Get("BUY_TREASURE");
		}

		/// <summary>
		/// Separate from BUY above. The method does not uppercase BUY's entry but looks up its own
		/// key.
		/// </summary>
		public static string BUY_UPPER()
		{
			return Localization.Get("BUY_UPPER");
		}

		public static string BUYER()
		{
			return Localization.Get("BUYER");
		}

		public static string CANCEL()
		{
			return Localization.Get("CANCEL");
		}

		/// <summary>
		/// CANCEL and CANCEL_UPPER above are two lookups. Changing one stored entry never affects
		/// the other.
		/// </summary>
		public static string CANCEL_UPPER()
		{
			return Localization.Get("CANCEL_UPPER");
		}

		public static string CANT_CREATE_CITY()
		{
			return Localization.Get("CANT_CREATE_CITY");
		}

		public static string CANT_DESTROY_BUILDING()
		{
			return Localization.Get("CANT_DESTROY_BUILDING");
		}

		public static string CANT_SALE()
		{
			return Localization.Get("CANT_SALE");
		}

		public static string CANT_SEND_HERO()
		{
			return Localization.Get("CANT_SEND_HERO");
		}

		public static string CAPACITY()
		{
			return Localization.Get("CAPACITY");
		}

		public static string CAPACITY_COLON()
		{
			return Localization.Get("CAPACITY_COLON");
		}

		/// <summary>
		/// CAPACITY, CAPACITY_COLON and CAPACITY2 are three distinct keys, each reached only
		/// through its own method.
		/// </summary>
		public static string CAPACITY2()
		{
			return Localization.Get("CAPACITY2");
		}

		public static string CAPTURE()
		{
			return Localization.Get("CAPTURE");
		}

		public static string CAPTURE_UPPER()
		{
			return Localization.Get("CAPTURE_UPPER");
		}

		public static string CARRIAGE()
		{
			return Localization.Get("CARRIAGE");
		}

		/// <summary>
		/// The 2 inside CARRIAGE_COUNT2 is part of the key and is not a count. The method has no
		/// parameter to receive a number.
		/// </summary>
		public static string CARRIAGE_COUNT2()
		{
			return Localization.Get("CARRIAGE_COUNT2");
		}

		public static string CARRIAGES()
		{
			return Localization.Get("CARRIAGES");
		}

		public static string CARRIAGES_COLON()
		{
			return Localization.Get("CARRIAGES_COLON");
		}

		public static string CARRIAGES_IS_BUSY()
		{
			return Localization.Get("CARRIAGES_IS_BUSY");
		}

		public static string CASTLE()
		{
			return Localization.Get("CASTLE");
		}

		/// <summary>
		/// The first of the CATALOG_ keys. They share only a name prefix and the class has no
		/// grouping, so adding a catalog text means adding one more method.
		/// </summary>
		public static string CATALOG_ACCOMPLISH_CONDITIONS()
		{
			return Localization.Get("CATALOG_ACCOMPLISH_CONDITIONS");
		}

		public static string CATALOG_ACH_CONDITIONS()
		{
			return Localization.Get("CATALOG_ACH_CONDITIONS");
		}

		public static string CATALOG_ACH_REWARD()
		{
			return Localization.Get("CATALOG_ACH_REWARD");
		}

		public static string CATALOG_ACHTEVEMENTS()
		{
			return Localization.Get("CATALOG_ACHTEVEMENTS");
		}

		public static string CATALOG_AVATARS()
		{
			return Localization.Get("CATALOG_AVATARS");
		}

		public static string CATALOG_BONUSES()
		{
			return Localization.Get("CATALOG_BONUSES");
		}

		public static string CATALOG_BUILD_RESEARCH()
		{
			return Localization.Get("CATALOG_BUILD_RESEARCH");
		}

		/// <summary>
		/// Keys ending in _TREE (BUILDING_TREE, CLAN_SCIENCE_TREE, RESEARCH_TREE, ROOMS_BUILD_TREE,
		/// SCIENCE_TREE) are all separate literals.
		/// </summary>
		public static string CATALOG_BUILDING_TREE()
		{
			return Localization.Get("CATALOG_BUILDING_TREE");
		}

		public static string CATALOG_BUILDINGS()
		{
			return Localization.Get("CATALOG_BUILDINGS");
		}

		public static string CATALOG_CITY_CULTURE_LIST()
		{
			return Localization.Get("CATALOG_CITY_CULTURE_LIST");
		}

		public static string CATALOG_CLAN_ACH()
		{
			return Localization.Get("CATALOG_CLAN_ACH");
		}

		public static string CATALOG_CLAN_SCIENCE()
		{
			return Localization.Get("CATALOG_CLAN_SCIENCE");
		}

		public static string CATALOG_CLAN_SCIENCE_TREE()
		{
			return Localization.Get("CATALOG_CLAN_SCIENCE_TREE");
		}

		public static string CATALOG_CLANS()
		{
			return Localization.Get("CATALOG_CLANS");
		}

		/// <summary>
		/// Its key differs from FILL_WAREHOUSE further down only by the CATALOG_ prefix. The prefix
		/// makes it a different entry.
		/// </summary>
		public static string CATALOG_FILL_WAREHOUSE()
		{
			return Localization.Get("CATALOG_FILL_WAREHOUSE");
		}

		public static string CATALOG_FOR_GOLD()
		{
			return Localization.Get("CATALOG_FOR_GOLD");
		}

		public static string CATALOG_HEROES()
		{
			return Localization.Get("CATALOG_HEROES");
		}

		public static string CATALOG_MAP_COMPLEX()
		{
			return Localization.Get("CATALOG_MAP_COMPLEX");
		}

		public static string CATALOG_MAP_PIXEL()
		{
			return Localization.Get("CATALOG_MAP_PIXEL");
		}

		public static string CATALOG_MERCENARIES()
		{
			return Localization.Get("CATALOG_MERCENARIES");
		}

		public static string CATALOG_QUEST_CONDITIONS()
		{
			return Localization.Get("CATALOG_QUEST_CONDITIONS");
		}

		public static string CATALOG_QUEST_DEPENDS()
		{
			return Localization.Get("CATALOG_QUEST_DEPENDS");
		}

		/// <summary>
		/// Compare QUESTS and QUESTS2 elsewhere in the class. The CATALOG_ prefix keeps this lookup
		/// apart from both.
		/// </summary>
		public static string CATALOG_QUESTS()
		{
			return Localization.Get("CATALOG_QUESTS");
		}

		public static string CATALOG_RESEARCH()
		{
			return Localization.Get("CATALOG_RESEARCH");
		}

		public static string CATALOG_RESEARCH_COST()
		{
			return Localization.Get("CATALOG_RESEARCH_COST");
		}

		public static string CATALOG_RESEARCH_TREE()
		{
			return Localization.Get("CATALOG_RESEARCH_TREE");
		}

		public static string CATALOG_RESTRICTIONS()
		{
			return Localization.Get("CATALOG_RESTRICTIONS");
		}

		public static string CATALOG_ROOMS()
		{
			return Localization.Get("CATALOG_ROOMS");
		}

		/// <summary>
		/// A long key is still a single literal. No part of it is assembled at run time, so every
		/// character must match the entry.
		/// </summary>
		public static string CATALOG_ROOMS_BUILD_TREE()
		{
			return Localization.Get("CATALOG_ROOMS_BUILD_TREE");
		}

		public static string CATALOG_SCIENCE_TREE()
		{
			return Localization.Get("CATALOG_SCIENCE_TREE");
		}

		public static string CATALOG_SCIENCES()
		{
			return Localization.Get("CATALOG_SCIENCES");
		}

		public static string CATALOG_SUBSCRIPTIONS()
		{
			return Localization.Get("CATALOG_SUBSCRIPTIONS");
		}

		public static string CATALOG_TIMERS()
		{
			return Localization.Get("CATALOG_TIMERS");
		}

		public static string CATALOG_UNITS()
		{
			return Localization.Get("CATALOG_UNITS");
		}

		/// <summary>
		/// CATALOG_UPGRADES and UPGRADES are independent. Editing one entry leaves the other
		/// unchanged.
		/// </summary>
		public static string CATALOG_UPGRADES()
		{
			return Localization.Get("CATALOG_UPGRADES");
		}

		public static string CATEGORY_NAME()
		{
			return Localization.Get("CATEGORY_NAME");
		}

		public static string CAVALRY_TEXT()
		{
			return Localization.Get("CAVALRY_TEXT");
		}

		/// <summary>
		/// A base key. The many CHANGE_ keys that follow are not built from it; each is passed
		/// whole.
		/// </summary>
		public static string CHANGE()
		{
			return Localization.Get("CHANGE");
		}

		public static string CHANGE_ACCOUNT()
		{
			return Localization.Get("CHANGE_ACCOUNT");
		}

		public static string CHANGE_ADVERT()
		{
			return Localization.Get("CHANGE_ADVERT");
		}

		public static string CHANGE_DESCRIPTION()
		{
			return Localization.Get("CHANGE_DESCRIPTION");
		}

		public static string CHANGE_LIMIT()
		{
			return Localization.Get("CHANGE_LIMIT");
		}

		public static string CHANGE_NAME_CITY()
		{
			return Localization.Get("CHANGE_NAME_CITY");
		}

		/// <summary>
		/// The method has no parameters, so no password or other user value ever passes through it.
		/// </summary>
		public static string CHANGE_PASSWORD()
		{
			return Localization.Get("CHANGE_PASSWORD");
		}

		public static string CHANGE_PASSWORD_SUCCESS()
		{
			return Localization.Get("CHANGE_PASSWORD_SUCCESS");
		}

		public static string CHANGE_PROFILE_NAME()
		{
			return Localization.Get("CHANGE_PROFILE_NAME");
		}

		public static string CHANGE_SERVER()
		{
			return Localization.Get("CHANGE_SERVER");
		}

		public static string CHANGE_TITLE()
		{
			return Localization.Get("CHANGE_TITLE");
		}

		public static string CHANGE_TREASURER()
		{
			return Localization.Get("CHANGE_TREASURER");
		}

		/// <summary>
		/// Returns only the key's text. Whether a chat is empty is decided by the caller before
		/// calling this.
		/// </summary>
		public static string CHAT_EMPTY()
		{
			return Localization.Get("CHAT_EMPTY");
		}

		public static string CITY()
		{
			return Localization.Get("CITY");
		}

		public static string CITY_DESTROY()
		{
			return Localization.Get("CITY_DESTROY");
		}

		public static string CITY_ID()
		{
			return Localization.Get("CITY_ID");
		}

		/// <summary>
		/// Called for text only; it starts no loading itself and has no side effects in this class.
		/// </summary>
		public static string CITY_LOADING()
		{
			return Localization.Get("CITY_LOADING");
		}

		public static string CITY_NAME()
		{
			return Localization.Get("CITY_NAME");
		}

		public static string CITY_POPULATION()
		{
			return Localization.Get("CITY_POPULATION");
		}

		public static string CITY_PROFILE()
		{
			return Localization.Get("CITY_PROFILE");
		}

		public static string CITY_RENAME()
		{
			return Localization.Get("CITY_RENAME");
		}

		public static string CITY_SETTINGS()
		{
			return Localization.Get("CITY_SETTINGS");
		}

		public static string CITY_TELEPORT()
		{
			return Localization.Get("CITY_TELEPORT");
		}

		/// <summary>
		/// The key is spelled CITYES, exactly as the method name. A lookup of "CITIES" would be a
		/// different key.
		/// </summary>
		public static string CITYES()
		{
			return Localization.Get("CITYES");
		}

		public static string CLAN()
		{
			return Localization.Get("CLAN");
		}

		/// <summary>
		/// Compare CATALOG_CLAN_ACH and CLAN_ACHIEVEMENTS: different literals, so different
		/// entries.
		/// </summary>
		public static string CLAN_ACHIEVEMENTS()
		{
			return Localization.Get("CLAN_ACHIEVEMENTS");
		}

		public static string CLAN_ALREADY_EXISTS()
		{
			return Localization.Get("CLAN_ALREADY_EXISTS");
		}

		public static string CLAN_ALREADY_HAVE()
		{
			return Localization.Get("CLAN_ALREADY_HAVE");
		}

		public static string CLAN_ARMIES()
		{
			return Localization.Get("CLAN_ARMIES");
		}

		/// <summary>
		/// The _TIMES ending is literal. No number of times is passed in, since the method takes no
		/// arguments.
		/// </summary>
		public static string CLAN_ATTACK_TIMES()
		{
			return Localization.Get("CLAN_ATTACK_TIMES");
		}

		public static string CLAN_BENEFIT()
		{
			return Localization.Get("CLAN_BENEFIT");
		}

		public static string CLAN_CHAT()
		{
			return Localization.Get("CLAN_CHAT");
		}

		public static string CLAN_COLUMN()
		{
			return Localization.Get("CLAN_COLUMN");
		}

		public static string CLAN_CREATION()
		{
			return Localization.Get("CLAN_CREATION");
		}

		public static string CLAN_DISBAND()
		{
			return Localization.Get("CLAN_DISBAND");
		}

		/// <summary>
		/// CLAN_DISBAND, CLAN_DISBAND_CONFIRM and CLAN_DISBAND_SUCCESS are three keys. This method
		/// fetches only the middle one.
		/// </summary>
		public static string CLAN_DISBAND_CONFIRM()
		{
			return Localization.Get("CLAN_DISBAND_CONFIRM");
		}

		public static string CLAN_DISBAND_SUCCESS()
		{
			return Localization.Get("CLAN_DISBAND_SUCCESS");
		}

		public static string CLAN_GIVE_LEADERSHIP()
		{
			return Localization.Get("CLAN_GIVE_LEADERSHIP");
		}

		/// <summary>
		/// The _UPPER variant has its own entry. CLAN_GIVE_LEADERSHIP and CLAN_GIVE_LEADERSHIP_NL
		/// later are separate lookups.
		/// </summary>
		public static string CLAN_GIVE_LEADERSHIP_UPPER()
		{
			return Localization.Get("CLAN_GIVE_LEADERSHIP_UPPER");
		}

		public static string CLAN_HALL_UPGRADE()
		{
			return Localization.Get("CLAN_HALL_UPGRADE");
		}

		public static string CLAN_HELP()
		{
			return Localization.Get("CLAN_HELP");
		}

		public static string CLAN_HOUSE()
		{
			return Localization.Get("CLAN_HOUSE");
		}

		public static string CLAN_INFO()
		{
			return Localization.Get("CLAN_INFO");
		}

		public static string CLAN_INPUT_NAME()
		{
			return Localization.Get("CLAN_INPUT_NAME");
		}

		/// <summary>
		/// Nothing here checks a member count. The method returns text only, and any condition
		/// belongs to the caller.
		/// </summary>
		public static string CLAN_IS_FULL()
		{
			return Localization.Get("CLAN_IS_FULL");
		}

		public static string CLAN_LEADER()
		{
			return Localization.Get("CLAN_LEADER");
		}

		public static string CLAN_LEADER_SEND_MSG()
		{
			return Localization.Get("CLAN_LEADER_SEND_MSG");
		}

		/// <summary>
		/// The 2 is part of the key. There is no CLAN_LEVEL accessor without it in this class.
		/// </summary>
		public static string CLAN_LEVEL2()
		{
			return Localization.Get("CLAN_LEVEL2");
		}

		public static string CLAN_LIST()
		{
			return Localization.Get("CLAN_LIST");
		}

		public static string CLAN_MEMBERS()
		{
			return Localization.Get("CLAN_MEMBERS");
		}

		public static string CLAN_NAME()
		{
			return Localization.Get("CLAN_NAME");
		}

		/// <summary>
		/// The literal keeps the name's wording exactly, CLAN_NAME_IS_EXISTS. The near-synonym
		/// CLAN_ALREADY_EXISTS above is a separate key.
		/// </summary>
		public static string CLAN_NAME_IS_EXISTS()
		{
			return Localization.Get("CLAN_NAME_IS_EXISTS");
		}

		public static string CLAN_NEWS()
		{
			return Localization.Get("CLAN_NEWS");
		}

		public static string CLAN_NOT_FOUND()
		{
			return Localization.Get("CLAN_NOT_FOUND");
		}

		public static string CLAN_PROFILE()
		{
			return Localization.Get("CLAN_PROFILE");
		}

		public static string CLAN_RENAME()
		{
			return Localization.Get("CLAN_RENAME");
		}

		public static string CLAN_RENAME_SUCCESS()
		{
			return Localization.Get("CLAN_RENAME_SUCCESS");
		}

		/// <summary>
		/// CLAN_RENAME, CLAN_RENAME_SUCCESS and CLAN_RENAME_UPPER are independent entries fetched
		/// by three methods.
		/// </summary>
		public static string CLAN_RENAME_UPPER()
		{
			return Localization.Get("CLAN_RENAME_UPPER");
		}

		public static string CLAN_SCIENCES()
		{
			return Localization.Get("CLAN_SCIENCES");
		}

		public static string CLAN_SETTINGS()
		{
			return Localization.Get("CLAN_SETTINGS");
		}

		public static string CLAN_SHOP()
		{
			return Localization.Get("CLAN_SHOP");
		}

		public static string CLAN_THRONE()
		{
			return Localization.Get("CLAN_THRONE");
		}

		public static string CLANHALL_INFO()
		{
			return Localization.Get("CLANHALL_INFO");
		}

		/// <summary>
		/// A single unbroken key. CLANLEADERSHIP has no underscore, unlike CLAN_GIVE_LEADERSHIP, so
		/// the two never collide.
		/// </summary>
		public static string CLANLEADERSHIP_GIVEN_SUCCESS()
		{
			return Localization.Get("CLANLEADERSHIP_GIVEN_SUCCESS");
		}

		/// <summary>
		/// CLANLIST and CLAN_LIST above differ only by an underscore, which is enough to make them
		/// separate keys.
		/// </summary>
		public static string CLANLIST()
		{
			return Localization.Get("CLANLIST");
		}

		public static string CLOSE()
		{
			return Localization.Get("CLOSE");
		}

		public static string COINS()
		{
			return Localization.Get("COINS");
		}

		public static string COLONIES()
		{
			return Localization.Get("COLONIES");
		}

		public static string COMEBACK()
		{
			return Localization.Get("COMEBACK");
		}

		/// <summary>
		/// COMEBACK_TO does not call COMEBACK; each method passes its own full key.
		/// </summary>
		public static string COMEBACK_TO()
		{
			return Localization.Get("COMEBACK_TO");
		}

		public static string COMMODITY()
		{
			return Localization.Get("COMMODITY");
		}

		public static string COMPANION_NAME()
		{
			return Localization.Get("COMPANION_NAME");
		}

		public static string COMPLETE_BUILDING()
		{
			return Localization.Get("COMPLETE_BUILDING");
		}

		public static string CONFIRM()
		{
			return Localization.Get("CONFIRM");
		}

		/// <summary>
		/// The _RES ending is literal text in the key, as in BUY_RES and NOT_ENOUGH_RES.
		/// </summary>
		public static string CONFIRM_BUY_RES()
		{
			return Localization.Get("CONFIRM_BUY_RES");
		}

		public static string CONFIRM_COMPLETE()
		{
			return Localization.Get("CONFIRM_COMPLETE");
		}

		public static string CONFIRM_DESTROY_BUILDING()
		{
			return Localization.Get("CONFIRM_DESTROY_BUILDING");
		}

		public static string CONFIRM_EXIT()
		{
			return Localization.Get("CONFIRM_EXIT");
		}

		/// <summary>
		/// CONFIRM, CONFIRM_QUESTION and CONFIRM_TEXT are separate lookups. The method picks one by
		/// its fixed literal.
		/// </summary>
		public static string CONFIRM_QUESTION()
		{
			return Localization.Get("CONFIRM_QUESTION");
		}

		public static string CONFIRM_TEXT()
		{
			return Localization.Get("CONFIRM_TEXT");
		}

		public static string CONGRATULATIONS()
		{
			return Localization.Get("CONGRATULATIONS");
		}

		public static string CONSTRUCTION()
		{
			return Localization.Get("CONSTRUCTION");
		}

		public static string CONSTRUCTOR()
		{
			return Localization.Get("CONSTRUCTOR");
		}

		public static string CONTENTS_COLON()
		{
			return Localization.Get("CONTENTS_COLON");
		}

		public static string CONTINUE()
		{
			return Localization.Get("CONTINUE");
		}

		/// <summary>
		/// No report id is passed; the method takes no input and always requests the same key.
		/// </summary>
		public static string CONTROL_REPORT_ID()
		{
			return Localization.Get("CONTROL_REPORT_ID");
		}

		public static string COORDINATES()
		{
			return Localization.Get("COORDINATES");
		}

		/// <summary>
		/// Keys ending in _COLUMN (CLAN_COLUMN, COORDINATES_COLUMN, CULTURE_COLUMN) are each
		/// distinct from their base words.
		/// </summary>
		public static string COORDINATES_COLUMN()
		{
			return Localization.Get("COORDINATES_COLUMN");
		}

		public static string CORRESPOND_WITH()
		{
			return Localization.Get("CORRESPOND_WITH");
		}

		public static string COST()
		{
			return Localization.Get("COST");
		}

		public static string COUNT()
		{
			return Localization.Get("COUNT");
		}

		/// <summary>
		/// The key is fixed. Whatever count the caller has is not seen here and must be combined
		/// with the result by the caller.
		/// </summary>
		public static string COUNT_TO_SEND_ARMY()
		{
			return Localization.Get("COUNT_TO_SEND_ARMY");
		}

		public static string COUNTS()
		{
			return Localization.Get("COUNTS");
		}

		public static string CREATE()
		{
			return Localization.Get("CREATE");
		}

		public static string CREATE_CITY()
		{
			return Localization.Get("CREATE_CITY");
		}

		/// <summary>
		/// Returns text only. No time is computed or formatted in this class.
		/// </summary>
		public static string CREATE_TIME()
		{
			return Localization.Get("CREATE_TIME");
		}

		public static string CRYSTALS()
		{
			return Localization.Get("CRYSTALS");
		}

		public static string CULTURE()
		{
			return Localization.Get("CULTURE");
		}

		public static string CULTURE_COLUMN()
		{
			return Localization.Get("CULTURE_COLUMN");
		}

		public static string CURRENT_PROFILE_NAME()
		{
			return Localization.Get("CURRENT_PROFILE_NAME");
		}

		/// <summary>
		/// DAILY_BONUS, DAILY_BONUS_DESC and DAILY_BONUS_TEXT are three entries, each reached
		/// through its own method.
		/// </summary>
		public static string DAILY_BONUS()
		{
			return Localization.Get("DAILY_BONUS");
		}

		public static string DAILY_BONUS_DESC()
		{
			return Localization.Get("DAILY_BONUS_DESC");
		}

		public static string DAILY_BONUS_TEXT()
		{
			return Localization.Get("DAILY_BONUS_TEXT");
		}

		/// <summary>
		/// The DASH_ prefix and the trailing 2 are both part of the key literal and carry no
		/// meaning inside this code.
		/// </summary>
		public static string DASH_ATTACK_POINTS_NEED2()
		{
			return Localization.Get("DASH_ATTACK_POINTS_NEED2");
		}

		/// <summary>
		/// One of four DASH_FROM_ keys (ARCHERS, CAVALRY, INFANTRY, WIZARDS). There is no parameter
		/// to choose among them, so the caller calls the matching method.
		/// </summary>
		public static string DASH_FROM_ARCHERS()
		{
			return Localization.Get("DASH_FROM_ARCHERS");
		}

		public static string DASH_FROM_CAVALRY()
		{
			return Localization.Get("DASH_FROM_CAVALRY");
		}

		public static string DASH_FROM_INFANTRY()
		{
			return Localization.Get("DASH_FROM_INFANTRY");
		}

		public static string DASH_FROM_WIZARDS()
		{
			return Localization.Get("DASH_FROM_WIZARDS");
		}

		public static string DASH_TIME_NEED2()
		{
			return Localization.Get("DASH_TIME_NEED2");
		}

		public static string DAY()
		{
			return Localization.Get("DAY");
		}

		/// <summary>
		/// DAY_1 to DAY_5 each have their own key and method. The digit is not an argument, so
		/// picking a day means calling the method for that number.
		/// </summary>
		public static string DAY_1()
		{
			return Localization.Get("DAY_1");
		}

		public static string DAY_2()
		{
			return Localization.Get("DAY_2");
		}

		public static string DAY_3()
		{
			return Localization.Get("DAY_3");
		}

		public static string DAY_4()
		{
			return Localization.Get("DAY_4");
		}

		/// <summary>
		/// The last of the numbered DAY_ keys. No DAY_6 exists here, so a sixth day would need a
		/// new key and method.
		/// </summary>
		public static string DAY_5()
		{
			return Localization.Get("DAY_5");
		}

		public static string DAY_GIVE_RESOURCE_LIMIT2()
		{
			return Localization.Get("DAY_GIVE_RESOURCE_LIMIT2");
		}

		public static string DAYS()
		{
			return Localization.Get("DAYS");
		}

		public static string DAYS_REDUCTION()
		{
			return Localization.Get("DAYS_REDUCTION");
		}

		/// <summary>
		/// DAY, DAYS and DAYS2 are separate keys. No word form is chosen in code from a number.
		/// </summary>
		public static string DAYS2()
		{
			return Localization.Get("DAYS2");
		}

		public static string DEFENCE()
		{
			return Localization.Get("DEFENCE");
		}

		/// <summary>
		/// The 2 belongs to the key. No DEFENCE_BONUS accessor exists here to pair it with.
		/// </summary>
		public static string DEFENCE_BONUS2()
		{
			return Localization.Get("DEFENCE_BONUS2");
		}

		public static string DEFENCE_COLON()
		{
			return Localization.Get("DEFENCE_COLON");
		}

		public static string DEFENCE_FROM_COLON()
		{
			return Localization.Get("DEFENCE_FROM_COLON");
		}

		public static string DEFENCE_IS_UPGRADING()
		{
			return Localization.Get("DEFENCE_IS_UPGRADING");
		}

		public static string DEFENCER()
		{
			return Localization.Get("DEFENCER");
		}

		/// <summary>
		/// Spelled DEFENSE, unlike the DEFENCE_ keys around it. The lookup matches the literal
		/// exactly, so the two spellings are different keys.
		/// </summary>
		public static string DEFENSE_AURA2()
		{
			return Localization.Get("DEFENSE_AURA2");
		}

		public static string DELETE_NEWS()
		{
			return Localization.Get("DELETE_NEWS");
		}

		public static string DENY_UPPER()
		{
			return Localization.Get("DENY_UPPER");
		}

		public static string DESCRITPION()
		{
			return Localization.Get("DESCRITPION");
		}

		public static string DESTROY()
		{
			return Localization.Get("DESTROY");
		}

		public static string DESTROY_BUILDING()
		{
			return Localization.Get("DESTROY_BUILDING");
		}

		public static string DESTROY_COST()
		{
			return Localization.Get("DESTROY_COST");
		}

		public static string DESTROYED()
		{
			return Localization.Get("DESTROYED");
		}

		/// <summary>
		/// DESTROYED, DESTROYED1 and DESTROYED2 are three keys. The digits are literal and are not
		/// chosen from any count.
		/// </summary>
		public static string DESTROYED1()
		{
			return Localization.Get("DESTROYED1");
		}

		public static string DESTROYED2()
		{
			return Localization.Get("DESTROYED2");
		}

		public static string DETAIL()
		{
			return Localization.Get("DETAIL");
		}

		public static string DEVELOPMENT()
		{
			return Localization.Get("DEVELOPMENT");
		}

		public static string DIALOG_DELETED()
		{
			return Localization.Get("DIALOG_DELETED");
		}

		/// <summary>
		/// Takes no user name, so the name shown alongside this text is added by the caller.
		/// </summary>
		public static string DIALOG_WITH()
		{
			return Localization.Get("DIALOG_WITH");
		}

		public static string DIALOGS()
		{
			return Localization.Get("DIALOGS");
		}

		public static string DIG()
		{
			return Localization.Get("DIG");
		}

		public static string DIPLOMACY()
		{
			return Localization.Get("DIPLOMACY");
		}

		public static string DISBAND_CLAN()
		{
			return Localization.Get("DISBAND_CLAN");
		}

		public static string DISSOLVE()
		{
			return Localization.Get("DISSOLVE");
		}

		/// <summary>
		/// DISTRIBUTION_TEXT and DISTRIBUTION_TITLE below differ only in the last word, and each
		/// has its own entry.
		/// </summary>
		public static string DISTRIBUTION_TEXT()
		{
			return Localization.Get("DISTRIBUTION_TEXT");
		}

		public static string DISTRIBUTION_TITLE()
		{
			return Localization.Get("DISTRIBUTION_TITLE");
		}

		public static string DISTRIBUTIONS()
		{
			return Localization.Get("DISTRIBUTIONS");
		}

		public static string DONT_WORKS()
		{
			return Localization.Get("DONT_WORKS");
		}

		public static string EDIT()
		{
			return Localization.Get("EDIT");
		}

		public static string EFFECTS()
		{
			return Localization.Get("EFFECTS");
		}

		public static string EMAIL()
		{
			return Localization.Get("EMAIL");
		}

		/// <summary>
		/// EMAILCONFIRM has no underscore, so it is a different key from any EMAIL_ name; the
		/// separate EMAIL key above is unrelated.
		/// </summary>
		public static string EMAILCONFIRM()
		{
			return Localization.Get("EMAILCONFIRM");
		}

		public static string EMPTY()
		{
			return Localization.Get("EMPTY");
		}

		/// <summary>
		/// The method does not test any string for emptiness. It only fetches the key's text.
		/// </summary>
		public static string EMPTY_STRING_IS_NOT_ALLOWED()
		{
			return Localization.Get("EMPTY_STRING_IS_NOT_ALLOWED");
		}

		public static string ENEMY()
		{
			return Localization.Get("ENEMY");
		}

		public static string ENEMYES()
		{
			return Localization.Get("ENEMYES");
		}

		public static string ENOUGH()
		{
			return Localization.Get("ENOUGH");
		}

		public static string ENOUGH_RESOURCES_WILL_BE()
		{
			return Localization.Get("ENOUGH_RESOURCES_WILL_BE");
		}

		public static string ENTER()
		{
			return Localization.Get("ENTER");
		}

		public static string ENTER_CLAN_NAME()
		{
			return Localization.Get("ENTER_CLAN_NAME");
		}

		/// <summary>
		/// ENTER_LOGIN_ANGLE and ENTER_PASS_ANGLE share the _ANGLE ending only in their key names;
		/// nothing in this class links them.
		/// </summary>
		public static string ENTER_LOGIN_ANGLE()
		{
			return Localization.Get("ENTER_LOGIN_ANGLE");
		}

		public static string ENTER_NEW_CLAN_NAME()
		{
			return Localization.Get("ENTER_NEW_CLAN_NAME");
		}

		public static string ENTER_NEW_PASSWORD()
		{
			return Localization.Get("ENTER_NEW_PASSWORD");
		}

		public static string ENTER_OLD_PASSWORD()
		{
			return Localization.Get("ENTER_OLD_PASSWORD");
		}

		public static string ENTER_PASS_ANGLE()
		{
			return Localization.Get("ENTER_PASS_ANGLE");
		}

		public static string ENTER_THE_CITY()
		{
			return Localization.Get("ENTER_THE_CITY");
		}

		public static string ENTER_TITLE()
		{
			return Localization.Get("ENTER_TITLE");
		}

		/// <summary>
		/// A plain key fetched like the rest. The class throws nothing of its own here.
		/// </summary>
		public static string ERROR()
		{
			return Localization.Get("ERROR");
		}

		public static string ESTIMATE()
		{
			return Localization.Get("ESTIMATE");
		}

		public static string EXCELLENT()
		{
			return Localization.Get("EXCELLENT");
		}

		public static string EXCHANGE()
		{
			return Localization.Get("EXCHANGE");
		}

		public static string EXCHANGE_FOR()
		{
			return Localization.Get("EXCHANGE_FOR");
		}

		public static string EXCLUDE()
		{
			return Localization.Get("EXCLUDE");
		}

		public static string EXCLUDE_FROM_CLAN()
		{
			return Localization.Get("EXCLUDE_FROM_CLAN");
		}

		/// <summary>
		/// The 2 suffix is part of the key. No time value is passed or formatted.
		/// </summary>
		public static string EXIST_TIME2()
		{
			return Localization.Get("EXIST_TIME2");
		}

		public static string EXISTS()
		{
			return Localization.Get("EXISTS");
		}

		/// <summary>
		/// EXPLICATION_ keys (NOT_ENOUGH_CRYSTALS, TELEPORT) are separate from the
		/// NOT_ENOUGH_CRYSTALS key itself.
		/// </summary>
		public static string EXPLICATION_NOT_ENOUGH_CRYSTALS()
		{
			return Localization.Get("EXPLICATION_NOT_ENOUGH_CRYSTALS");
		}

		public static string EXPLICATION_TELEPORT()
		{
			return Localization.Get("EXPLICATION_TELEPORT");
		}

		public static string EXPLORE()
		{
			return Localization.Get("EXPLORE");
		}

		public static string EXPLORE_FOR()
		{
			return Localization.Get("EXPLORE_FOR");
		}

		public static string EXPORT()
		{
			return Localization.Get("EXPORT");
		}

		/// <summary>
		/// A fixed lookup. The method makes no decision about queues or payment.
		/// </summary>
		public static string EXTEND_QUEUE_FOR_MONEY()
		{
			return Localization.Get("EXTEND_QUEUE_FOR_MONEY");
		}

		public static string FAQ()
		{
			return Localization.Get("FAQ");
		}

		public static string FARM()
		{
			return Localization.Get("FARM");
		}

		public static string FEMALE()
		{
			return Localization.Get("FEMALE");
		}

		/// <summary>
		/// FIELD and FIELDS below are two keys; the plural is not formed in code.
		/// </summary>
		public static string FIELD()
		{
			return Localization.Get("FIELD");
		}

		public static string FIELDS()
		{
			return Localization.Get("FIELDS");
		}

		public static string FILL_WAREHOUSE()
		{
			return Localization.Get("FILL_WAREHOUSE");
		}

		public static string FINALIZE_TEXT()
		{
			return Localization.Get("FINALIZE_TEXT");
		}

		public static string FIND_ON_MAP()
		{
			return Localization.Get("FIND_ON_MAP");
		}

		public static string FOOD()
		{
			return Localization.Get("FOOD");
		}

		public static string FOR()
		{
			return Localization.Get("FOR");
		}

		public static string FOR_GOLD()
		{
			return Localization.Get("FOR_GOLD");
		}

		public static string FOR_REAL_MONEY()
		{
			return Localization.Get("FOR_REAL_MONEY");
		}

		/// <summary>
		/// FOR_REAL_MONEY and FOR_REAL_MONEY_UPPER are fetched independently. Neither is converted
		/// from the other.
		/// </summary>
		public static string FOR_REAL_MONEY_UPPER()
		{
			return Localization.Get("FOR_REAL_MONEY_UPPER");
		}

		public static string FOR_RESOURCES()
		{
			return Localization.Get("FOR_RESOURCES");
		}

		public static string FOR_RESOURCES_UPPER()
		{
			return Localization.Get("FOR_RESOURCES_UPPER");
		}

		/// <summary>
		/// The key literal matches the method name character for character, FORGOUT_PASS, so a
		/// lookup for another spelling would miss it.
		/// </summary>
		public static string FORGOUT_PASS()
		{
			return Localization.Get("FORGOUT_PASS");
		}

		public static string FOUND()
		{
			return Localization.Get("FOUND");
		}

		public static string FOUND_CAMP()
		{
			return Localization.Get("FOUND_CAMP");
		}

		public static string FOUND_CITY()
		{
			return Localization.Get("FOUND_CITY");
		}

		public static string FOUND_UPPER()
		{
			return Localization.Get("FOUND_UPPER");
		}

		/// <summary>
		/// Like the other _COLON keys, any colon is part of the stored text, not added by this
		/// method.
		/// </summary>
		public static string FREE_CARTS_COLON()
		{
			return Localization.Get("FREE_CARTS_COLON");
		}

		public static string FRIENDS()
		{
			return Localization.Get("FRIENDS");
		}

		public static string FROM()
		{
			return Localization.Get("FROM");
		}

		public static string FROM_CASTLE()
		{
			return Localization.Get("FROM_CASTLE");
		}

		/// <summary>
		/// One of four FROM_THE_ keys (ARCHERS, CAVALRY, INFANTRY, MAGES), each with a fixed
		/// literal and its own method.
		/// </summary>
		public static string FROM_THE_ARCHERS()
		{
			return Localization.Get("FROM_THE_ARCHERS");
		}

		public static string FROM_THE_CAVALRY()
		{
			return Localization.Get("FROM_THE_CAVALRY");
		}

		public static string FROM_THE_INFANTRY()
		{
			return Localization.Get("FROM_THE_INFANTRY");
		}

		public static string FROM_THE_MAGES()
		{
			return Localization.Get("FROM_THE_MAGES");
		}

		public static string FROM_USER()
		{
			return Localization.Get("FROM_USER");
		}

		public static string GENDER()
		{
			return Localization.Get("GENDER");
		}

		public static string GENERAL()
		{
			return Localization.Get("GENERAL");
		}

		/// <summary>
		/// The trailing 2 is literal. GET_FROM_PUBLIC_PURSE3 later in the class is a separate key
		/// again.
		/// </summary>
		public static string GET_FROM_PUBLIC_PURSE2()
		{
			return Localization.Get("GET_FROM_PUBLIC_PURSE2");
		}

		public static string GO_ON_VACATION()
		{
			return Localization.Get("GO_ON_VACATION");
		}

		public static string GOT()
		{
			return Localization.Get("GOT");
		}

		public static string GREEN_STONE()
		{
			return Localization.Get("GREEN_STONE");
		}

		public static string GREENHOUSE()
		{
			return Localization.Get("GREENHOUSE");
		}

		public static string GROUP_ATTACK()
		{
			return Localization.Get("GROUP_ATTACK");
		}

		/// <summary>
		/// The first of the GUI_BUTTON_TEXT_ keys. The shared prefix is only naming, and each is
		/// looked up on its own.
		/// </summary>
		public static string GUI_BUTTON_TEXT_ACHIEVEMENTS()
		{
			return Localization.Get("GUI_BUTTON_TEXT_ACHIEVEMENTS");
		}

		public static string GUI_BUTTON_TEXT_HIDE()
		{
			return Localization.Get("GUI_BUTTON_TEXT_HIDE");
		}

		/// <summary>
		/// MUTE_OFF and MUTE_ON below are two keys. No flag chooses between them here, so the
		/// caller calls whichever it needs.
		/// </summary>
		public static string GUI_BUTTON_TEXT_MUTE_OFF()
		{
			return Localization.Get("GUI_BUTTON_TEXT_MUTE_OFF");
		}

		public static string GUI_BUTTON_TEXT_MUTE_ON()
		{
			return Localization.Get("GUI_BUTTON_TEXT_MUTE_ON");
		}

		public static string GUI_BUTTON_TEXT_SCREENSHOT()
		{
			return Localization.Get("GUI_BUTTON_TEXT_SCREENSHOT");
		}

		public static string GUI_BUTTON_TEXT_SHOW()
		{
			return Localization.Get("GUI_BUTTON_TEXT_SHOW");
		}

		public static string GUILD()
		{
			return Localization.Get("GUILD");
		}

		public static string HAS_TEXT()
		{
			return Localization.Get("HAS_TEXT");
		}

		/// <summary>
		/// HAVE2 has no unnumbered twin in this class, and the 2 is not an argument.
		/// </summary>
		public static string HAVE2()
		{
			return Localization.Get("HAVE2");
		}

		public static string HEAL_ALL_UPPER()
		{
			return Localization.Get("HEAL_ALL_UPPER");
		}

		public static string HEAL_UPPER()
		{
			return Localization.Get("HEAL_UPPER");
		}

		public static string HEALTH()
		{
			return Localization.Get("HEALTH");
		}

		/// <summary>
		/// HEALTH and HEALTH_COLON are separate entries fetched by separate methods.
		/// </summary>
		public static string HEALTH_COLON()
		{
			return Localization.Get("HEALTH_COLON");
		}

		public static string HELP_ALL_UPPER()
		{
			return Localization.Get("HELP_ALL_UPPER");
		}

		public static string HERO_HIRING_IS_GOING()
		{
			return Localization.Get("HERO_HIRING_IS_GOING");
		}

		public static string HERO_PARAMETERS_COLON()
		{
			return Localization.Get("HERO_PARAMETERS_COLON");
		}

		public static string HEROLD()
		{
			return Localization.Get("HEROLD");
		}

		public static string HIRE_TIME()
		{
			return Localization.Get("HIRE_TIME");
		}

		public static string HOUR()
		{
			return Localization.Get("HOUR");
		}

		/// <summary>
		/// Returns text only. The class holds no timer state.
		/// </summary>
		public static string HOURGLASS()
		{
			return Localization.Get("HOURGLASS");
		}

		public static string HOURS()
		{
			return Localization.Get("HOURS");
		}

		/// <summary>
		/// HOUR, HOURS and HOURS2 are three keys. No plural rule is applied in code.
		/// </summary>
		public static string HOURS2()
		{
			return Localization.Get("HOURS2");
		}

		public static string IMPORT()
		{
			return Localization.Get("IMPORT");
		}

		/// <summary>
		/// A two-letter key passed verbatim, with no prefix or locale added by this class.
		/// </summary>
		public static string IN()
		{
			return Localization.Get("IN");
		}

		public static string IN_CAMPAIGN()
		{
			return Localization.Get("IN_CAMPAIGN");
		}

		public static string IN_HOUR()
		{
			return Localization.Get("IN_HOUR");
		}

		public static string INBOX()
		{
			return Localization.Get("INBOX");
		}

		public static string INCREASE()
		{
			return Localization.Get("INCREASE");
		}

		/// <summary>
		/// INCREASE_ATTACK_ON and INCREASE_DEFENCE_ON below are parallel keys. No amount is passed
		/// to either.
		/// </summary>
		public static string INCREASE_ATTACK_ON()
		{
			return Localization.Get("INCREASE_ATTACK_ON");
		}

		public static string INCREASE_DEFENCE_ON()
		{
			return Localization.Get("INCREASE_DEFENCE_ON");
		}

		public static string INFANTRY_TEXT()
		{
			return Localization.Get("INFANTRY_TEXT");
		}

		public static string INFO()
		{
			return Localization.Get("INFO");
		}

		public static string INFO_BUILDING()
		{
			return Localization.Get("INFO_BUILDING");
		}

		public static string INFO_TEXT()
		{
			return Localization.Get("INFO_TEXT");
		}

		public static string INFORMATION()
		{
			return Localization.Get("INFORMATION");
		}

		public static string INFRASTRUCTURE()
		{
			return Localization.Get("INFRASTRUCTURE");
		}

		public static string INPUT_NAME()
		{
			return Localization.Get("INPUT_NAME");
		}

		/// <summary>
		/// Performs no coordinate check. It only returns the text for its key.
		/// </summary>
		public static string INVALID_COORDINATES()
		{
			return Localization.Get("INVALID_COORDINATES");
		}

		public static string INVENTORY()
		{
			return Localization.Get("INVENTORY");
		}

		public static string INVITE()
		{
			return Localization.Get("INVITE");
		}

		public static string INVITE_FRIEND()
		{
			return Localization.Get("INVITE_FRIEND");
		}

		public static string INVITE_TO_CLAN()
		{
			return Localization.Get("INVITE_TO_CLAN");
		}

		/// <summary>
		/// INVITE_TO_CLAN and INVITE_TO_CLAN2 are two entries. The 2 is part of the literal.
		/// </summary>
		public static string INVITE_TO_CLAN2()
		{
			return Localization.Get("INVITE_TO_CLAN2");
		}

		public static string INVITES()
		{
			return Localization.Get("INVITES");
		}

		public static string IRON()
		{
			return Localization.Get("IRON");
		}

		public static string IRON_MINE()
		{
			return Localization.Get("IRON_MINE");
		}

		/// <summary>
		/// A fixed negative phrasing held in one key. It is not produced by negating any other
		/// entry.
		/// </summary>
		public static string IS_NOT_STUDIED()
		{
			return Localization.Get("IS_NOT_STUDIED");
		}

		public static string JOIN()
		{
			return Localization.Get("JOIN");
		}

		public static string JOIN_TO_CLAN()
		{
			return Localization.Get("JOIN_TO_CLAN");
		}

		public static string KICK()
		{
			return Localization.Get("KICK");
		}

		public static string KILLED()
		{
			return Localization.Get("KILLED");
		}

		/// <summary>
		/// KILLED and KILLED2 are separate keys. The digit does not select anything at run time.
		/// </summary>
		public static string KILLED2()
		{
			return Localization.Get("KILLED2");
		}

		public static string LAST()
		{
			return Localization.Get("LAST");
		}

		public static string LEADER()
		{
			return Localization.Get("LEADER");
		}

		public static string LEAVE()
		{
			return Localization.Get("LEAVE");
		}

		public static string LEAVE_CLAN()
		{
			return Localization.Get("LEAVE_CLAN");
		}

		/// <summary>
		/// LEAVE_CLAN and LEAVE_CLAN_UPPER are independent. The method does not transform
		/// LEAVE_CLAN's text.
		/// </summary>
		public static string LEAVE_CLAN_UPPER()
		{
			return Localization.Get("LEAVE_CLAN_UPPER");
		}

		public static string LEVEL()
		{
			return Localization.Get("LEVEL");
		}

		public static string LEVEL_COLON()
		{
			return Localization.Get("LEVEL_COLON");
		}

		public static string LIMIT()
		{
			return Localization.Get("LIMIT");
		}

		/// <summary>
		/// Performs no loading of its own; it only fetches the key's text.
		/// </summary>
		public static string LOAD_MORE()
		{
			return Localization.Get("LOAD_MORE");
		}

		public static string LOADING()
		{
			return Localization.Get("LOADING");
		}

		public static string LOCATION_BUY_COMPLETE()
		{
			return Localization.Get("LOCATION_BUY_COMPLETE");
		}

		public static string LOGIN()
		{
			return Localization.Get("LOGIN");
		}

		public static string LOGIN_COLON()
		{
			return Localization.Get("LOGIN_COLON");
		}

		public static string LOSE()
		{
			return Localization.Get("LOSE");
		}

		public static string LOSER()
		{
			return Localization.Get("LOSER");
		}

		public static string LOSES()
		{
			return Localization.Get("LOSES");
		}

		/// <summary>
		/// Another key ending in an underscore. The underscore must stay, or the lookup becomes a
		/// different key.
		/// </summary>
		public static string LOSTS_()
		{
			return Localization.Get("LOSTS_");
		}

		public static string LOT_CREATE()
		{
			return Localization.Get("LOT_CREATE");
		}

		public static string LOT_EXIST_COLON()
		{
			return Localization.Get("LOT_EXIST_COLON");
		}

		public static string LOT_SEARCH()
		{
			return Localization.Get("LOT_SEARCH");
		}

		public static string LOTERY()
		{
			return Localization.Get("LOTERY");
		}

		/// <summary>
		/// A short key fetched whole. LVL_CAPITAL below is a separate entry, not a suffix added to
		/// this one.
		/// </summary>
		public static string LVL()
		{
			return Localization.Get("LVL");
		}

		public static string LVL_CAPITAL()
		{
			return Localization.Get("LVL_CAPITAL");
		}

		public static string MAIL()
		{
			return Localization.Get("MAIL");
		}

		public static string MAIL_LIST()
		{
			return Localization.Get("MAIL_LIST");
		}

		public static string MAIN()
		{
			return Localization.Get("MAIN");
		}

		public static string MAIN_CHAT()
		{
			return Localization.Get("MAIN_CHAT");
		}

		/// <summary>
		/// A long key passed as one literal. Its words are not checked against any level in this
		/// class.
		/// </summary>
		public static string MAINHOUSE_LEVEL_IS_LOW_FOR_NEW_CITY()
		{
			return Localization.Get("MAINHOUSE_LEVEL_IS_LOW_FOR_NEW_CITY");
		}

		public static string MAKE_FREE()
		{
			return Localization.Get("MAKE_FREE");
		}

		public static string MAKE_LOT()
		{
			return Localization.Get("MAKE_LOT");
		}

		public static string MAKE_LOT_UPPER()
		{
			return Localization.Get("MAKE_LOT_UPPER");
		}

		public static string MALE()
		{
			return Localization.Get("MALE");
		}

		public static string MAP()
		{
			return Localization.Get("MAP");
		}

		public static string MARK()
		{
			return Localization.Get("MARK");
		}

		public static string MARKETPLACE()
		{
			return Localization.Get("MARKETPLACE");
		}

		public static string MASSACRE()
		{
			return Localization.Get("MASSACRE");
		}

		/// <summary>
		/// MAX_BRACKETS and MINUS_BRACKETS share only the _BRACKETS ending in their names; each has
		/// its own entry.
		/// </summary>
		public static string MAX_BRACKETS()
		{
			return Localization.Get("MAX_BRACKETS");
		}

		public static string ME_IN_CLAN()
		{
			return Localization.Get("ME_IN_CLAN");
		}

		/// <summary>
		/// ME_IN_CLAN and ME_IN_CLAN2 are two keys. Callers choose which one by calling the
		/// matching method.
		/// </summary>
		public static string ME_IN_CLAN2()
		{
			return Localization.Get("ME_IN_CLAN2");
		}

		public static string MECHANIC_TEXT()
		{
			return Localization.Get("MECHANIC_TEXT");
		}

		public static string MERCENARIES()
		{
			return Localization.Get("MERCENARIES");
		}

		public static string MESSAGE()
		{
			return Localization.Get("MESSAGE");
		}

		public static string MESSAGE_DELETED()
		{
			return Localization.Get("MESSAGE_DELETED");
		}

		public static string MESSAGE_LOW_LENGTH()
		{
			return Localization.Get("MESSAGE_LOW_LENGTH");
		}

		public static string MESSAGE_TEXT()
		{
			return Localization.Get("MESSAGE_TEXT");
		}

		public static string MESSAGE_TO_CLAN_LEADER_UPPER()
		{
			return Localization.Get("MESSAGE_TO_CLAN_LEADER_UPPER");
		}

		/// <summary>
		/// The middle size of the BAG series between SMALL_BAG and BIG_BAG, fetched on its own.
		/// </summary>
		public static string MIDDLE_BAG()
		{
			return Localization.Get("MIDDLE_BAG");
		}

		public static string MIDDLE_BOX()
		{
			return Localization.Get("MIDDLE_BOX");
		}

		public static string MILITARY_CAMP()
		{
			return Localization.Get("MILITARY_CAMP");
		}

		public static string MILL()
		{
			return Localization.Get("MILL");
		}

		public static string MINISTER2()
		{
			return Localization.Get("MINISTER2");
		}

		public static string MINISTRY()
		{
			return Localization.Get("MINISTRY");
		}

		/// <summary>
		/// Returns only the key's text. No number is placed in it here.
		/// </summary>
		public static string MINUS_BRACKETS()
		{
			return Localization.Get("MINUS_BRACKETS");
		}

		public static string MINUTS()
		{
			return Localization.Get("MINUTS");
		}

		public static string MISSION_TYPE_PLUNDER()
		{
			return Localization.Get("MISSION_TYPE_PLUNDER");
		}

		public static string MORE()
		{
			return Localization.Get("MORE");
		}

		public static string MOVE()
		{
			return Localization.Get("MOVE");
		}

		/// <summary>
		/// MOVE_TIME2 has no unnumbered twin in this class. The digit is literal.
		/// </summary>
		public static string MOVE_TIME2()
		{
			return Localization.Get("MOVE_TIME2");
		}

		public static string MOVE_TO()
		{
			return Localization.Get("MOVE_TO");
		}

		/// <summary>
		/// MOVE_TO and MOVE_TO_LOWER are separate keys. The method lowercases nothing itself.
		/// </summary>
		public static string MOVE_TO_LOWER()
		{
			return Localization.Get("MOVE_TO_LOWER");
		}

		public static string MY_ARMY2()
		{
			return Localization.Get("MY_ARMY2");
		}

		public static string MY_LOTS()
		{
			return Localization.Get("MY_LOTS");
		}

		public static string MY_OFFER()
		{
			return Localization.Get("MY_OFFER");
		}

		public static string NAME()
		{
			return Localization.Get("NAME");
		}

		public static string NAVIGATION_TEXT()
		{
			return Localization.Get("NAVIGATION_TEXT");
		}

		public static string NEED_BUILD_CASTLE()
		{
			return Localization.Get("NEED_BUILD_CASTLE");
		}

		public static string NEED_MORE()
		{
			return Localization.Get("NEED_MORE");
		}

		/// <summary>
		/// Returns text only. No version check is made in this class.
		/// </summary>
		public static string NEED_UPDATE_APK()
		{
			return Localization.Get("NEED_UPDATE_APK");
		}

		public static string NEED2()
		{
			return Localization.Get("NEED2");
		}

		public static string NEW_GAME_SERVER()
		{
			return Localization.Get("NEW_GAME_SERVER");
		}

		public static string NEW_MAIL()
		{
			return Localization.Get("NEW_MAIL");
		}

		public static string NEWS()
		{
			return Localization.Get("NEWS");
		}

		public static string NEXT()
		{
			return Localization.Get("NEXT");
		}

		public static string NEXT_LEVEL()
		{
			return Localization.Get("NEXT_LEVEL");
		}

		public static string NO()
		{
			return Localization.Get("NO");
		}

		/// <summary>
		/// The literal is used exactly as the method name spells it.
		/// </summary>
		public static string NO_DEANON()
		{
			return Localization.Get("NO_DEANON");
		}

		public static string NO_INTERNET()
		{
			return Localization.Get("NO_INTERNET");
		}

		public static string NO_SQUAD()
		{
			return Localization.Get("NO_SQUAD");
		}

		public static string NOT_ACHIEVED()
		{
			return Localization.Get("NOT_ACHIEVED");
		}

		public static string NOT_ACTIVE()
		{
			return Localization.Get("NOT_ACTIVE");
		}

		public static string NOT_ASSIGNED()
		{
			return Localization.Get("NOT_ASSIGNED");
		}

		public static string NOT_AVALIABLE()
		{
			return Localization.Get("NOT_AVALIABLE");
		}

		/// <summary>
		/// NOT_ENOUGH_ keys differ in their endings (CRYSTALS, CULTURE, GOLD, RES, RESOURCES and
		/// more). Each ending is a separate lookup.
		/// </summary>
		public static string NOT_ENOUGH_CRYSTALS()
		{
			return Localization.Get("NOT_ENOUGH_CRYSTALS");
		}

		public static string NOT_ENOUGH_CULTURE()
		{
			return Localization.Get("NOT_ENOUGH_CULTURE");
		}

		public static string NOT_ENOUGH_GOLD()
		{
			return Localization.Get("NOT_ENOUGH_GOLD");
		}

		public static string NOT_ENOUGH_RES()
		{
			return Localization.Get("NOT_ENOUGH_RES");
		}

		public static string NOT_ENOUGH_RES_FOR_CITY()
		{
			return Localization.Get("NOT_ENOUGH_RES_FOR_CITY");
		}

		public static string NOT_ENOUGH_RESOURCES()
		{
			return Localization.Get("NOT_ENOUGH_RESOURCES");
		}

		public static string NOT_ENOUGH_RESOURCES_FOR_UPGRADE()
		{
			return Localization.Get("NOT_ENOUGH_RESOURCES_FOR_UPGRADE");
		}

		/// <summary>
		/// The _SC ending is literal, so this key differs from NOT_ENOUGH_RESOURCES_FOR_UPGRADE
		/// just above.
		/// </summary>
		public static string NOT_ENOUGH_RESOURCES_FOR_UPGRADE_SC()
		{
			return Localization.Get("NOT_ENOUGH_RESOURCES_FOR_UPGRADE_SC");
		}

		public static string NOT_ENOUGH_RESOURCES_SC()
		{
			return Localization.Get("NOT_ENOUGH_RESOURCES_SC");
		}

		/// <summary>
		/// Spelled RESOURSE in both the method name and the key. Since the match is exact,
		/// NOT_ENOUGH_RESOURSE and NOT_ENOUGH_RESOURCES are different entries.
		/// </summary>
		public static string NOT_ENOUGH_RESOURSE()
		{
			return Localization.Get("NOT_ENOUGH_RESOURSE");
		}

		public static string NOT_ENOUGH_SETTLERS()
		{
			return Localization.Get("NOT_ENOUGH_SETTLERS");
		}

		public static string NOT_ENOUGH_SLOTS()
		{
			return Localization.Get("NOT_ENOUGH_SLOTS");
		}

		public static string NOT_EQUAL_EMAIL()
		{
			return Localization.Get("NOT_EQUAL_EMAIL");
		}

		public static string NOT_READ()
		{
			return Localization.Get("NOT_READ");
		}

		public static string NOT_REALIZED()
		{
			return Localization.Get("NOT_REALIZED");
		}

		public static string NOT_SCOUT()
		{
			return Localization.Get("NOT_SCOUT");
		}

		/// <summary>
		/// A short key. No number is passed to it or formatted by it.
		/// </summary>
		public static string NUM()
		{
			return Localization.Get("NUM");
		}

		public static string OBJECT()
		{
			return Localization.Get("OBJECT");
		}

		public static string OF_EVIL()
		{
			return Localization.Get("OF_EVIL");
		}

		public static string OF_GOLD()
		{
			return Localization.Get("OF_GOLD");
		}

		public static string OF_HONOR_POINTS()
		{
			return Localization.Get("OF_HONOR_POINTS");
		}

		public static string OFFICER()
		{
			return Localization.Get("OFFICER");
		}

		/// <summary>
		/// A two-letter key. Like the others, it is sent to Localization.Get unchanged.
		/// </summary>
		public static string OK()
		{
			return Localization.Get("OK");
		}

		public static string ONLINE()
		{
			return Localization.Get("ONLINE");
		}

		public static string OPEN()
		{
			return Localization.Get("OPEN");
		}

		public static string OPEN_CLOSE_CLAN_UPPER()
		{
			return Localization.Get("OPEN_CLOSE_CLAN_UPPER");
		}

		public static string OPEN_UPPER()
		{
			return Localization.Get("OPEN_UPPER");
		}

		public static string ORGANIZE_TOURNAMENT()
		{
			return Localization.Get("ORGANIZE_TOURNAMENT");
		}

		public static string OTHER()
		{
			return Localization.Get("OTHER");
		}

		public static string OUTBOX()
		{
			return Localization.Get("OUTBOX");
		}

		/// <summary>
		/// The _POSTFIX ending is part of the key name. The method returns the entry without
		/// joining it to anything.
		/// </summary>
		public static string OV_POSTFIX()
		{
			return Localization.Get("OV_POSTFIX");
		}

		public static string OWNER()
		{
			return Localization.Get("OWNER");
		}

		public static string OWNER_PROFILE()
		{
			return Localization.Get("OWNER_PROFILE");
		}

		/// <summary>
		/// OWNER, OWNER_PROFILE and OWNER2 are separate keys, each with its own method.
		/// </summary>
		public static string OWNER2()
		{
			return Localization.Get("OWNER2");
		}

		public static string PARTICIPANTS()
		{
			return Localization.Get("PARTICIPANTS");
		}

		public static string PARTICIPANTS2()
		{
			return Localization.Get("PARTICIPANTS2");
		}

		public static string PASS_COLON()
		{
			return Localization.Get("PASS_COLON");
		}

		public static string PAYED()
		{
			return Localization.Get("PAYED");
		}

		public static string PERMANENTLY()
		{
			return Localization.Get("PERMANENTLY");
		}

		/// <summary>
		/// The key is spelled PIRAMIDE, matching the method name exactly.
		/// </summary>
		public static string PIRAMIDE()
		{
			return Localization.Get("PIRAMIDE");
		}

		public static string PLAY()
		{
			return Localization.Get("PLAY");
		}

		public static string PLAYERS()
		{
			return Localization.Get("PLAYERS");
		}

		/// <summary>
		/// The literal POINTOV is distinct from POINTS below; each has its own entry.
		/// </summary>
		public static string POINTOV()
		{
			return Localization.Get("POINTOV");
		}

		public static string POINTS()
		{
			return Localization.Get("POINTS");
		}

		public static string POPULATION()
		{
			return Localization.Get("POPULATION");
		}

		public static string POST()
		{
			return Localization.Get("POST");
		}

		public static string PREMIUM()
		{
			return Localization.Get("PREMIUM");
		}

		public static string PREMIUM_BONUS()
		{
			return Localization.Get("PREMIUM_BONUS");
		}

		/// <summary>
		/// PREMIUM_ITEMS_COUNT and the later PREMIUM_ITEMS_COUNT_HAVE are two keys. No count is
		/// passed to either.
		/// </summary>
		public static string PREMIUM_ITEMS_COUNT()
		{
			return Localization.Get("PREMIUM_ITEMS_COUNT");
		}

		public static string PRICE()
		{
			return Localization.Get("PRICE");
		}

		public static string PRICE_FOR_ONE()
		{
			return Localization.Get("PRICE_FOR_ONE");
		}

		public static string PROD_DISABLE_EXCHANGE()
		{
			return Localization.Get("PROD_DISABLE_EXCHANGE");
		}

		public static string PRODUCTION()
		{
			return Localization.Get("PRODUCTION");
		}

		public static string PRODUCTIVITY()
		{
			return Localization.Get("PRODUCTIVITY");
		}

		public static string PROFILE()
		{
			return Localization.Get("PROFILE");
		}

		public static string PROFILE_SETTINGS()
		{
			return Localization.Get("PROFILE_SETTINGS");
		}

		/// <summary>
		/// The first of the PROGRESS_TEXT_ keys. Each variant after it has a distinct suffix and a
		/// separate lookup.
		/// </summary>
		public static string PROGRESS_TEXT_ARMY()
		{
			return Localization.Get("PROGRESS_TEXT_ARMY");
		}

		/// <summary>
		/// The _FREE variant of PROGRESS_TEXT_ARMY is its own key. Choosing between the two is up
		/// to the caller.
		/// </summary>
		public static string PROGRESS_TEXT_ARMY_FREE()
		{
			return Localization.Get("PROGRESS_TEXT_ARMY_FREE");
		}

		public static string PROGRESS_TEXT_BUILD_BUILDING()
		{
			return Localization.Get("PROGRESS_TEXT_BUILD_BUILDING");
		}

		public static string PROGRESS_TEXT_BUILD_FREE()
		{
			return Localization.Get("PROGRESS_TEXT_BUILD_FREE");
		}

		public static string PROGRESS_TEXT_BUILD_ROOM()
		{
			return Localization.Get("PROGRESS_TEXT_BUILD_ROOM");
		}

		/// <summary>
		/// PROGRESS_TEXT_MOVEMENT_ keys differ only in their last word (ATTACK, COMEBACK, DEFENCE,
		/// PLUNDER and others). The method names the full key.
		/// </summary>
		public static string PROGRESS_TEXT_MOVEMENT_ATTACK()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_ATTACK");
		}

		public static string PROGRESS_TEXT_MOVEMENT_COMEBACK()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_COMEBACK");
		}

		public static string PROGRESS_TEXT_MOVEMENT_CREATE_CITY()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_CREATE_CITY");
		}

		public static string PROGRESS_TEXT_MOVEMENT_DANGEROUS()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_DANGEROUS");
		}

		/// <summary>
		/// This key is longer than PROGRESS_TEXT_MOVEMENT_DANGEROUS just above, so the two are
		/// separate entries.
		/// </summary>
		public static string PROGRESS_TEXT_MOVEMENT_DANGEROUS_PLUNDER()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_DANGEROUS_PLUNDER");
		}

		public static string PROGRESS_TEXT_MOVEMENT_DEFENCE()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_DEFENCE");
		}

		public static string PROGRESS_TEXT_MOVEMENT_FREE()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_FREE");
		}

		public static string PROGRESS_TEXT_MOVEMENT_PLUNDER()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_PLUNDER");
		}

		public static string PROGRESS_TEXT_MOVEMENT_REINFORCEMENT()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_REINFORCEMENT");
		}

		public static string PROGRESS_TEXT_MOVEMENT_SCOUT()
		{
			return Localization.Get("PROGRESS_TEXT_MOVEMENT_SCOUT");
		}

		public static string PROGRESS_TEXT_SCIENCE()
		{
			return Localization.Get("PROGRESS_TEXT_SCIENCE");
		}

		public static string PROGRESS_TEXT_SCIENCE_FREE()
		{
			return Localization.Get("PROGRESS_TEXT_SCIENCE_FREE");
		}

		/// <summary>
		/// The last PROGRESS_TEXT_ key in alphabetical order. The later PROGRESS_TEXT_CARNAGE_ keys
		/// sit near the end of the class, out of that order.
		/// </summary>
		public static string PROGRESS_TEXT_UPGRADE()
		{
			return Localization.Get("PROGRESS_TEXT_UPGRADE");
		}

		public static string PROLONG()
		{
			return Localization.Get("PROLONG");
		}

		public static string PROLONG_UPPER()
		{
			return Localization.Get("PROLONG_UPPER");
		}

		public static string PUBLIC_PURSE_RESOURCES()
		{
			return Localization.Get("PUBLIC_PURSE_RESOURCES");
		}

		/// <summary>
		/// A three-letter key. PVE and PVP below differ by a single letter and are separate
		/// lookups.
		/// </summary>
		public static string PVE()
		{
			return Localization.Get("PVE");
		}

		public static string PVP()
		{
			return Localization.Get("PVP");
		}

		public static string QUEST_POINTS()
		{
			return Localization.Get("QUEST_POINTS");
		}

		/// <summary>
		/// The first of the QUESTION_ keys. They share a prefix only, and each fetches one fixed
		/// entry.
		/// </summary>
		public static string QUESTION_ATTACK()
		{
			return Localization.Get("QUESTION_ATTACK");
		}

		public static string QUESTION_BUILD()
		{
			return Localization.Get("QUESTION_BUILD");
		}

		public static string QUESTION_BUILD_MORE_WAREHOUSE()
		{
			return Localization.Get("QUESTION_BUILD_MORE_WAREHOUSE");
		}

		public static string QUESTION_BUY_MORE_GOLD()
		{
			return Localization.Get("QUESTION_BUY_MORE_GOLD");
		}

		public static string QUESTION_BUY_MORE_RESOURCES()
		{
			return Localization.Get("QUESTION_BUY_MORE_RESOURCES");
		}

		public static string QUESTION_CHANGE_SERVER()
		{
			return Localization.Get("QUESTION_CHANGE_SERVER");
		}

		public static string QUESTION_CONNECTION_RESTORED()
		{
			return Localization.Get("QUESTION_CONNECTION_RESTORED");
		}

		public static string QUESTION_DEFENCE()
		{
			return Localization.Get("QUESTION_DEFENCE");
		}

		public static string QUESTION_ESTIMATE_APP()
		{
			return Localization.Get("QUESTION_ESTIMATE_APP");
		}

		/// <summary>
		/// Extends QUESTION_ESTIMATE_APP with _FOR_GOLD, which makes it a separate key rather than
		/// a variant chosen in code.
		/// </summary>
		public static string QUESTION_ESTIMATE_APP_FOR_GOLD()
		{
			return Localization.Get("QUESTION_ESTIMATE_APP_FOR_GOLD");
		}

		public static string QUESTION_EXCHANGE_RESOURCES()
		{
			return Localization.Get("QUESTION_EXCHANGE_RESOURCES");
		}

		public static string QUESTION_FILLWAREHOUSE()
		{
			return Localization.Get("QUESTION_FILLWAREHOUSE");
		}

		public static string QUESTION_LEAVE_CLAN()
		{
			return Localization.Get("QUESTION_LEAVE_CLAN");
		}

		public static string QUESTION_NEW_ACHIEVEMENT()
		{
			return Localization.Get("QUESTION_NEW_ACHIEVEMENT");
		}

		public static string QUESTION_NOT_CONNECTED()
		{
			return Localization.Get("QUESTION_NOT_CONNECTED");
		}

		public static string QUESTION_SOCIAL()
		{
			return Localization.Get("QUESTION_SOCIAL");
		}

		/// <summary>
		/// Takes no time value. Whatever remaining time is shown with this text is supplied by the
		/// caller.
		/// </summary>
		public static string QUESTION_SUBSCRIPTION_TIME_REMAIN()
		{
			return Localization.Get("QUESTION_SUBSCRIPTION_TIME_REMAIN");
		}

		public static string QUESTION_TIME_BONUS_TIME_REMAIN()
		{
			return Localization.Get("QUESTION_TIME_BONUS_TIME_REMAIN");
		}

		public static string QUESTS()
		{
			return Localization.Get("QUESTS");
		}

		public static string QUICK_EXCHANGE()
		{
			return Localization.Get("QUICK_EXCHANGE");
		}

		public static string QUIT()
		{
			return Localization.Get("QUIT");
		}

		public static string RANDOM_COORDS()
		{
			return Localization.Get("RANDOM_COORDS");
		}

		public static string RANK()
		{
			return Localization.Get("RANK");
		}

		/// <summary>
		/// RANK_DOWN and RANK_UP below are a pair of independent keys.
		/// </summary>
		public static string RANK_DOWN()
		{
			return Localization.Get("RANK_DOWN");
		}

		public static string RANK_UP()
		{
			return Localization.Get("RANK_UP");
		}

		public static string RATING()
		{
			return Localization.Get("RATING");
		}

		public static string RATINGS()
		{
			return Localization.Get("RATINGS");
		}

		public static string RECEIVED()
		{
			return Localization.Get("RECEIVED");
		}

		public static string RECIPIENT_COLON()
		{
			return Localization.Get("RECIPIENT_COLON");
		}

		/// <summary>
		/// RECOMMENDED_QUEST2 and the later RECOMMENDED_QUEST are two keys, distinct only by the
		/// trailing 2.
		/// </summary>
		public static string RECOMMENDED_QUEST2()
		{
			return Localization.Get("RECOMMENDED_QUEST2");
		}

		public static string RECONNOITER_TITLE()
		{
			return Localization.Get("RECONNOITER_TITLE");
		}

		/// <summary>
		/// RECONNOITRE_ keys end in ATTACK, CASTLE, DATA, DEF, RES and SCIENCE. Each ending is
		/// fixed in its own method.
		/// </summary>
		public static string RECONNOITRE_ATTACK()
		{
			return Localization.Get("RECONNOITRE_ATTACK");
		}

		public static string RECONNOITRE_CASTLE()
		{
			return Localization.Get("RECONNOITRE_CASTLE");
		}

		public static string RECONNOITRE_DATA()
		{
			return Localization.Get("RECONNOITRE_DATA");
		}

		public static string RECONNOITRE_DEF()
		{
			return Localization.Get("RECONNOITRE_DEF");
		}

		public static string RECONNOITRE_RES()
		{
			return Localization.Get("RECONNOITRE_RES");
		}

		public static string RECONNOITRE_SCIENCE()
		{
			return Localization.Get("RECONNOITRE_SCIENCE");
		}

		public static string RECOVERY()
		{
			return Localization.Get("RECOVERY");
		}

		/// <summary>
		/// RECOVERY and RECOVERY_COLON are separate entries fetched by separate methods.
		/// </summary>
		public static string RECOVERY_COLON()
		{
			return Localization.Get("RECOVERY_COLON");
		}

		public static string RECRUIT()
		{
			return Localization.Get("RECRUIT");
		}

		public static string RECRUIT_TROOPS()
		{
			return Localization.Get("RECRUIT_TROOPS");
		}

		public static string RECRUITER()
		{
			return Localization.Get("RECRUITER");
		}

		public static string RECRUITMENT()
		{
			return Localization.Get("RECRUITMENT");
		}

		public static string RECRUITMENT_OF_HERO()
		{
			return Localization.Get("RECRUITMENT_OF_HERO");
		}

		public static string RECRUITMENT_OF_TROOPS()
		{
			return Localization.Get("RECRUITMENT_OF_TROOPS");
		}

		/// <summary>
		/// Compare QUEUE_OF_RECRUITMENT near the end: the same words in another order form a
		/// different key.
		/// </summary>
		public static string RECRUITMENT_QUEUE()
		{
			return Localization.Get("RECRUITMENT_QUEUE");
		}

		public static string REGISTRATION()
		{
			return Localization.Get("REGISTRATION");
		}

		public static string REINFORCE_HELP_TIMES()
		{
			return Localization.Get("REINFORCE_HELP_TIMES");
		}

		/// <summary>
		/// The extra MY makes this key different from REINFORCE_HELP_TIMES just above.
		/// </summary>
		public static string REINFORCE_MY_HELP_TIMES()
		{
			return Localization.Get("REINFORCE_MY_HELP_TIMES");
		}

		public static string REINFORCEMENT()
		{
			return Localization.Get("REINFORCEMENT");
		}

		public static string REINFORCEMENT_UPPER()
		{
			return Localization.Get("REINFORCEMENT_UPPER");
		}

		public static string REINFORCEMENTS()
		{
			return Localization.Get("REINFORCEMENTS");
		}

		/// <summary>
		/// RELATION_ADD_ and RELATION_DEL_ keys exist for both ENEMY and FRIEND, four separate
		/// literals in all.
		/// </summary>
		public static string RELATION_ADD_ENEMY()
		{
			return Localization.Get("RELATION_ADD_ENEMY");
		}

		public static string RELATION_ADD_FRIEND()
		{
			return Localization.Get("RELATION_ADD_FRIEND");
		}

		public static string RELATION_DEL_ENEMY()
		{
			return Localization.Get("RELATION_DEL_ENEMY");
		}

		public static string RELATION_DEL_FRIEND()
		{
			return Localization.Get("RELATION_DEL_FRIEND");
		}

		public static string RELATION_ENEMY()
		{
			return Localization.Get("RELATION_ENEMY");
		}

		public static string RELATION_FRIEND()
		{
			return Localization.Get("RELATION_FRIEND");
		}

		public static string RELATIONS()
		{
			return Localization.Get("RELATIONS");
		}

		/// <summary>
		/// The key copies the method name's spelling exactly, REMEMPER_CITY.
		/// </summary>
		public static string REMEMPER_CITY()
		{
			return Localization.Get("REMEMPER_CITY");
		}

		public static string REMOVE()
		{
			return Localization.Get("REMOVE");
		}

		public static string REPAIR()
		{
			return Localization.Get("REPAIR");
		}

		public static string REPORT()
		{
			return Localization.Get("REPORT");
		}

		public static string REPORT_NUMBER()
		{
			return Localization.Get("REPORT_NUMBER");
		}

		/// <summary>
		/// The first REPORT_TYPE_ key. The report type is chosen by which method is called, not by
		/// a parameter.
		/// </summary>
		public static string REPORT_TYPE_ARMY_CANCEL()
		{
			return Localization.Get("REPORT_TYPE_ARMY_CANCEL");
		}

		public static string REPORT_TYPE_ATTACK()
		{
			return Localization.Get("REPORT_TYPE_ATTACK");
		}

		public static string REPORT_TYPE_CAPTURE_FAIL()
		{
			return Localization.Get("REPORT_TYPE_CAPTURE_FAIL");
		}

		public static string REPORT_TYPE_CAPTURE_SUCCESS()
		{
			return Localization.Get("REPORT_TYPE_CAPTURE_SUCCESS");
		}

		public static string REPORT_TYPE_CITY_DESTROY()
		{
			return Localization.Get("REPORT_TYPE_CITY_DESTROY");
		}

		public static string REPORT_TYPE_PLUNDER()
		{
			return Localization.Get("REPORT_TYPE_PLUNDER");
		}

		/// <summary>
		/// REPORT_TYPE_SETTLE_FAIL1 to FAIL3 are three keys. The trailing digit is literal and is
		/// not computed.
		/// </summary>
		public static string REPORT_TYPE_SETTLE_FAIL1()
		{
			return Localization.Get("REPORT_TYPE_SETTLE_FAIL1");
		}

		public static string REPORT_TYPE_SETTLE_FAIL2()
		{
			return Localization.Get("REPORT_TYPE_SETTLE_FAIL2");
		}

		/// <summary>
		/// The last of the numbered SETTLE_FAIL keys. A fourth would need its own key and method.
		/// </summary>
		public static string REPORT_TYPE_SETTLE_FAIL3()
		{
			return Localization.Get("REPORT_TYPE_SETTLE_FAIL3");
		}

		public static string REPORT_TYPE_SETTLE_SUCCESS()
		{
			return Localization.Get("REPORT_TYPE_SETTLE_SUCCESS");
		}

		public static string REPORT_TYPE_TRADE()
		{
			return Localization.Get("REPORT_TYPE_TRADE");
		}

		public static string REPORTS()
		{
			return Localization.Get("REPORTS");
		}

		public static string REQUEST_ACCEPT_INVITE_SUCCESS()
		{
			return Localization.Get("REQUEST_ACCEPT_INVITE_SUCCESS");
		}

		public static string REQUEST_RESOURCES_UPPER()
		{
			return Localization.Get("REQUEST_RESOURCES_UPPER");
		}

		public static string REQUESTED_LOWER()
		{
			return Localization.Get("REQUESTED_LOWER");
		}

		public static string REQUIRE()
		{
			return Localization.Get("REQUIRE");
		}

		/// <summary>
		/// Performs no name check; it only returns the text for this key.
		/// </summary>
		public static string REQUIRED_CLAN_NAME()
		{
			return Localization.Get("REQUIRED_CLAN_NAME");
		}

		public static string REQUIREMENTS()
		{
			return Localization.Get("REQUIREMENTS");
		}

		public static string RES_NAME()
		{
			return Localization.Get("RES_NAME");
		}

		public static string RESEARCH()
		{
			return Localization.Get("RESEARCH");
		}

		public static string RESEARCH_FINISHED()
		{
			return Localization.Get("RESEARCH_FINISHED");
		}

		public static string RESEARCH_IMPOSSIBLE()
		{
			return Localization.Get("RESEARCH_IMPOSSIBLE");
		}

		/// <summary>
		/// Compare BUILDING_IN_QUEUE: a parallel key with its own entry.
		/// </summary>
		public static string RESEARCH_IN_QUEUE()
		{
			return Localization.Get("RESEARCH_IN_QUEUE");
		}

		public static string RESEARCH_IS_GOING()
		{
			return Localization.Get("RESEARCH_IS_GOING");
		}

		public static string RESEARCH_TIME()
		{
			return Localization.Get("RESEARCH_TIME");
		}

		public static string RESEARCHES()
		{
			return Localization.Get("RESEARCHES");
		}

		public static string RESOURCE()
		{
			return Localization.Get("RESOURCE");
		}

		/// <summary>
		/// The _MULTIPLE ending appears in SPECIAL_MULTIPLE and WAR_MULTIPLE too. Each is a
		/// separate literal.
		/// </summary>
		public static string RESOURCE_MULTIPLE()
		{
			return Localization.Get("RESOURCE_MULTIPLE");
		}

		public static string RESOURCES()
		{
			return Localization.Get("RESOURCES");
		}

		public static string RESOURCES_EXCHANGE()
		{
			return Localization.Get("RESOURCES_EXCHANGE");
		}

		public static string RESOURCES_SEND()
		{
			return Localization.Get("RESOURCES_SEND");
		}

		public static string RESOURCES_STORED_COLON()
		{
			return Localization.Get("RESOURCES_STORED_COLON");
		}

		/// <summary>
		/// Spelled RESOURSES, as in the method name. The exact match means other spellings of the
		/// word would be other keys.
		/// </summary>
		public static string RESOURSES_BUY_COMPLETE()
		{
			return Localization.Get("RESOURSES_BUY_COMPLETE");
		}

		public static string RESPECT_EARN()
		{
			return Localization.Get("RESPECT_EARN");
		}

		public static string RESPECT_SPEND()
		{
			return Localization.Get("RESPECT_SPEND");
		}

		public static string RESTRICTION_BUILT()
		{
			return Localization.Get("RESTRICTION_BUILT");
		}

		/// <summary>
		/// A long single key. The words inside it are not parsed by this class.
		/// </summary>
		public static string RESTRICTION_FOR_UNIT_BY_BUILDING()
		{
			return Localization.Get("RESTRICTION_FOR_UNIT_BY_BUILDING");
		}

		public static string RESTRICTION_LEVEL()
		{
			return Localization.Get("RESTRICTION_LEVEL");
		}

		public static string RESTRICTION_TEXT()
		{
			return Localization.Get("RESTRICTION_TEXT");
		}

		public static string RETURN()
		{
			return Localization.Get("RETURN");
		}

		public static string RETURN_ARMY()
		{
			return Localization.Get("RETURN_ARMY");
		}

		public static string REVENGE()
		{
			return Localization.Get("REVENGE");
		}

		public static string REWARD()
		{
			return Localization.Get("REWARD");
		}

		/// <summary>
		/// The key keeps the method name's spelling exactly. No time value is involved in the
		/// lookup.
		/// </summary>
		public static string REWARD_DISSAPEAR_TIME()
		{
			return Localization.Get("REWARD_DISSAPEAR_TIME");
		}

		public static string REWARD2()
		{
			return Localization.Get("REWARD2");
		}

		/// <summary>
		/// Compare ROOM_QUEUE_NOT_EMPTY and SCIENCE_QUEUE_NOT_EMPTY: three keys sharing an ending,
		/// fetched separately.
		/// </summary>
		public static string RITE_QUEUE_NOT_EMPTY()
		{
			return Localization.Get("RITE_QUEUE_NOT_EMPTY");
		}

		public static string RITUALS()
		{
			return Localization.Get("RITUALS");
		}

		public static string ROBBERY()
		{
			return Localization.Get("ROBBERY");
		}

		public static string ROOM()
		{
			return Localization.Get("ROOM");
		}

		public static string ROOM_BONUS_ACTIVE()
		{
			return Localization.Get("ROOM_BONUS_ACTIVE");
		}

		public static string ROOM_IS_NO_BUILD()
		{
			return Localization.Get("ROOM_IS_NO_BUILD");
		}

		public static string ROOM_QUEUE_NOT_EMPTY()
		{
			return Localization.Get("ROOM_QUEUE_NOT_EMPTY");
		}

		public static string ROOM_RESTRICTION_TEXT()
		{
			return Localization.Get("ROOM_RESTRICTION_TEXT");
		}

		public static string ROOMS()
		{
			return Localization.Get("ROOMS");
		}

		/// <summary>
		/// A key like any other. The class does not switch locale here; the only locale choice in
		/// this class is the Russian table used by getStringByUid.
		/// </summary>
		public static string RUSSIAN_ERROR()
		{
			return Localization.Get("RUSSIAN_ERROR");
		}

		public static string SALE_COLON()
		{
			return Localization.Get("SALE_COLON");
		}

		public static string SALE_FOR()
		{
			return Localization.Get("SALE_FOR");
		}

		public static string SALE_HIT()
		{
			return Localization.Get("SALE_HIT");
		}

		/// <summary>
		/// Returns only text. No resource amount is calculated in this class.
		/// </summary>
		public static string SAND_EXTRACTION_FOR_CASTLE()
		{
			return Localization.Get("SAND_EXTRACTION_FOR_CASTLE");
		}

		public static string SAND_PIT()
		{
			return Localization.Get("SAND_PIT");
		}

		public static string SAVE()
		{
			return Localization.Get("SAVE");
		}

		public static string SAWMILL()
		{
			return Localization.Get("SAWMILL");
		}

		public static string SCIENCE()
		{
			return Localization.Get("SCIENCE");
		}

		public static string SCIENCE_COLON()
		{
			return Localization.Get("SCIENCE_COLON");
		}

		/// <summary>
		/// Compare BUILDING_MAX_LEVEL and YOU_HAVE_MAX_LEVEL: three independent keys.
		/// </summary>
		public static string SCIENCE_MAX_LEVEL()
		{
			return Localization.Get("SCIENCE_MAX_LEVEL");
		}

		public static string SCIENCE_QUEUE_NOT_EMPTY()
		{
			return Localization.Get("SCIENCE_QUEUE_NOT_EMPTY");
		}

		public static string SCIENCE_RESTRICTION_TEXT()
		{
			return Localization.Get("SCIENCE_RESTRICTION_TEXT");
		}

		public static string SCIENCES()
		{
			return Localization.Get("SCIENCES");
		}

		public static string SCOUT()
		{
			return Localization.Get("SCOUT");
		}

		public static string SCOUT_LOSE()
		{
			return Localization.Get("SCOUT_LOSE");
		}

		public static string SCOUT_TEXT()
		{
			return Localization.Get("SCOUT_TEXT");
		}

		public static string SCOUT_WIN()
		{
			return Localization.Get("SCOUT_WIN");
		}

		/// <summary>
		/// A fixed key. Nothing here reads any scouting level.
		/// </summary>
		public static string SCOUTING_UPGRADE_FOR_MORE()
		{
			return Localization.Get("SCOUTING_UPGRADE_FOR_MORE");
		}

		public static string SCOUTING_WIN()
		{
			return Localization.Get("SCOUTING_WIN");
		}

		public static string SCOUTS()
		{
			return Localization.Get("SCOUTS");
		}

		public static string SCOUTS_COLON()
		{
			return Localization.Get("SCOUTS_COLON");
		}

		public static string SCREENSHOT()
		{
			return Localization.Get("SCREENSHOT");
		}

		public static string SEARCH()
		{
			return Localization.Get("SEARCH");
		}

		public static string SEARCH_LOTS()
		{
			return Localization.Get("SEARCH_LOTS");
		}

		/// <summary>
		/// The key literal matches the method name exactly, as throughout the class.
		/// </summary>
		public static string SELF_MAIL_SEND()
		{
			return Localization.Get("SELF_MAIL_SEND");
		}

		public static string SELL()
		{
			return Localization.Get("SELL");
		}

		public static string SELLER()
		{
			return Localization.Get("SELLER");
		}

		public static string SELLING_COLON()
		{
			return Localization.Get("SELLING_COLON");
		}

		public static string SEND()
		{
			return Localization.Get("SEND");
		}

		public static string SEND_ARMY()
		{
			return Localization.Get("SEND_ARMY ");
		}

		/// <summary>
		/// SEND_ARMY_ERROR is looked up by its own literal, separately from SEND_ARMY just above.
		/// </summary>
		public static string SEND_ARMY_ERROR()
		{
			return Localization.Get("SEND_ARMY_ERROR");
		}

		public static string SEND_CARRIAGES()
		{
			return Localization.Get("SEND_CARRIAGES");
		}

		public static string SEND_FOOD_UPPER()
		{
			return Localization.Get("SEND_FOOD_UPPER");
		}

		public static string SEND_REINFORCE()
		{
			return Localization.Get("SEND_REINFORCE");
		}

		public static string SEND_RES_TO()
		{
			return Localization.Get("SEND_RES_TO");
		}

		public static string SEND_RESOURCES()
		{
			return Localization.Get("SEND_RESOURCES");
		}

		/// <summary>
		/// SEND_STUFF_UPPER and the later SEND_STUFF are two keys. The _UPPER suffix does not
		/// transform the other one.
		/// </summary>
		public static string SEND_STUFF_UPPER()
		{
			return Localization.Get("SEND_STUFF_UPPER");
		}

		public static string SEND_UPPER()
		{
			return Localization.Get("SEND_UPPER");
		}

		public static string SENDING_RESOURCES()
		{
			return Localization.Get("SENDING_RESOURCES");
		}

		public static string SENT()
		{
			return Localization.Get("SENT");
		}

		public static string SENT_TO_TREASURY_COLON()
		{
			return Localization.Get("SENT_TO_TREASURY_COLON");
		}

		public static string SERVER_LIST()
		{
			return Localization.Get("SERVER_LIST");
		}

		/// <summary>
		/// SERVER1 to SERVER3 are three keys. The number is fixed in each literal, so no server
		/// index is passed in.
		/// </summary>
		public static string SERVER1()
		{
			return Localization.Get("SERVER1");
		}

		public static string SERVER2()
		{
			return Localization.Get("SERVER2");
		}

		/// <summary>
		/// The last numbered SERVER key here. SERVER_LIST above is a separate entry again.
		/// </summary>
		public static string SERVER3()
		{
			return Localization.Get("SERVER3");
		}

		public static string SETTINGS()
		{
			return Localization.Get("SETTINGS");
		}

		public static string SETTLE()
		{
			return Localization.Get("SETTLE");
		}

		public static string SETTLERS_COLON()
		{
			return Localization.Get("SETTLERS_COLON");
		}

		public static string SETTLERS_COMEBACK()
		{
			return Localization.Get("SETTLERS_COMEBACK");
		}

		public static string SETTLERS_SENT()
		{
			return Localization.Get("SETTLERS_SENT");
		}

		public static string SETTLERS_WAS_SEND()
		{
			return Localization.Get("SETTLERS_WAS_SEND");
		}

		public static string SHOOTER_TEXT()
		{
			return Localization.Get("SHOOTER_TEXT");
		}

		public static string SHOP_CONST()
		{
			return Localization.Get("SHOP_CONST");
		}

		public static string SHOW_ALL_UPPER()
		{
			return Localization.Get("SHOW_ALL_UPPER");
		}

		/// <summary>
		/// A three-letter key, passed unchanged to Localization.Get.
		/// </summary>
		public static string SHT()
		{
			return Localization.Get("SHT");
		}

		public static string SILVER()
		{
			return Localization.Get("SILVER");
		}

		public static string SKIP()
		{
			return Localization.Get("SKIP");
		}

		/// <summary>
		/// Returns text only. Nothing in this class records that a tutorial was skipped.
		/// </summary>
		public static string SKIP_TUTORIAL()
		{
			return Localization.Get("SKIP_TUTORIAL");
		}

		public static string SMALL_BAG()
		{
			return Localization.Get("SMALL_BAG");
		}

		public static string SMALL_BOX()
		{
			return Localization.Get("SMALL_BOX");
		}

		public static string SMELTERY()
		{
			return Localization.Get("SMELTERY");
		}

		public static string SMITHY_REQUIRED()
		{
			return Localization.Get("SMITHY_REQUIRED");
		}

		public static string SOLD()
		{
			return Localization.Get("SOLD");
		}

		public static string SOLDIER()
		{
			return Localization.Get("SOLDIER");
		}

		/// <summary>
		/// The leading SPACE_ is part of the key name, so this is not IN_HOUR with a space added in
		/// code.
		/// </summary>
		public static string SPACE_IN_HOUR()
		{
			return Localization.Get("SPACE_IN_HOUR");
		}

		public static string SPECIAL_MULTIPLE()
		{
			return Localization.Get("SPECIAL_MULTIPLE");
		}

		public static string SPEED()
		{
			return Localization.Get("SPEED");
		}

		public static string SPEED_COLON()
		{
			return Localization.Get("SPEED_COLON");
		}

		public static string SPEEDUP()
		{
			return Localization.Get("SPEEDUP");
		}

		public static string SQUADS()
		{
			return Localization.Get("SQUADS");
		}

		/// <summary>
		/// The key is spelled SQUARD, exactly as the method name, and is separate from SQUADS
		/// above.
		/// </summary>
		public static string SQUARD()
		{
			return Localization.Get("SQUARD");
		}

		public static string STATISTICS()
		{
			return Localization.Get("STATISTICS");
		}

		public static string STATUS()
		{
			return Localization.Get("STATUS");
		}

		public static string STATUS2()
		{
			return Localization.Get("STATUS2");
		}

		public static string STONE()
		{
			return Localization.Get("STONE");
		}

		public static string STONE_MINE()
		{
			return Localization.Get("STONE_MINE");
		}

		public static string STONECUTTER()
		{
			return Localization.Get("STONECUTTER");
		}

		public static string STORAGE()
		{
			return Localization.Get("STORAGE");
		}

		public static string STORE()
		{
			return Localization.Get("STORE");
		}

		/// <summary>
		/// Returns text only. No speed value is computed.
		/// </summary>
		public static string STORE_SPEED_IN_SECOND()
		{
			return Localization.Get("STORE_SPEED_IN_SECOND");
		}

		public static string STUDY()
		{
			return Localization.Get("STUDY");
		}

		public static string STUDYING()
		{
			return Localization.Get("STUDYING");
		}

		public static string SUBSCRIPTION()
		{
			return Localization.Get("SUBSCRIPTION");
		}

		public static string SUCCESS_BUY_MERCENARIES()
		{
			return Localization.Get("SUCCESS_BUY_MERCENARIES");
		}

		public static string SUCCESS_BUY_TIMER()
		{
			return Localization.Get("SUCCESS_BUY_TIMER");
		}

		public static string SUCCESS_CLAN_INVITE()
		{
			return Localization.Get("SUCCESS_CLAN_INVITE");
		}

		/// <summary>
		/// One word longer than SUCCESS_CLAN_INVITE just above, so it is a separate key.
		/// </summary>
		public static string SUCCESS_CLAN_INVITE_REQUEST()
		{
			return Localization.Get("SUCCESS_CLAN_INVITE_REQUEST");
		}

		public static string SUCCESS_SEND_RES_CLAN()
		{
			return Localization.Get("SUCCESS_SEND_RES_CLAN");
		}

		public static string SUM()
		{
			return Localization.Get("SUM");
		}

		public static string SYSTEM_MESSAGE()
		{
			return Localization.Get("SYSTEM_MESSAGE");
		}

		public static string TAB_CITY()
		{
			return Localization.Get("TAB_CITY");
		}

		/// <summary>
		/// TAB_CITY and TAB_MARKER are two TAB_ keys, each with its own literal.
		/// </summary>
		public static string TAB_MARKER()
		{
			return Localization.Get("TAB_MARKER");
		}

		public static string TAKE()
		{
			return Localization.Get("TAKE");
		}

		public static string TAKE_AWAY_LOT()
		{
			return Localization.Get("TAKE_AWAY_LOT");
		}

		public static string TAKE_BONUS()
		{
			return Localization.Get("TAKE_BONUS");
		}

		public static string TAKE_MARK()
		{
			return Localization.Get("TAKE_MARK");
		}

		/// <summary>
		/// A separate key from TAKE_UPPER below. No part of one entry is reused for the other.
		/// </summary>
		public static string TAKE_ONLY_RES_UPPER()
		{
			return Localization.Get("TAKE_ONLY_RES_UPPER");
		}

		public static string TAKE_UPPER()
		{
			return Localization.Get("TAKE_UPPER");
		}

		public static string TASK_FINISHED()
		{
			return Localization.Get("TASK_FINISHED");
		}

		public static string TAXES()
		{
			return Localization.Get("TAXES");
		}

		public static string TAXES_COLON()
		{
			return Localization.Get("TAXES_COLON");
		}

		public static string TELEPORT()
		{
			return Localization.Get("TELEPORT");
		}

		public static string TEXT()
		{
			return Localization.Get("TEXT");
		}

		/// <summary>
		/// TEXT_BONUS_DOWN and TEXT_BONUS_UP below are a pair of fixed keys. The direction is not a
		/// parameter.
		/// </summary>
		public static string TEXT_BONUS_DOWN()
		{
			return Localization.Get("TEXT_BONUS_DOWN");
		}

		public static string TEXT_BONUS_UP()
		{
			return Localization.Get("TEXT_BONUS_UP");
		}

		public static string TEXT_HERO_ARMY_MOVING()
		{
			return Localization.Get("TEXT_HERO_ARMY_MOVING");
		}

		/// <summary>
		/// The first of the TEXT_HERO_CITY_BONUS_TYPE_ keys. The bonus type is chosen by calling
		/// the matching method.
		/// </summary>
		public static string TEXT_HERO_CITY_BONUS_TYPE_ATTACK()
		{
			return Localization.Get("TEXT_HERO_CITY_BONUS_TYPE_ATTACK");
		}

		public static string TEXT_HERO_CITY_BONUS_TYPE_CAPACITY()
		{
			return Localization.Get("TEXT_HERO_CITY_BONUS_TYPE_CAPACITY");
		}

		public static string TEXT_HERO_CITY_BONUS_TYPE_DEFENCE()
		{
			return Localization.Get("TEXT_HERO_CITY_BONUS_TYPE_DEFENCE");
		}

		public static string TEXT_HERO_CITY_BONUS_TYPE_DEFENCE_CAVALRY()
		{
			return Localization.Get("TEXT_HERO_CITY_BONUS_TYPE_DEFENCE_CAVALRY");
		}

		public static string TEXT_HERO_CITY_BONUS_TYPE_DEFENCE_INFANTRY()
		{
			return Localization.Get("TEXT_HERO_CITY_BONUS_TYPE_DEFENCE_INFANTRY");
		}

		public static string TEXT_HERO_CITY_BONUS_TYPE_DEFENCE_RANGE()
		{
			return Localization.Get("TEXT_HERO_CITY_BONUS_TYPE_DEFENCE_RANGE");
		}

		/// <summary>
		/// Another TEXT_HERO_CITY_BONUS_TYPE_ key. Its two-word ending PRODUCTION_TIME is part of
		/// the one literal.
		/// </summary>
		public static string TEXT_HERO_CITY_BONUS_TYPE_PRODUCTION_TIME()
		{
			return Localization.Get("TEXT_HERO_CITY_BONUS_TYPE_PRODUCTION_TIME");
		}

		public static string TEXT_HERO_CITY_BONUS_TYPE_SPEED()
		{
			return Localization.Get("TEXT_HERO_CITY_BONUS_TYPE_SPEED");
		}

		public static string TEXT_LEVEL_LABEL()
		{
			return Localization.Get("TEXT_LEVEL_LABEL");
		}

		/// <summary>
		/// TEXT_TO_HRISTIAN, TEXT_TO_HRISTIAN_I_MUSULMAN and TEXT_TO_MUSULMAN are three keys, used
		/// exactly as spelled.
		/// </summary>
		public static string TEXT_TO_HRISTIAN()
		{
			return Localization.Get("TEXT_TO_HRISTIAN");
		}

		public static string TEXT_TO_HRISTIAN_I_MUSULMAN()
		{
			return Localization.Get("TEXT_TO_HRISTIAN_I_MUSULMAN");
		}

		public static string TEXT_TO_MUSULMAN()
		{
			return Localization.Get("TEXT_TO_MUSULMAN");
		}

		public static string TEXT_ZONE()
		{
			return Localization.Get("TEXT_ZONE");
		}

		public static string TH_LEVEL()
		{
			return Localization.Get("TH_LEVEL");
		}

		public static string TILL_NEXT_CLAN_LEVEL()
		{
			return Localization.Get("TILL_NEXT_CLAN_LEVEL");
		}

		public static string TIME()
		{
			return Localization.Get("TIME");
		}

		/// <summary>
		/// TIME_PATTERN1 and TIME_PATTERN2 are two keys. No time is applied to the returned pattern
		/// here.
		/// </summary>
		public static string TIME_PATTERN1()
		{
			return Localization.Get("TIME_PATTERN1");
		}

		public static string TIME_PATTERN2()
		{
			return Localization.Get("TIME_PATTERN2");
		}

		public static string TIME_TO_BUILD2()
		{
			return Localization.Get("TIME_TO_BUILD2");
		}

		public static string TITLE()
		{
			return Localization.Get("TITLE");
		}

		public static string TO_ALL()
		{
			return Localization.Get("TO_ALL");
		}

		public static string TO_ATTACK()
		{
			return Localization.Get("TO_ATTACK");
		}

		/// <summary>
		/// Takes no time argument. Combining the text with a remaining time is left to the caller.
		/// </summary>
		public static string TO_ATTACK_REMAIN()
		{
			return Localization.Get("TO_ATTACK_REMAIN");
		}

		public static string TO_BANK()
		{
			return Localization.Get("TO_BANK");
		}

		public static string TO_BUILD2()
		{
			return Localization.Get("TO_BUILD2");
		}

		public static string TO_CASTLE()
		{
			return Localization.Get("TO_CASTLE");
		}

		public static string TO_HELP_UPPER()
		{
			return Localization.Get("TO_HELP_UPPER");
		}

		public static string TO_OFFICERS()
		{
			return Localization.Get("TO_OFFICERS");
		}

		/// <summary>
		/// A single _UPPER key with no lowercase counterpart in this class.
		/// </summary>
		public static string TO_PRODUCT_UPPER()
		{
			return Localization.Get("TO_PRODUCT_UPPER");
		}

		public static string TO_RAISE()
		{
			return Localization.Get("TO_RAISE");
		}

		public static string TO_WARDS()
		{
			return Localization.Get("TO_WARDS");
		}

		public static string TODAY()
		{
			return Localization.Get("TODAY");
		}

		public static string TOMORROW()
		{
			return Localization.Get("TOMORROW");
		}

		public static string TOTAL()
		{
			return Localization.Get("TOTAL");
		}

		/// <summary>
		/// TOTAL and TOTAL_COLON are separate entries fetched by separate methods.
		/// </summary>
		public static string TOTAL_COLON()
		{
			return Localization.Get("TOTAL_COLON");
		}

		public static string TRADING()
		{
			return Localization.Get("TRADING");
		}

		public static string TRAPS()
		{
			return Localization.Get("TRAPS");
		}

		public static string TRAVEL_TIME()
		{
			return Localization.Get("TRAVEL_TIME");
		}

		public static string TREASURE()
		{
			return Localization.Get("TREASURE");
		}

		public static string TREASURER2()
		{
			return Localization.Get("TREASURER2");
		}

		public static string TREASURY()
		{
			return Localization.Get("TREASURY");
		}

		/// <summary>
		/// One of five TROOP_COUNT_ keys (HORDE, LEGION, LOTS, PACK, SWARM). The class does not
		/// pick among them by any number.
		/// </summary>
		public static string TROOP_COUNT_HORDE()
		{
			return Localization.Get("TROOP_COUNT_HORDE");
		}

		public static string TROOP_COUNT_LEGION()
		{
			return Localization.Get("TROOP_COUNT_LEGION");
		}

		public static string TROOP_COUNT_LOTS()
		{
			return Localization.Get("TROOP_COUNT_LOTS");
		}

		public static string TROOP_COUNT_PACK()
		{
			return Localization.Get("TROOP_COUNT_PACK");
		}

		public static string TROOP_COUNT_SWARM()
		{
			return Localization.Get("TROOP_COUNT_SWARM");
		}

		public static string TROOPS_COLON()
		{
			return Localization.Get("TROOPS_COLON");
		}

		/// <summary>
		/// The first of the TW_ keys. They share a prefix only, and each has its own fixed literal.
		/// </summary>
		public static string TW_DAILY_BONUS()
		{
			return Localization.Get("TW_DAILY_BONUS");
		}

		public static string TW_JOIN_CLAN()
		{
			return Localization.Get("TW_JOIN_CLAN");
		}

		public static string TW_LEFT_CLAN()
		{
			return Localization.Get("TW_LEFT_CLAN");
		}

		public static string TW_LOSE_REPORT()
		{
			return Localization.Get("TW_LOSE_REPORT");
		}

		public static string TW_NEW_ACHIVMENT()
		{
			return Localization.Get("TW_NEW_ACHIVMENT");
		}

		public static string TW_NEW_BONUS()
		{
			return Localization.Get("TW_NEW_BONUS");
		}

		public static string TW_NEW_CITY()
		{
			return Localization.Get("TW_NEW_CITY");
		}

		public static string TW_NEW_CLAN()
		{
			return Localization.Get("TW_NEW_CLAN");
		}

		public static string TW_NEW_CLAN_ACHIVMENT()
		{
			return Localization.Get("TW_NEW_CLAN_ACHIVMENT");
		}

		/// <summary>
		/// TW_NEW_CLAN, TW_NEW_CLAN_ACHIVMENT, TW_NEW_CLAN_RANK and TW_NEW_CLAN_SCIENCE are
		/// separate entries.
		/// </summary>
		public static string TW_NEW_CLAN_RANK()
		{
			return Localization.Get("TW_NEW_CLAN_RANK");
		}

		public static string TW_NEW_CLAN_SCIENCE()
		{
			return Localization.Get("TW_NEW_CLAN_SCIENCE");
		}

		public static string TW_NEW_LEVEL_BUILDING()
		{
			return Localization.Get("TW_NEW_LEVEL_BUILDING");
		}

		public static string TW_NEW_RES_POINT()
		{
			return Localization.Get("TW_NEW_RES_POINT");
		}

		public static string TW_NEW_SCIENCE()
		{
			return Localization.Get("TW_NEW_SCIENCE");
		}

		public static string TW_NEW_UNIT()
		{
			return Localization.Get("TW_NEW_UNIT");
		}

		public static string TW_NEW_UNIT_LEVEL()
		{
			return Localization.Get("TW_NEW_UNIT_LEVEL");
		}

		/// <summary>
		/// TW_WIN_REPORT and TW_LOSE_REPORT form a pair of independent keys.
		/// </summary>
		public static string TW_WIN_REPORT()
		{
			return Localization.Get("TW_WIN_REPORT");
		}

		public static string TWITTER_SCREENSHOT()
		{
			return Localization.Get("TWITTER_SCREENSHOT");
		}

		public static string UICONTROLS_TEXT()
		{
			return Localization.Get("UICONTROLS_TEXT");
		}

		public static string UNDER_THE_WING()
		{
			return Localization.Get("UNDER_THE_WING");
		}

		public static string UNION()
		{
			return Localization.Get("UNION");
		}

		/// <summary>
		/// The first of five UNIONSCIENCE_ keys. Each describes its state only through its fixed
		/// key name.
		/// </summary>
		public static string UNIONSCIENCE_ACTIVATE_PROCESS()
		{
			return Localization.Get("UNIONSCIENCE_ACTIVATE_PROCESS");
		}

		public static string UNIONSCIENCE_IN_COOLDOWN_PROCESS()
		{
			return Localization.Get("UNIONSCIENCE_IN_COOLDOWN_PROCESS");
		}

		public static string UNIONSCIENCE_IN_RESEARCH_PROCESS()
		{
			return Localization.Get("UNIONSCIENCE_IN_RESEARCH_PROCESS");
		}

		public static string UNIONSCIENCE_NEEDED_BLOOD()
		{
			return Localization.Get("UNIONSCIENCE_NEEDED_BLOOD");
		}

		public static string UNIONSCIENCE_NOT_RESEARCHED()
		{
			return Localization.Get("UNIONSCIENCE_NOT_RESEARCHED");
		}

		/// <summary>
		/// Returns text only. No unit level is checked here.
		/// </summary>
		public static string UNIT_OVERUPGRADED()
		{
			return Localization.Get("UNIT_OVERUPGRADED");
		}

		public static string UNIT_PARAMETERS_COLON()
		{
			return Localization.Get("UNIT_PARAMETERS_COLON");
		}

		public static string UNITS()
		{
			return Localization.Get("UNITS");
		}

		public static string UNIVERSICY_REQUIRED()
		{
			return Localization.Get("UNIVERSICY_REQUIRED");
		}

		public static string UNIVERSITY()
		{
			return Localization.Get("UNIVERSITY");
		}

		public static string UNKNOWN()
		{
			return Localization.Get("UNKNOWN");
		}

		public static string UPDATE()
		{
			return Localization.Get("UPDATE");
		}

		public static string UPGRADE()
		{
			return Localization.Get("UPGRADE");
		}

		/// <summary>
		/// UPGRADE, UPGRADE_FOR and UPGRADE_FOR_RESOURCES are three separate lookups.
		/// </summary>
		public static string UPGRADE_FOR()
		{
			return Localization.Get("UPGRADE_FOR");
		}

		public static string UPGRADE_FOR_RESOURCES()
		{
			return Localization.Get("UPGRADE_FOR_RESOURCES");
		}

		public static string UPGRADE_MARKET_FOR_CARRIAGES()
		{
			return Localization.Get("UPGRADE_MARKET_FOR_CARRIAGES");
		}

		public static string UPGRADE_TIME()
		{
			return Localization.Get("UPGRADE_TIME");
		}

		public static string UPGRADE_TO()
		{
			return Localization.Get("UPGRADE_TO");
		}

		public static string UPGRADES()
		{
			return Localization.Get("UPGRADES");
		}

		/// <summary>
		/// Compare TROOP_UPGRADE and UPGRADE_TROOPS later: different word orders, different keys.
		/// </summary>
		public static string UPGRADING_OF_TROOPS()
		{
			return Localization.Get("UPGRADING_OF_TROOPS");
		}

		public static string UPKEEP()
		{
			return Localization.Get("UPKEEP");
		}

		public static string UPKEEP_COLON()
		{
			return Localization.Get("UPKEEP_COLON");
		}

		public static string USE()
		{
			return Localization.Get("USE");
		}

		public static string USE_UPPER()
		{
			return Localization.Get("USE_UPPER");
		}

		public static string USED_BUFFS()
		{
			return Localization.Get("USED_BUFFS");
		}

		public static string USER()
		{
			return Localization.Get("USER");
		}

		/// <summary>
		/// Compare USER_BUY_LOT_FROM near the end: a separate key with its own entry.
		/// </summary>
		public static string USER_BUY_GOODS()
		{
			return Localization.Get("USER_BUY_GOODS");
		}

		public static string USER_IN_CLAN_TIME()
		{
			return Localization.Get("USER_IN_CLAN_TIME");
		}

		public static string USER_INFO_DOWNLOAD()
		{
			return Localization.Get("USER_INFO_DOWNLOAD");
		}

		public static string USER_NAME()
		{
			return Localization.Get("USER_NAME");
		}

		/// <summary>
		/// The literal keeps the method name's spelling, USER_NAME_NEITRAL, and is distinct from
		/// USER_NAME.
		/// </summary>
		public static string USER_NAME_NEITRAL()
		{
			return Localization.Get("USER_NAME_NEITRAL");
		}

		public static string USER_POPULATION()
		{
			return Localization.Get("USER_POPULATION");
		}

		public static string USER_PROFILE()
		{
			return Localization.Get("USER_PROFILE");
		}

		public static string USER_RATING()
		{
			return Localization.Get("USER_RATING");
		}

		public static string USERINFO()
		{
			return Localization.Get("USERINFO");
		}

		public static string WAITING()
		{
			return Localization.Get("WAITING");
		}

		public static string WAR()
		{
			return Localization.Get("WAR");
		}

		public static string WAR_BUILDING()
		{
			return Localization.Get("WAR_BUILDING");
		}

		/// <summary>
		/// WAR, WAR_BUILDING and WAR_MULTIPLE are three independent entries.
		/// </summary>
		public static string WAR_MULTIPLE()
		{
			return Localization.Get("WAR_MULTIPLE");
		}

		public static string WAS_ADDED()
		{
			return Localization.Get("WAS_ADDED");
		}

		public static string WAS_DELETED()
		{
			return Localization.Get("WAS_DELETED");
		}

		public static string WELCOME_MY_MASTER()
		{
			return Localization.Get("WELCOME_MY_MASTER");
		}

		public static string WHAT_WAR_ACADEMY()
		{
			return Localization.Get("WHAT_WAR_ACADEMY");
		}

		public static string WHILE_IN_CITY()
		{
			return Localization.Get("WHILE_IN_CITY");
		}

		public static string WHITE_STONE()
		{
			return Localization.Get("WHITE_STONE");
		}

		public static string WHOM()
		{
			return Localization.Get("WHOM");
		}

		/// <summary>
		/// WHOSE_ALLY and WHOSE_MY below are parallel keys, each fetched on its own.
		/// </summary>
		public static string WHOSE_ALLY()
		{
			return Localization.Get("WHOSE_ALLY");
		}

		public static string WHOSE_MY()
		{
			return Localization.Get("WHOSE_MY");
		}

		public static string WIN()
		{
			return Localization.Get("WIN");
		}

		public static string WINNER()
		{
			return Localization.Get("WINNER");
		}

		public static string WINNER_COLON()
		{
			return Localization.Get("WINNER_COLON");
		}

		public static string WITH_USER()
		{
			return Localization.Get("WITH_USER");
		}

		/// <summary>
		/// An _UPPER key with no plain counterpart in this class.
		/// </summary>
		public static string WITHDRAW_UPPER()
		{
			return Localization.Get("WITHDRAW_UPPER");
		}

		public static string WOOD()
		{
			return Localization.Get("WOOD");
		}

		public static string WOODCUTTER()
		{
			return Localization.Get("WOODCUTTER");
		}

		public static string WORK()
		{
			return Localization.Get("WORK");
		}

		public static string WORKS()
		{
			return Localization.Get("WORKS");
		}

		/// <summary>
		/// WOUNDED2 here and WOUNDED near the end are two keys. The later one is not an alias of
		/// this one.
		/// </summary>
		public static string WOUNDED2()
		{
			return Localization.Get("WOUNDED2");
		}

		public static string WRITE()
		{
			return Localization.Get("WRITE");
		}

		public static string WRITE_ALL_UPPER()
		{
			return Localization.Get("WRITE_ALL_UPPER");
		}

		public static string WRITE_MESSAGE()
		{
			return Localization.Get("WRITE_MESSAGE");
		}

		public static string WRONG_OLD_PASS()
		{
			return Localization.Get("WRONG_OLD_PASS");
		}

		/// <summary>
		/// A short key passed through like every other.
		/// </summary>
		public static string WTF()
		{
			return Localization.Get("WTF");
		}

		public static string YELLOW_STONE()
		{
			return Localization.Get("YELLOW_STONE");
		}

		public static string YES()
		{
			return Localization.Get("YES");
		}

		public static string YESTERDAY()
		{
			return Localization.Get("YESTERDAY");
		}

		/// <summary>
		/// Returns text only. No check on the player is made in this class.
		/// </summary>
		public static string YOU_ARE_CHEATER()
		{
			return Localization.Get("YOU_ARE_CHEATER");
		}

		public static string YOU_CAN_BUILD_OR_UPGRADE_ROOMS()
		{
			return Localization.Get("YOU_CAN_BUILD_OR_UPGRADE_ROOMS");
		}

		public static string YOU_HAVE_MAX_LEVEL()
		{
			return Localization.Get("YOU_HAVE_MAX_LEVEL");
		}

		public static string YOU_WILL_HAVE2()
		{
			return Localization.Get("YOU_WILL_HAVE2");
		}

		public static string ZOMBIE_CITY()
		{
			return Localization.Get("ZOMBIE_CITY");
		}

		/// <summary>
		/// From here on the keys no longer follow alphabetical order. Where a method sits in the
		/// class has no effect on lookup.
		/// </summary>
		public static string NO_CLAN()
		{
			return Localization.Get("NO_CLAN");
		}

		public static string CLANHALL_TIMEOUT()
		{
			return Localization.Get("CLANHALL_TIMEOUT");
		}

		public static string SEND_FOOD()
		{
			return Localization.Get("SEND_FOOD");
		}

		public static string SEND_STUFF()
		{
			return Localization.Get("SEND_STUFF");
		}

		public static string CLAN_HAS_CLANHALL()
		{
			return Localization.Get("CLAN_HAS_CLANHALL");
		}

		public static string STOP_UPPER() {
			return Localization.Get("STOP_UPPER");
		}

        public static string SENDING_MANUALLY()
		{
			return Localization.Get("SENDING_MANUALLY");
		}

		public static string DELIVERY_CONTRACT()
		{
			return Localization.Get("DELIVERY_CONTRACT");
		}

		public static string QUEUE_OF_RECRUITMENT()
		{
			return Localization.Get("QUEUE_OF_RECRUITMENT");
		}

		public static string REPLACE()
		{
			return Localization.Get("REPLACE");
		}

		public static string REQUEST_JOIN_CLAN()
		{
			return Localization.Get("REQUEST_JOIN_CLAN");
		}

		/// <summary>
		/// The first of the CLAN_ATTACKS_ keys here. Matching _NL variants of each appear later as
		/// separate keys.
		/// </summary>
		public static string CLAN_ATTACKS_ALLIES()
		{
			return Localization.Get("CLAN_ATTACKS_ALLIES");
		}

		public static string CLAN_ATTACKS_ENEMIES()
		{
			return Localization.Get("CLAN_ATTACKS_ENEMIES");
		}

		public static string CLAN_ATTACKS_CLAN_CONSOLIDATE()
		{
			return Localization.Get("CLAN_ATTACKS_CLAN_CONSOLIDATE");
		}

		public static string CLAN_ATTACKS_CASTLE()
		{
			return Localization.Get("CLAN_ATTACKS_CASTLE");
		}

		public static string CLAN_ATTACKS_HEADER()
		{
			return Localization.Get("CLAN_ATTACKS_HEADER");
		}

		public static string DEAL_FINISHED()
		{
			return Localization.Get("DEAL_FINISHED");
		}

		public static string USER_BUY_LOT_FROM()
		{
			return Localization.Get("USER_BUY_LOT_FROM");
		}

		/// <summary>
		/// A long key ending in _NEW_LINE. The ending is only part of the literal, and no line
		/// break is inserted by this method.
		/// </summary>
		public static string CHANGE_TREASURER_UPPER_NEW_LINE()
		{
			return Localization.Get("CHANGE_TREASURER_UPPER_NEW_LINE");
		}

		public static string SAVE_UPPER()
		{
			return Localization.Get("SAVE_UPPER");
		}

		public static string EACH_RES_CAPACITY_COLON()
		{
			return Localization.Get("EACH_RES_CAPACITY_COLON");
		}

		public static string UPGRADE_PUBLIC_PURSE_FOR_INCREASE()
		{
			return Localization.Get("UPGRADE_PUBLIC_PURSE_FOR_INCREASE");
		}

		public static string CARRIAGE_MOVEMENT()
		{
			return Localization.Get("CARRIAGE_MOVEMENT");
		}

		/// <summary>
		/// The key copies the method name, CHOISE_STUFF. CHOISE_SCIENCE later is a separate entry
		/// with the same first word.
		/// </summary>
		public static string CHOISE_STUFF()
		{
			return Localization.Get("CHOISE_STUFF");
		}

		public static string TELEPORT_STUFF()
		{
			return Localization.Get("TELEPORT_STUFF");
		}

		public static string CITADEL()
		{
			return Localization.Get("CITADEL");
		}

		public static string PLACE()
		{
			return Localization.Get("PLACE");
		}

		public static string MARKET_IS_MISSING()
		{
			return Localization.Get("MARKET_IS_MISSING");
		}

		public static string DELIVERED_COLON()
		{
			return Localization.Get("DELIVERED_COLON");
		}

		public static string DELIVERY_REPORT()
		{
			return Localization.Get("DELIVERY_REPORT");
		}

		public static string RECIPIENT()
		{
			return Localization.Get("RECIPIENT");
		}

		/// <summary>
		/// The key is in mixed case, exactly as the method name. The class applies no case change,
		/// so the literal must match the entry's case as written.
		/// </summary>
		public static string The_field_is_free()
		{
			return Localization.Get("The_field_is_free");
		}

		/// <summary>
		/// A mixed-case key like The_field_is_free above, and fully separate from it.
		/// </summary>
		public static string The_field_is_exhausted()
		{
			return Localization.Get("The_field_is_exhausted");
		}

		public static string USER_SENDED_RES_TO()
		{
			return Localization.Get("USER_SENDED_RES_TO");
		}

		public static string YOUR_ID_COLON()
		{
			return Localization.Get("YOUR_ID_COLON");
		}

		public static string DONT_BIND()
		{
			return Localization.Get("DONT_BIND");
		}

		/// <summary>
		/// The first of a run of _COLON keys (SOUND, NOISE, MESSAGES, BATTLES and others). Each is
		/// its own lookup.
		/// </summary>
		public static string SOUND_COLON()
		{
			return Localization.Get("SOUND_COLON");
		}

		public static string NOISE_COLON()
		{
			return Localization.Get("NOISE_COLON");
		}

		public static string MESSAGES_COLON()
		{
			return Localization.Get("MESSAGES_COLON");
		}

		public static string BATTLES_COLON()
		{
			return Localization.Get("BATTLES_COLON");
		}

		public static string CONSTRUCTION_COLON()
		{
			return Localization.Get("CONSTRUCTION_COLON");
		}

		public static string LEVEL_INDICATORS_COLON()
		{
			return Localization.Get("LEVEL_INDICATORS_COLON");
		}

		public static string RECOMMENDED_QUESTS_COLON()
		{
			return Localization.Get("RECOMMENDED_QUESTS_COLON");
		}

		/// <summary>
		/// ACCOUNT_UPPER, NOISE_UPPER, PUSH_UPPER and GAME_UPPER follow here. Each _UPPER key is
		/// fetched whole.
		/// </summary>
		public static string ACCOUNT_UPPER()
		{
			return Localization.Get("ACCOUNT_UPPER");
		}

		public static string NOISE_UPPER()
		{
			return Localization.Get("NOISE_UPPER");
		}

		public static string PUSH_UPPER()
		{
			return Localization.Get("PUSH_UPPER");
		}

		public static string GAME_UPPER()
		{
			return Localization.Get("GAME_UPPER");
		}

		public static string BIND_EMAIL()
		{
			return Localization.Get("BIND_EMAIL");
		}

		public static string CHANGE_EMAIL()
		{
			return Localization.Get("CHANGE_EMAIL");
		}

		/// <summary>
		/// BANK_PURSE1 to BANK_PURSE5 are five keys. The number is part of the literal, not an
		/// index.
		/// </summary>
		public static string BANK_PURSE1()
		{
			return Localization.Get("BANK_PURSE1");
		}

		public static string BANK_PURSE2()
		{
			return Localization.Get("BANK_PURSE2");
		}

		public static string BANK_PURSE3()
		{
			return Localization.Get("BANK_PURSE3");
		}

		public static string BANK_PURSE4()
		{
			return Localization.Get("BANK_PURSE4");
		}

		/// <summary>
		/// The last of the five numbered BANK_PURSE keys. A sixth would need a new method.
		/// </summary>
		public static string BANK_PURSE5()
		{
			return Localization.Get("BANK_PURSE5");
		}

		public static string HOW_TO_DESTROY_QUESTION()
		{
			return Localization.Get("HOW_TO_DESTROY_QUESTION");
		}

		public static string FOR_FREE_UPPER()
		{
			return Localization.Get("FOR_FREE_UPPER");
		}

		public static string MOMENTARY_UPPER()
		{
			return Localization.Get("MOMENTARY_UPPER");
		}

		/// <summary>
		/// Compare CAPACITY and the later EACH_RES_CAPACITY_COLON: separate keys with separate
		/// entries.
		/// </summary>
		public static string HOLDING_CAPACITY()
		{
			return Localization.Get("HOLDING_CAPACITY");
		}

		public static string REQUESTS_REINFORCEMENTS_UPPER()
		{
			return Localization.Get("REQUESTS_REINFORCEMENTS_UPPER");
		}

		public static string PRODUCE_UPPER()
		{
			return Localization.Get("PRODUCE_UPPER");
		}

		public static string PUBLIC_PURSE()
		{
			return Localization.Get("PUBLIC_PURSE");
		}

		public static string PASSWORD()
		{
			return Localization.Get("PASSWORD");
		}

		public static string CHANGING_NAME_PLAYER()
		{
			return Localization.Get("CHANGING_NAME_PLAYER");
		}

		public static string ENTER_NEW_NAME()
		{
			return Localization.Get("ENTER_NEW_NAME");
		}

		public static string GARRISON()
		{
			return Localization.Get("GARRISON");
		}

		/// <summary>
		/// SEND_TO_GARRISON_UPPER and SEND_TO_SHELTER_UPPER below differ only in the middle word
		/// and are separate lookups.
		/// </summary>
		public static string SEND_TO_GARRISON_UPPER()
		{
			return Localization.Get("SEND_TO_GARRISON_UPPER");
		}

		public static string SEND_TO_SHELTER_UPPER()
		{
			return Localization.Get("SEND_TO_SHELTER_UPPER");
		}

		public static string UNION_COLON()
		{
			return Localization.Get("UNION_COLON");
		}

		public static string SELECT_CLAN()
		{
			return Localization.Get("SELECT_CLAN");
		}

		public static string CREATE_CLAN()
		{
			return Localization.Get("CREATE_CLAN");
		}

		public static string BONUS_PROGRESS_COLON()
		{
			return Localization.Get("BONUS_PROGRESS_COLON");
		}

		/// <summary>
		/// Compare TAXES_COLON earlier: TAX_ and TAXES_ make two different keys.
		/// </summary>
		public static string TAX_COLON()
		{
			return Localization.Get("TAX_COLON");
		}

		public static string DATE_FOUNDATION_COLON()
		{
			return Localization.Get("DATE_FOUNDATION_COLON");
		}

		public static string CLAN_CITADEL_COLON()
		{
			return Localization.Get("CLAN_CITADEL_COLON");
		}

		public static string CLAN_MEMBERS_COLON()
		{
			return Localization.Get("CLAN_MEMBERS_COLON");
		}

		public static string PLAYERS_ONLINE_COLON()
		{
			return Localization.Get("PLAYERS_ONLINE_COLON");
		}

		public static string NUMBER_CLAN_ATTACK_COLON()
		{
			return Localization.Get("NUMBER_CLAN_ATTACK_COLON");
		}

		public static string THRONE()
		{
			return Localization.Get("THRONE");
		}

		public static string RATING_POWER_CLAN_COLON()
		{
			return Localization.Get("RATING_POWER_CLAN_COLON");
		}

		/// <summary>
		/// The key is spelled CLAN_ATTTACK_COLON, exactly as the method name, and the lookup uses
		/// it unchanged.
		/// </summary>
		public static string CLAN_ATTTACK_COLON()
		{
			return Localization.Get("CLAN_ATTTACK_COLON");
		}

		public static string CLAN_PROTECTION_COLON()
		{
			return Localization.Get("CLAN_PROTECTION_COLON");
		}

		public static string RESOURCE_EXTRACTION_COLON()
		{
			return Localization.Get("RESOURCE_EXTRACTION_COLON");
		}

		public static string TOTAL_CAPTURES_COLON()
		{
			return Localization.Get("TOTAL_CAPTURES_COLON");
		}

		public static string TIME_OWNED_COLON()
		{
			return Localization.Get("TIME_OWNED_COLON");
		}

		public static string MAXIMUM_HOLD_COLON()
		{
			return Localization.Get("MAXIMUM_HOLD_COLON");
		}

		/// <summary>
		/// A single long key. Its words are only the key's name and have no effect on behaviour.
		/// </summary>
		public static string STAY_WITH_US_GET_BONUSES()
		{
			return Localization.Get("STAY_WITH_US_GET_BONUSES");
		}

		public static string ENTER_NAME_QUESTION()
		{
			return Localization.Get("ENTER_NAME_QUESTION");
		}

		public static string MARK_DESCRIPTION()
		{
			return Localization.Get("MARK_DESCRIPTION");
		}

		public static string OFFER_FROM_COLON()
		{
			return Localization.Get("OFFER_FROM_COLON");
		}

		public static string USER_IN_CLAN_COLON()
		{
			return Localization.Get("USER_IN_CLAN_COLON");
		}

		/// <summary>
		/// BUY_CRYSTAL and BUY_CRYSTALS earlier differ by one letter, which makes them separate
		/// keys.
		/// </summary>
		public static string BUY_CRYSTAL()
		{
			return Localization.Get("BUY_CRYSTAL");
		}

		public static string CLANS()
		{
			return Localization.Get("CLANS");
		}

		public static string CITADELS()
		{
			return Localization.Get("CITADELS");
		}

		public static string LOSER_COLON()
		{
			return Localization.Get("LOSER_COLON");
		}

		public static string ATTACK_TYPE()
		{
			return Localization.Get("ATTACK_TYPE");
		}

		public static string SELECTING_TROOPS()
		{
			return Localization.Get("SELECTING_TROOPS");
		}

		public static string BUFFS()
		{
			return Localization.Get("BUFFS");
		}

		/// <summary>
		/// ATACK_UPPER_EXCLAMATION and the later ATACK_UPPER are two entries. Neither is derived
		/// from the other here.
		/// </summary>
		public static string ATACK_UPPER_EXCLAMATION()
		{
			return Localization.Get("ATACK_UPPER_EXCLAMATION");
		}

		public static string SELECT_ATTACK_TYPE_COLON()
		{
			return Localization.Get("SELECT_ATTACK_TYPE_COLON");
		}

		public static string ATACK_BY_CLAN_COLON()
		{
			return Localization.Get("ATACK_BY_CLAN_COLON");
		}

		public static string CLAN_ATACK_EXPLANATION()
		{
			return Localization.Get("CLAN_ATACK_EXPLANATION");
		}

		public static string CONTINUE_UPPER()
		{
			return Localization.Get("CONTINUE_UPPER");
		}

		public static string SURVEY()
		{
			return Localization.Get("SURVEY");
		}

		public static string SCROLL_TELEPORTATION()
		{
			return Localization.Get("SCROLL_TELEPORTATION");
		}

		public static string HIRE_UPPER()
		{
			return Localization.Get("HIRE_UPPER");
		}

		public static string IMPROVE_TO()
		{
			return Localization.Get("IMPROVE_TO");
		}

		public static string USER_CITY_EXPLANATION()
		{
			return Localization.Get("USER_CITY_EXPLANATION");
		}

		/// <summary>
		/// FOOD_COUNT, STONE_COUNT, WOOD_COUNT, IRON_COUNT and SILVER_COUNT follow in turn. Each
		/// resource has its own key because the resource is not a parameter.
		/// </summary>
		public static string FOOD_COUNT()
		{
			return Localization.Get("FOOD_COUNT");
		}

		public static string STONE_COUNT()
		{
			return Localization.Get("STONE_COUNT");
		}

		public static string WOOD_COUNT()
		{
			return Localization.Get("WOOD_COUNT");
		}

		public static string IRON_COUNT()
		{
			return Localization.Get("IRON_COUNT");
		}

		public static string SILVER_COUNT()
		{
			return Localization.Get("SILVER_COUNT");
		}

		public static string SUBSCRIPTION_COLON()
		{
			return Localization.Get("SUBSCRIPTION_COLON");
		}

		/// <summary>
		/// PREMIUM_ keys exist for FOOD, STONE, IRON, WOOD, SILVER and RESOURCE, six separate
		/// literals.
		/// </summary>
		public static string PREMIUM_FOOD()
		{
			return Localization.Get("PREMIUM_FOOD");
		}

		public static string PREMIUM_STONE()
		{
			return Localization.Get("PREMIUM_STONE");
		}

		public static string PREMIUM_IRON()
		{
			return Localization.Get("PREMIUM_IRON");
		}

		public static string PREMIUM_WOOD()
		{
			return Localization.Get("PREMIUM_WOOD");
		}

		public static string PREMIUM_SILVER()
		{
			return Localization.Get("PREMIUM_SILVER");
		}

		public static string PREMIUM_RESOURCE()
		{
			return Localization.Get("PREMIUM_RESOURCE");
		}

		/// <summary>
		/// SCIENCE_ keys exist for WOOD, IRON, STONE and FOOD. There is no SCIENCE_SILVER accessor
		/// in this class.
		/// </summary>
		public static string SCIENCE_WOOD()
		{
			return Localization.Get("SCIENCE_WOOD");
		}

		public static string SCIENCE_IRON()
		{
			return Localization.Get("SCIENCE_IRON");
		}

		public static string SCIENCE_STONE()
		{
			return Localization.Get("SCIENCE_STONE");
		}

		public static string SCIENCE_FOOD()
		{
			return Localization.Get("SCIENCE_FOOD");
		}

		public static string SHELTER()
		{
			return Localization.Get("SHELTER");
		}

		public static string MINE()
		{
			return Localization.Get("MINE");
		}

		public static string COACHING_INN()
		{
			return Localization.Get("COACHING_INN");
		}

		public static string TAVERN()
		{
			return Localization.Get("TAVERN");
		}

		/// <summary>
		/// The first of the OK_CRYSTAL_PACK_ keys. The digits and the x suffix are key text only
		/// and are never parsed as numbers here.
		/// </summary>
		public static string OK_CRYSTAL_PACK_10_x1()
		{
			return Localization.Get("OK_CRYSTAL_PACK_10_x1");
		}

		public static string OK_CRYSTAL_PACK_45_x1()
		{
			return Localization.Get("OK_CRYSTAL_PACK_45_x1");
		}

		public static string OK_CRYSTAL_PACK_155_x1()
		{
			return Localization.Get("OK_CRYSTAL_PACK_155_x1");
		}

		public static string OK_CRYSTAL_PACK_450_x1()
		{
			return Localization.Get("OK_CRYSTAL_PACK_450_x1");
		}

		public static string OK_CRYSTAL_PACK_1000_x1()
		{
			return Localization.Get("OK_CRYSTAL_PACK_1000_x1");
		}

		/// <summary>
		/// The packs in this group end in _x3 rather than _x1. The ending is part of each literal,
		/// so _x1 and _x3 keys never match each other.
		/// </summary>
		public static string OK_CRYSTAL_PACK_30_x3()
		{
			return Localization.Get("OK_CRYSTAL_PACK_30_x3");
		}

		public static string OK_CRYSTAL_PACK_135_x3()
		{
			return Localization.Get("OK_CRYSTAL_PACK_135_x3");
		}

		public static string OK_CRYSTAL_PACK_465_x3()
		{
			return Localization.Get("OK_CRYSTAL_PACK_465_x3");
		}

		public static string OK_CRYSTAL_PACK_1350_x3()
		{
			return Localization.Get("OK_CRYSTAL_PACK_1350_x3");
		}

		public static string OK_CRYSTAL_PACK_3000_x3()
		{
			return Localization.Get("OK_CRYSTAL_PACK_3000_x3");
		}

		/// <summary>
		/// Returns text only. No payment is handled in this class.
		/// </summary>
		public static string PAYMENT_MARKET_COMMENT()
		{
			return Localization.Get("PAYMENT_MARKET_COMMENT");
		}

		public static string SENDED()
		{
			return Localization.Get("SENDED");
		}

		public static string TAKEN()
		{
			return Localization.Get("TAKEN");
		}

		/// <summary>
		/// WOUNDED and the earlier WOUNDED2 are distinct keys. Callers choose one by which method
		/// they call.
		/// </summary>
		public static string WOUNDED()
		{
			return Localization.Get("WOUNDED");
		}

		public static string TROOP_UPGRADE()
		{
			return Localization.Get("TROOP_UPGRADE");
		}

		public static string NEED_BUILD_WAR_ACADEMY()
		{
			return Localization.Get("NEED_BUILD_WAR_ACADEMY");
		}

		public static string ENTER_MESSAGE_TOPIC()
		{
			return Localization.Get("ENTER_MESSAGE_TOPIC");
		}

		public static string ENTER_MESSAGE_TEXT()
		{
			return Localization.Get("ENTER_MESSAGE_TEXT");
		}

		public static string ERROR_WAS_FOUND()
		{
			return Localization.Get("ERROR_WAS_FOUND");
		}

		/// <summary>
		/// Compare ACCEPT_IN_CLAN and REQUEST_ACCEPT_INVITE_SUCCESS: separate keys despite shared
		/// words.
		/// </summary>
		public static string CLAN_ACCEPT_INVITE()
		{
			return Localization.Get("CLAN_ACCEPT_INVITE");
		}

		public static string GARRISON_IS_EMPTY()
		{
			return Localization.Get("GARRISON_IS_EMPTY");
		}

		public static string SHELTER_IS_EMPTY()
		{
			return Localization.Get("SHELTER_IS_EMPTY");
		}

		public static string BUILDING_DESTROING()
		{
			return Localization.Get("BUILDING_DESTROING");
		}

		public static string CURRENT_LEVEL()
		{
			return Localization.Get("CURRENT_LEVEL");
		}

		public static string NAME_EXISTS()
		{
			return Localization.Get("NAME_EXISTS");
		}

		public static string CLAN_CREATE_SUCCESSFUL()
		{
			return Localization.Get("CLAN_CREATE_SUCCESSFUL");
		}

		public static string CONGRATULATION_CLAN_CREATE()
		{
			return Localization.Get("CONGRATULATION_CLAN_CREATE");
		}

		public static string YOU_JOINED_TO_CLAN()
		{
			return Localization.Get("YOU_JOINED_TO_CLAN");
		}

		/// <summary>
		/// ACCELERATE and ACCELERATE_LOWER are independent entries. This method lowercases nothing.
		/// </summary>
		public static string ACCELERATE_LOWER()
		{
			return Localization.Get("ACCELERATE_LOWER");
		}

		public static string JOIN_DATE_COLON()
		{
			return Localization.Get("JOIN_DATE_COLON");
		}

		public static string POST_COLON()
		{
			return Localization.Get("POST_COLON");
		}

		public static string POST_BONUS_COLON()
		{
			return Localization.Get("POST_BONUS_COLON");
		}

		public static string SEND_TO_PUBLIC_PURSE2()
		{
			return Localization.Get("SEND_TO_PUBLIC_PURSE2");
		}

		public static string GET_FROM_PUBLIC_PURSE3()
		{
			return Localization.Get("GET_FROM_PUBLIC_PURSE3");
		}

		/// <summary>
		/// The 2 sits inside the key, before _COLON. It is literal text and not a count.
		/// </summary>
		public static string ACCEL_HELP_COUNT2_COLON()
		{
			return Localization.Get("ACCEL_HELP_COUNT2_COLON");
		}

		public static string ACCEL_HELP_DENY_COUNT_COLON()
		{
			return Localization.Get("ACCEL_HELP_DENY_COUNT_COLON");
		}

		public static string CLAN_ATACK_COUNT_COLON()
		{
			return Localization.Get("CLAN_ATACK_COUNT_COLON");
		}

		public static string REINFORCE_COUNT_COLON()
		{
			return Localization.Get("REINFORCE_COUNT_COLON");
		}

		public static string REINFORCE_SEND_COUNT_COLON()
		{
			return Localization.Get("REINFORCE_SEND_COUNT_COLON");
		}

		public static string HELP()
		{
			return Localization.Get("HELP");
		}

		public static string PREMIUM_ITEM_SUCCESS_USE()
		{
			return Localization.Get("PREMIUM_ITEM_SUCCESS_USE");
		}

		/// <summary>
		/// ATACK_LOSE, ATACK_WIN, PLUNDER_LOSE, PLUNDER_WIN, DEFENCE_WIN and DEFENCE_LOSE follow
		/// here. The outcome is picked by calling the matching method.
		/// </summary>
		public static string ATACK_LOSE()
		{
			return Localization.Get("ATACK_LOSE");
		}

		public static string ATACK_WIN()
		{
			return Localization.Get("ATACK_WIN");
		}

		public static string PLUNDER_LOSE()
		{
			return Localization.Get("PLUNDER_LOSE");
		}

		public static string PLUNDER_WIN()
		{
			return Localization.Get("PLUNDER_WIN");
		}

		/// <summary>
		/// The DEFENCE_WIN and DEFENCE_LOSE pair is looked up separately from DEFENCE and its other
		/// variants.
		/// </summary>
		public static string DEFENCE_WIN()
		{
			return Localization.Get("DEFENCE_WIN");
		}

		public static string DEFENCE_LOSE()
		{
			return Localization.Get("DEFENCE_LOSE");
		}

		public static string PREMIUM_ITEM_SUCCESS_BUY()
		{
			return Localization.Get("PREMIUM_ITEM_SUCCESS_BUY");
		}

		public static string INTRODUCE_MYSELF()
		{
			return Localization.Get("INTRODUCE_MYSELF");
		}

		public static string PUT()
		{
			return Localization.Get("PUT");
		}

		public static string OTHERS()
		{
			return Localization.Get("OTHERS");
		}

		public static string CONSTRUCTION2()
		{
			return Localization.Get("CONSTRUCTION2");
		}

		public static string TRAIN_TROOPS()
		{
			return Localization.Get("TRAIN_TROOPS");
		}

		/// <summary>
		/// A separate key from ATACK_UPPER_EXCLAMATION above, although one name is a prefix of the
		/// other.
		/// </summary>
		public static string ATACK_UPPER()
		{
			return Localization.Get("ATACK_UPPER");
		}

		public static string SCOUTS_UPPER()
		{
			return Localization.Get("SCOUTS_UPPER");
		}

		public static string SCOUTS_UPPER_EXCLAMATION()
		{
			return Localization.Get("SCOUTS_UPPER_EXCLAMATION");
		}

		public static string NEED_CASTLE5_FOR_ALTAR()
		{
			return Localization.Get("NEED_CASTLE5_FOR_ALTAR");
		}

		public static string NOT_ENOUGH_RES_GO_TO_PREMIUM()
		{
			return Localization.Get("NOT_ENOUGH_RES_GO_TO_PREMIUM");
		}

		/// <summary>
		/// The _NL counterpart of CLAN_ATTACKS_ALLIES. The suffix makes it a second entry, and no
		/// text is altered in code.
		/// </summary>
		public static string CLAN_ATTACKS_ALLIES_NL()
		{
			return Localization.Get("CLAN_ATTACKS_ALLIES_NL");
		}

		public static string CLAN_ATTACKS_ENEMIES_NL()
		{
			return Localization.Get("CLAN_ATTACKS_ENEMIES_NL");
		}

		public static string CLAN_ATTACKS_CLAN_CONSOLIDATE_NL()
		{
			return Localization.Get("CLAN_ATTACKS_CLAN_CONSOLIDATE_NL");
		}

		public static string CLAN_ATTACKS_CASTLE_NL()
		{
			return Localization.Get("CLAN_ATTACKS_CASTLE_NL");
		}

		public static string TROOP_TRAIN_IS_COMING()
		{
			return Localization.Get("TROOP_TRAIN_IS_COMING");
		}

		/// <summary>
		/// SELECT_ATTACK_TYPE and SELECT_ATTACK_TYPE_COLON earlier are two keys fetched
		/// independently.
		/// </summary>
		public static string SELECT_ATTACK_TYPE()
		{
			return Localization.Get("SELECT_ATTACK_TYPE");
		}

		public static string IN_QUEUE()
		{
			return Localization.Get("IN_QUEUE");
		}

		public static string CLAN_RATING()
		{
			return Localization.Get("CLAN_RATING");
		}

		public static string SCIENCE_NEEDED()
		{
			return Localization.Get("SCIENCE_NEEDED");
		}

		public static string BUILDING_NEEDED()
		{
			return Localization.Get("BUILDING_NEEDED");
		}

		public static string RESPECT_POINTS_COLON()
		{
			return Localization.Get("RESPECT_POINTS_COLON");
		}

		public static string USER_STATUS_CHANGED_TO()
		{
			return Localization.Get("USER_STATUS_CHANGED_TO");
		}

		/// <summary>
		/// DEFENDER_LOWER and AGGRESSOR_LOWER below are parallel keys. No case change is done in
		/// this class.
		/// </summary>
		public static string DEFENDER_LOWER()
		{
			return Localization.Get("DEFENDER_LOWER");
		}

		public static string AGGRESSOR_LOWER()
		{
			return Localization.Get("AGGRESSOR_LOWER");
		}

		public static string CHANGING_NAME_CLAN()
		{
			return Localization.Get("CHANGING_NAME_CLAN");
		}

		public static string CITADEL_CAPTURE()
		{
			return Localization.Get("CITADEL_CAPTURE");
		}

		public static string TRAPS_LIMIT()
		{
			return Localization.Get("TRAPS_LIMIT");
		}

		/// <summary>
		/// Compare TRAPS_LIMIT just above and LIMIT earlier: three keys sharing a word, all
		/// separate.
		/// </summary>
		public static string LIMIT_FULL()
		{
			return Localization.Get("LIMIT_FULL");
		}

		public static string CLAN_HALL_NOT_ENOUGH_RES()
		{
			return Localization.Get("CLAN_HALL_NOT_ENOUGH_RES");
		}

		public static string ASK_LEAVE_CLAN()
		{
			return Localization.Get("ASK_LEAVE_CLAN");
		}

		public static string ENTER_THE_DESIRED_COORDINATES()
		{
			return Localization.Get("ENTER_THE_DESIRED_COORDINATES");
		}

		public static string MINISTRIES()
		{
			return Localization.Get("MINISTRIES");
		}

		public static string ARMY_IN_CITADEL()
		{
			return Localization.Get("ARMY_IN_CITADEL");
		}

		/// <summary>
		/// The _NL form of SEND_REINFORCE. Both keys exist, and each is reached only through its
		/// own method.
		/// </summary>
		public static string SEND_REINFORCE_NL()
		{
			return Localization.Get("SEND_REINFORCE_NL");
		}

		public static string ARMY_BELONGING()
		{
			return Localization.Get("ARMY_BELONGING");
		}

		public static string ASK_FOR_HELP_HAS_BEEN_SEND()
		{
			return Localization.Get("ASK_FOR_HELP_HAS_BEEN_SEND");
		}

		public static string SUM_ATTACK()
		{
			return Localization.Get("SUM_ATTACK");
		}

		public static string DELETE_MARK()
		{
			return Localization.Get("DELETE_MARK");
		}

		public static string BATTLE_IS_GOING()
		{
			return Localization.Get("BATTLE_IS_GOING");
		}

		public static string CLAN_SCINCE_RESTRICTION()
		{
			return Localization.Get("CLAN_SCINCE_RESTRICTION");
		}

		public static string CASTLE_DEFENCER()
		{
			return Localization.Get("CASTLE_DEFENCER");
		}

		/// <summary>
		/// A short key, distinct from IS_FREE and FOR_FREE_UPPER elsewhere in the class.
		/// </summary>
		public static string FREE()
		{
			return Localization.Get("FREE");
		}

		public static string ARMY_IN_CASTLE()
		{
			return Localization.Get("ARMY_IN_CASTLE");
		}

		public static string BOUNTY_FOR_WIN()
		{
			return Localization.Get("BOUNTY_FOR_WIN");
		}

		public static string ARE_YOU_SHURE_TO_CHANGE_LEADER()
		{
			return Localization.Get("ARE_YOU_SHURE_TO_CHANGE_LEADER");
		}

		/// <summary>
		/// The third leadership key, after CLAN_GIVE_LEADERSHIP and its _UPPER form. The _NL suffix
		/// makes it a separate entry.
		/// </summary>
		public static string CLAN_GIVE_LEADERSHIP_NL()
		{
			return Localization.Get("CLAN_GIVE_LEADERSHIP_NL");
		}

		public static string CONTRACT_COMPLETE()
		{
			return Localization.Get("CONTRACT_COMPLETE");
		}

		public static string ALTAR()
		{
			return Localization.Get("ALTAR");
		}

		public static string ALL_ESSENCE_COLON()
		{
			return Localization.Get("ALL_ESSENCE_COLON");
		}

		public static string ESSENCE_SPENDING_IN_HOUR()
		{
			return Localization.Get("ESSENCE_SPENDING_IN_HOUR");
		}

		public static string NOT_SPENDING()
		{
			return Localization.Get("NOT_SPENDING");
		}

		/// <summary>
		/// The literal copies the method name word for word and is passed unchanged.
		/// </summary>
		public static string GIVE_MOAR_ESSENCE_TO_TAKE_BLESS()
		{
			return Localization.Get("GIVE_MOAR_ESSENCE_TO_TAKE_BLESS");
		}

		public static string DEMNATION_COLON()
		{
			return Localization.Get("DEMNATION_COLON");
		}

		public static string ESSENCE_GIVEN_COUNT()
		{
			return Localization.Get("ESSENCE_GIVEN_COUNT");
		}

		public static string LEVEL_UP_TAKE_REWARD()
		{
			return Localization.Get("LEVEL_UP_TAKE_REWARD");
		}

		/// <summary>
		/// The N_ prefix is part of the key name. No number of hours is passed in or placed into
		/// the text here.
		/// </summary>
		public static string N_HOURS_BRACKETS()
		{
			return Localization.Get("N_HOURS_BRACKETS");
		}

		public static string ALTAR_LEVEL_TOO_SMALL()
		{
			return Localization.Get("ALTAR_LEVEL_TOO_SMALL");
		}

		public static string ENTER_CLAN_UPPER()
		{
			return Localization.Get("ENTER_CLAN_UPPER");
		}

		public static string DIPLOMACY_UPPER()
		{
			return Localization.Get("DIPLOMACY_UPPER");
		}

		/// <summary>
		/// DECLARE_WAR_UPPER and SUGGEST_ALLINCE_UPPER just below are independent _UPPER keys.
		/// </summary>
		public static string DECLARE_WAR_UPPER()
		{
			return Localization.Get("DECLARE_WAR_UPPER");
		}

		public static string SUGGEST_ALLINCE_UPPER()
		{
			return Localization.Get("SUGGEST_ALLINCE_UPPER");
		}

		public static string OPEN_CLOSE_CLAN()
		{
			return Localization.Get("OPEN_CLOSE_CLAN");
		}

		public static string CHANGE_AVATAR()
		{
			return Localization.Get("CHANGE_AVATAR");
		}

		public static string NEED_SELECT_ARMY()
		{
			return Localization.Get("NEED_SELECT_ARMY");
		}

		public static string LEADER_CLAN_COLON()
		{
			return Localization.Get("LEADER_CLAN_COLON");
		}

		public static string POWER_COLON()
		{
			return Localization.Get("POWER_COLON");
		}

		public static string TITLE_COLON()
		{
			return Localization.Get("TITLE_COLON");
		}

		public static string WRITE_TO_ALL()
		{
			return Localization.Get("WRITE_TO_ALL");
		}

		/// <summary>
		/// The key is spelled BUILDING_QUIUE_IS_FULL_PAY, exactly as the method name, and is
		/// separate from BUILDING_QUEUE_FILLED.
		/// </summary>
		public static string BUILDING_QUIUE_IS_FULL_PAY()
		{
			return Localization.Get("BUILDING_QUIUE_IS_FULL_PAY");
		}

		public static string FUNC_NOT_EVAILABLE()
		{
			return Localization.Get("FUNC_NOT_EVAILABLE");
		}

		public static string CLANHALL_NAME()
		{
			return Localization.Get("CLANHALL_NAME");
		}

		public static string CLAN_DESCRIPTION()
		{
			return Localization.Get("CLAN_DESCRIPTION");
		}

		public static string CITADEL_UP_RESTR()
		{
			return Localization.Get("CITADEL_UP_RESTR");
		}

		/// <summary>
		/// IN_QUEUE and IN_QUEUE_LOWER are two keys. The _LOWER form does not reuse IN_QUEUE's
		/// entry.
		/// </summary>
		public static string IN_QUEUE_LOWER()
		{
			return Localization.Get("IN_QUEUE_LOWER");
		}

		public static string CLAN_CITADEL()
		{
			return Localization.Get("CLAN_CITADEL");
		}

		public static string REGULAR_QUESTS()
		{
			return Localization.Get("REGULAR_QUESTS");
		}

		public static string TAKE_REWARD()
		{
			return Localization.Get("TAKE_REWARD");
		}

		public static string COMPANE()
		{
			return Localization.Get("COMPANE");
		}

		/// <summary>
		/// QUESTS and QUESTS2 are two entries. The trailing 2 is literal.
		/// </summary>
		public static string QUESTS2()
		{
			return Localization.Get("QUESTS2");
		}

		public static string BONUS_STATUS_COLON()
		{
			return Localization.Get("BONUS_STATUS_COLON");
		}

		public static string UNKNOWN_CITY()
		{
			return Localization.Get("UNKNOWN_CITY");
		}

		public static string MASSACRE_DESCRIPTION()
		{
			return Localization.Get("MASSACRE_DESCRIPTION");
		}

		public static string PLUNDER_DESCRIPTION()
		{
			return Localization.Get("PLUNDER_DESCRIPTION");
		}

		/// <summary>
		/// CITYES and CITYES_COLON share the spelling CITYES and are still two separate keys.
		/// </summary>
		public static string CITYES_COLON()
		{
			return Localization.Get("CITYES_COLON");
		}

		public static string NAME_COLON()
		{
			return Localization.Get("NAME_COLON");
		}

		public static string USER_RATING_COLON()
		{
			return Localization.Get("USER_RATING_COLON");
		}

		public static string RANK_COLON()
		{
			return Localization.Get("RANK_COLON");
		}

		public static string CITADEL_CAPTURE_DESCRIPTION()
		{
			return Localization.Get("CITADEL_CAPTURE_DESCRIPTION");
		}

		public static string FIELD_CAPTURE()
		{
			return Localization.Get("FIELD_CAPTURE");
		}

		public static string PROFIT()
		{
			return Localization.Get("PROFIT");
		}

		public static string ONLINE_BONUS()
		{
			return Localization.Get("ONLINE_BONUS");
		}

		/// <summary>
		/// PROGRESS_TEXT_CARNAGE_FROM and _TO below are a pair. Each is fixed in its own method
		/// rather than chosen by an argument.
		/// </summary>
		public static string PROGRESS_TEXT_CARNAGE_FROM()
		{
			return Localization.Get("PROGRESS_TEXT_CARNAGE_FROM");
		}

		public static string PROGRESS_TEXT_CARNAGE_TO()
		{
			return Localization.Get("PROGRESS_TEXT_CARNAGE_TO");
		}

		public static string BUILD_WAR_ACADEMY()
		{
			return Localization.Get("BUILD_WAR_ACADEMY");
		}

		public static string IS_LAST_LEVEL()
		{
			return Localization.Get("IS_LAST_LEVEL");
		}

		public static string UPGRADE_WAR_ACADEMY()
		{
			return Localization.Get("UPGRADE_WAR_ACADEMY");
		}

		public static string POWER()
		{
			return Localization.Get("POWER");
		}

		/// <summary>
		/// DENY and the earlier DENY_UPPER are independent keys.
		/// </summary>
		public static string DENY()
		{
			return Localization.Get("DENY");
		}

		public static string REINFORCE_FROM()
		{
			return Localization.Get("REINFORCE_FROM");
		}

		public static string CLAN_INVITES()
		{
			return Localization.Get("CLAN_INVITES");
		}

		public static string SENDER()
		{
			return Localization.Get("SENDER");
		}

		public static string FIELD_ALIAN_UPPER()
		{
			return Localization.Get("FIELD_ALIAN_UPPER");
		}

		public static string PROTECTION()
		{
			return Localization.Get("PROTECTION");
		}

		/// <summary>
		/// CONSTRUCTOR and CONSTRUCTOR_MODE are two entries. The longer key is not built from the
		/// shorter one.
		/// </summary>
		public static string CONSTRUCTOR_MODE()
		{
			return Localization.Get("CONSTRUCTOR_MODE");
		}

		public static string RATE_OF_ACCUMULATION()
		{
			return Localization.Get("RATE_OF_ACCUMULATION");
		}

		public static string FIELD_BELONG_TO()
		{
			return Localization.Get("FIELD_BELONG_TO");
		}

		public static string SCIENCE_FINISHED()
		{
			return Localization.Get("SCIENCE_FINISHED");
		}

		public static string CANT_CREATE_CITY_EXPL()
		{
			return Localization.Get("CANT_CREATE_CITY_EXPL");
		}

		public static string DAILY_HELP_LIMIT()
		{
			return Localization.Get("DAILY_HELP_LIMIT");
		}

		public static string IS_FREE()
		{
			return Localization.Get("IS_FREE");
		}

		/// <summary>
		/// OF_ATTACK_LOWER, OF_DEFENCE_LOWER and LEVEL_LOWER follow here. The _LOWER suffix is only
		/// key naming.
		/// </summary>
		public static string OF_ATTACK_LOWER()
		{
			return Localization.Get("OF_ATTACK_LOWER");
		}

		public static string OF_DEFENCE_LOWER()
		{
			return Localization.Get("OF_DEFENCE_LOWER");
		}

		public static string LEVEL_LOWER()
		{
			return Localization.Get("LEVEL_LOWER");
		}

		public static string RESPECT_CONTRACT_FINISHED()
		{
			return Localization.Get("RESPECT_CONTRACT_FINISHED");
		}

		public static string DISTANCE_EXCEPTION()
		{
			return Localization.Get("DISTANCE_EXCEPTION");
		}

		/// <summary>
		/// BUILD_UPPER is separate from BUILD and BUY_UPPER. Nothing in the method changes letter
		/// case.
		/// </summary>
		public static string BUILD_UPPER()
		{
			return Localization.Get("BUILD_UPPER");
		}

		public static string ALTAR_DISABLED()
		{
			return Localization.Get("ALTAR_DISABLED");
		}

		public static string DONT_NEED_HEAL()
		{
			return Localization.Get("DONT_NEED_HEAL");
		}

		public static string TO_LOW_LEVEL_MAIN_BUILDING()
		{
			return Localization.Get("TO_LOW_LEVEL_MAIN_BUILDING");
		}

		public static string CITY_NAME_CHANGED()
		{
			return Localization.Get("CITY_NAME_CHANGED");
		}

		/// <summary>
		/// The literal copies the method name, PRESTOL_WAR_SOON.
		/// </summary>
		public static string PRESTOL_WAR_SOON()
		{
			return Localization.Get("PRESTOL_WAR_SOON");
		}

		public static string GO_TO_MAP()
		{
			return Localization.Get("GO_TO_MAP");
		}

		public static string GO_TO_CITY()
		{
			return Localization.Get("GO_TO_CITY");
		}

		public static string DESC_NO_TRAIN()
		{
			return Localization.Get("DESC_NO_TRAIN");
		}

		public static string NO_REINFORCE()
		{
			return Localization.Get("NO_REINFORCE");
		}

		/// <summary>
		/// NO_REINFORCE and NO_SELF_REINFORCE are two keys, differing by the word SELF.
		/// </summary>
		public static string NO_SELF_REINFORCE()
		{
			return Localization.Get("NO_SELF_REINFORCE");
		}

		public static string NO_ARMY_MOVE()
		{
			return Localization.Get("NO_ARMY_MOVE");
		}

		public static string ARMY_MOVE()
		{
			return Localization.Get("ARMY_MOVE");
		}

		/// <summary>
		/// SELECT_ALL and UNSELECT_ALL below are separate lookups. Neither negates the other in
		/// code.
		/// </summary>
		public static string SELECT_ALL()
		{
			return Localization.Get("SELECT_ALL");
		}

		public static string UNSELECT_ALL()
		{
			return Localization.Get("UNSELECT_ALL");
		}

		public static string ATTACK_WASNOT_SUCCESSFUL()
		{
			return Localization.Get("ATTACK_WASNOT_SUCCESSFUL");
		}

		public static string RECONNOITRE_WASNOT_SUCCESSFUL()
		{
			return Localization.Get("RECONNOITRE_WASNOT_SUCCESSFUL");
		}

		/// <summary>
		/// A short key. ALL_MARKS and ALL_ESSENCE_COLON elsewhere are separate entries.
		/// </summary>
		public static string ALL()
		{
			return Localization.Get("ALL");
		}

		public static string SUCCESSFULLY_SENT_TO_CITADEL()
		{
			return Localization.Get("SUCCESSFULLY_SENT_TO_CITADEL");
		}

		public static string ASK_KICK_MEMBER()
		{
			return Localization.Get("ASK_KICK_MEMBER");
		}

		public static string CLAN_OPENED()
		{
			return Localization.Get("CLAN_OPENED");
		}

		public static string CLAN_CLOSED()
		{
			return Localization.Get("CLAN_CLOSED");
		}

		/// <summary>
		/// NOT_ASSIGNED and NOT_ASSIGNED2 are two keys. Callers choose one by calling its method.
		/// </summary>
		public static string NOT_ASSIGNED2()
		{
			return Localization.Get("NOT_ASSIGNED2");
		}

		public static string TREASURY_EXPLICATION()
		{
			return Localization.Get("TREASURY_EXPLICATION");
		}

		public static string DELIVERY_RES()
		{
			return Localization.Get("DELIVERY_RES");
		}

		public static string INQUIRY_RES()
		{
			return Localization.Get("INQUIRY_RES");
		}

		public static string CLAN_TREASURE()
		{
			return Localization.Get("CLAN_TREASURE");
		}

		public static string NECESSARY_TO_CAPTURE_CLANHALL_AND_BUILD_MINISTRY()
		{
			return Localization.Get("NECESSARY_TO_CAPTURE_CLANHALL_AND_BUILD_MINISTRY");
		}

		public static string BUILDING_DESTROY()
		{
			return Localization.Get("BUILDING_DESTROY");
		}

		public static string HOUSES()
		{
			return Localization.Get("HOUSES");
		}

		/// <summary>
		/// USER_NAME_NL, CITY_NAME_NL and NEED_TROOPS_NL follow here. Each _NL key stands apart
		/// from its base key.
		/// </summary>
		public static string USER_NAME_NL()
		{
			return Localization.Get("USER_NAME_NL");
		}

		public static string CITY_NAME_NL()
		{
			return Localization.Get("CITY_NAME_NL");
		}

		public static string NEED_TROOPS_NL()
		{
			return Localization.Get("NEED_TROOPS_NL");
		}

		/// <summary>
		/// Takes no count argument. Any number of marches is combined with the text by the caller.
		/// </summary>
		public static string AVAILABLE_MARCHES_COLON()
		{
			return Localization.Get("AVAILABLE_MARCHES_COLON");
		}

		public static string CLAN_UPPER()
		{
			return Localization.Get("CLAN_UPPER");
		}

		public static string ADVANTAGES_OF_CLAN()
		{
			return Localization.Get("ADVANTAGES_OF_CLAN");
		}

		public static string YOUR_APPLICATION_FOR_MEMBERSHIP()
		{
			return Localization.Get("YOUR_APPLICATION_FOR_MEMBERSHIP");
		}

		public static string APPLICATION_FOR_MEMBERSHIP_AGO()
		{
			return Localization.Get("APPLICATION_FOR_MEMBERSHIP_AGO");
		}

		public static string DISMISS()
		{
			return Localization.Get("DISMISS");
		}

		/// <summary>
		/// Returns text only. The number of days is not passed to this method.
		/// </summary>
		public static string DAYS_AGO()
		{
			return Localization.Get("DAYS_AGO");
		}

		public static string INVITE_FOR_MEMBERSHIP_COME()
		{
			return Localization.Get("INVITE_FOR_MEMBERSHIP_COME");
		}

		public static string APPLICATION_SEND()
		{
			return Localization.Get("APPLICATION_SEND");
		}

		/// <summary>
		/// The _1 ending is literal, and this is the only HAS_PCS_ key in the class.
		/// </summary>
		public static string HAS_PCS_1()
		{
			return Localization.Get("HAS_PCS_1");
		}

		public static string TYPE_ERROR()
		{
			return Localization.Get("TYPE_ERROR");
		}

		public static string PROFILE_OF_OWNERSHIP()
		{
			return Localization.Get("PROFILE_OF_OWNERSHIP");
		}

		public static string PROFILE_OF_FIELD()
		{
			return Localization.Get("PROFILE_OF_FIELD");
		}

		public static string NOT_ENOUGH_CARRIAGES()
		{
			return Localization.Get("NOT_ENOUGH_CARRIAGES");
		}

		public static string NOT_ENOUGH_SILVER()
		{
			return Localization.Get("NOT_ENOUGH_SILVER");
		}

		/// <summary>
		/// TAXES, TAXES_COLON and TAXES_PERCENT are three entries. No percentage is formatted here.
		/// </summary>
		public static string TAXES_PERCENT()
		{
			return Localization.Get("TAXES_PERCENT");
		}

		public static string FIELD_POINTS()
		{
			return Localization.Get("FIELD_POINTS");
		}

		public static string MARKS()
		{
			return Localization.Get("MARKS");
		}

		public static string MARKS_POINTS_CITIES()
		{
			return Localization.Get("MARKS_POINTS_CITIES");
		}

		/// <summary>
		/// A fixed key. Nothing in this class checks any limit.
		/// </summary>
		public static string UNLIMITED()
		{
			return Localization.Get("UNLIMITED");
		}

		public static string ADVENTURES()
		{
			return Localization.Get("ADVENTURES");
		}

		public static string DONE_QUESTS()
		{
			return Localization.Get("DONE_QUESTS");
		}

		public static string RUNTIME()
		{
			return Localization.Get("RUNTIME");
		}

		public static string UNIVERSITY_LVL()
		{
			return Localization.Get("UNIVERSITY_LVL");
		}

		public static string CHOISE_SCIENCE()
		{
			return Localization.Get("CHOISE_SCIENCE");
		}

		/// <summary>
		/// NEED2, NEED_MORE and NEEDED are separate keys. The class forms no variants of NEED.
		/// </summary>
		public static string NEEDED()
		{
			return Localization.Get("NEEDED");
		}

		public static string COMEBACK_CARRIAGE()
		{
			return Localization.Get("COMEBACK_CARRIAGE");
		}

		/// <summary>
		/// COMEBACK_CARRIAGE and COMEBACK_CARRIAGE_IN are two keys. No time is passed to either.
		/// </summary>
		public static string COMEBACK_CARRIAGE_IN()
		{
			return Localization.Get("COMEBACK_CARRIAGE_IN");
		}

		public static string STUDIED_UPPER()
		{
			return Localization.Get("STUDIED_UPPER");
		}

		public static string STUDING()
		{
			return Localization.Get("STUDING");
		}

		public static string CONTRACT_COME_SOON()
		{
			return Localization.Get("CONTRACT_COME_SOON");
		}

		public static string HOURS_REDUCTION()
		{
			return Localization.Get("HOURS_REDUCTION");
		}

		public static string RECOMMENDED_QUEST()
		{
			return Localization.Get("RECOMMENDED_QUEST");
		}

		public static string CONSTRUCTION_IN_PROGRESS()
		{
			return Localization.Get("CONSTRUCTION_IN_PROGRESS");
		}

		/// <summary>
		/// COMPLETE and COMPLETE_BUILDING are separate entries fetched by separate methods.
		/// </summary>
		public static string COMPLETE()
		{
			return Localization.Get("COMPLETE");
		}

		public static string PREMIUM_ITEMS_COUNT_HAVE()
		{
			return Localization.Get("PREMIUM_ITEMS_COUNT_HAVE");
		}

		public static string RECRUITMENT_COLON()
		{
			return Localization.Get("RECRUITMENT_COLON");
		}

		public static string UPGRADE_TO_LEVEL()
		{
			return Localization.Get("UPGRADE_TO_LEVEL");
		}

		/// <summary>
		/// The key keeps the method name's spelling, DESTROING_COLON, and is distinct from
		/// BUILDING_DESTROING.
		/// </summary>
		public static string DESTROING_COLON()
		{
			return Localization.Get("DESTROING_COLON");
		}

		public static string STUDYING_COLON()
		{
			return Localization.Get("STUDYING_COLON");
		}

		public static string CAN_NOT_SEND_ARMY_FROM_THIS_CITY()
		{
			return Localization.Get("CAN_NOT_SEND_ARMY_FROM_THIS_CITY");
		}

		public static string ACCEPT_IN_CLAN()
		{
			return Localization.Get("ACCEPT_IN_CLAN");
		}

		public static string NOT_ACCEPT_IN_CLAN()
		{
			return Localization.Get("NOT_ACCEPT_IN_CLAN");
		}

		public static string MEMBER_COUNT_CLAN()
		{
			return Localization.Get("MEMBER_COUNT_CLAN");
		}

		/// <summary>
		/// The key is spelled GARNARY, exactly as the method name, and is passed unchanged.
		/// </summary>
		public static string GARNARY()
		{
			return Localization.Get("GARNARY");
		}

		public static string BASE_STORAGE()
		{
			return Localization.Get("BASE_STORAGE");
		}

		public static string AWARD_FOR_ONLINE()
		{
			return Localization.Get("AWARD_FOR_ONLINE");
		}

		public static string AFTER_MINUTES()
		{
			return Localization.Get("AFTER_MINUTES");
		}

		/// <summary>
		/// Compare AFTER_MINUTES and MINUTS: three keys with related names and independent entries.
		/// </summary>
		public static string TO_MIN()
		{
			return Localization.Get("TO_MIN");
		}

		public static string GAIN()
		{
			return Localization.Get("GAIN");
		}

		public static string BUILT_COLON()
		{
			return Localization.Get("BUILT_COLON");
		}

		public static string NOT_ENOUGH_RESPECT()
		{
			return Localization.Get("NOT_ENOUGH_RESPECT");
		}

		public static string BEGINNER_CHEST_TITLE()
		{
			return Localization.Get("BEGINNER_CHEST_TITLE");
		}

		/// <summary>
		/// YOUR_BONUS and TOTAL_BONUS_IN_CITY below are separate lookups. No bonus value is passed
		/// in.
		/// </summary>
		public static string YOUR_BONUS()
		{
			return Localization.Get("YOUR_BONUS");
		}

		public static string TOTAL_BONUS_IN_CITY()
		{
			return Localization.Get("TOTAL_BONUS_IN_CITY");
		}

		public static string STASH()
		{
			return Localization.Get("STASH");
		}

		public static string NOT_ENOUGH_RES_CLAN_HALL()
		{
			return Localization.Get("NOT_ENOUGH_RES_CLAN_HALL");
		}

		public static string SAY_LATER()
		{
			return Localization.Get("SAY_LATER");
		}

		/// <summary>
		/// SPECIAL_OFFER_LABEL and SPECIAL_OFFER_TITLE are two entries differing in the last word.
		/// </summary>
		public static string SPECIAL_OFFER_LABEL()
		{
			return Localization.Get("SPECIAL_OFFER_LABEL");
		}

		public static string SPECIAL_OFFER_TITLE()
		{
			return Localization.Get("SPECIAL_OFFER_TITLE");
		}

		public static string IN_PROGRESS()
		{
			return Localization.Get("IN_PROGRESS");
		}

		public static string RALLY_POINT_EXCEPTION()
		{
			return Localization.Get("RALLY_POINT_EXCEPTION");
		}

		public static string ESSENCE()
		{
			return Localization.Get("ESSENCE");
		}

		public static string CLANHALL_INFO_ONLY_FOR_MEMBERS()
		{
			return Localization.Get("CLANHALL_INFO_ONLY_FOR_MEMBERS");
		}

		public static string SCIENCES_AND_UPGRADES()
		{
			return Localization.Get("SCIENCES_AND_UPGRADES");
		}

		public static string BUILT()
		{
			return Localization.Get("BUILT");
		}

		/// <summary>
		/// TH_LEVEL and TH_LEVEL_2 are distinct keys. The _2 suffix is literal.
		/// </summary>
		public static string TH_LEVEL_2()
		{
			return Localization.Get("TH_LEVEL_2");
		}

		public static string SUPER_DEAL()
		{
			return Localization.Get("SUPER_DEAL");
		}

		public static string SALE_END()
		{
			return Localization.Get("SALE_END");
		}

		public static string TROOPS_NOT_RECRUIT()
		{
			return Localization.Get("TROOPS_NOT_RECRUIT");
		}

		/// <summary>
		/// Returns text only. Whether anything is being built is decided by the caller.
		/// </summary>
		public static string NOTHING_BUILD()
		{
			return Localization.Get("NOTHING_BUILD");
		}

		public static string START_TO_BUILD()
		{
			return Localization.Get("START_TO_BUILD");
		}

		public static string ARMY_NOT_MOVE()
		{
			return Localization.Get("ARMY_NOT_MOVE");
		}

		public static string SCIENCES_NOT_STUDY()
		{
			return Localization.Get("SCIENCES_NOT_STUDY");
		}

		public static string UPGRADE_TROOPS()
		{
			return Localization.Get("UPGRADE_TROOPS");
		}

		public static string STUDY_SCIENCES()
		{
			return Localization.Get("STUDY_SCIENCES");
		}

		public static string CLAN_STATISTICS()
		{
			return Localization.Get("CLAN_STATISTICS");
		}

		/// <summary>
		/// Performs no emptiness check; it only fetches the key's text.
		/// </summary>
		public static string TAB_IS_EMPTY()
		{
			return Localization.Get("TAB_IS_EMPTY");
		}

		public static string FIELD_CLANMATE_EXPLICATION()
		{
			return Localization.Get("FIELD_CLANMATE_EXPLICATION");
		}

		public static string BUILDINGS_WERE_DAMAGED()
		{
			return Localization.Get("BUILDINGS_WERE_DAMAGED");
		}

		public static string ENEMY_ATTACKS()
		{
			return Localization.Get("ENEMY_ATTACKS");
		}

		public static string FILED_PROGRESS()
		{
			return Localization.Get("FILED_PROGRESS");
		}

		/// <summary>
		/// The _EXPL ending is part of the key, as in CANT_CREATE_CITY_EXPL.
		/// </summary>
		public static string DROP_IMMORTAL_EXPL()
		{
			return Localization.Get("DROP_IMMORTAL_EXPL");
		}

		public static string INTO_BATTLE()
		{
			return Localization.Get("INTO_BATTLE");
		}

		public static string TO_RECEDE()
		{
			return Localization.Get("TO_RECEDE");
		}

		public static string COLLECTING()
		{
			return Localization.Get("COLLECTING");
		}

		/// <summary>
		/// The key is spelled RESOURCE_COLECTING_NL, as the method name. The _NL suffix does not
		/// tie it to COLLECTING above.
		/// </summary>
		public static string RESOURCE_COLECTING_NL()
		{
			return Localization.Get("RESOURCE_COLECTING_NL");
		}

		public static string PROCESS_DESTROY_BUILDING()
		{
			return Localization.Get("PROCESS_DESTROY_BUILDING");
		}

		public static string ONLY_LEADER_CAN_BUILD()
		{
			return Localization.Get("ONLY_LEADER_CAN_BUILD");
		}

		public static string MINISTR_NOT_ASSIGNED()
		{
			return Localization.Get("MINISTR_NOT_ASSIGNED");
		}

		/// <summary>
		/// ENTER and ENTER2 are two keys. The 2 does not select anything at run time.
		/// </summary>
		public static string ENTER2()
		{
			return Localization.Get("ENTER2");
		}

		public static string DONT_WORKS2()
		{
			return Localization.Get("DONT_WORKS2");
		}

		public static string WORKS2()
		{
			return Localization.Get("WORKS2");
		}

		/// <summary>
		/// WORK, WORK2, WORKS and WORKS2 are four separate keys fetched by four methods.
		/// </summary>
		public static string WORK2()
		{
			return Localization.Get("WORK2");
		}

		public static string YOU_ARE_MINISTER_START_WORK()
		{
			return Localization.Get("YOU_ARE_MINISTER_START_WORK");
		}

		public static string YOU_ARE_MINISTER_AT_WORK()
		{
			return Localization.Get("YOU_ARE_MINISTER_AT_WORK");
		}

		public static string MINISTER_DONT_WORK()
		{
			return Localization.Get("MINISTER_DONT_WORK");
		}

		public static string MINISTR_ARE_WORK()
		{
			return Localization.Get("MINISTR_ARE_WORK");
		}

		public static string CHANGE_MINISTER()
		{
			return Localization.Get("CHANGE_MINISTER");
		}

		public static string WRITE_TO_MINISTER()
		{
			return Localization.Get("WRITE_TO_MINISTER");
		}

		public static string IT_ISNT_CONSTUCTED()
		{
			return Localization.Get("IT_ISNT_CONSTUCTED");
		}

		/// <summary>
		/// MINISTR_NOT_ASSIGNED and MINISTR_NOT_ASSIGNED2 are independent entries.
		/// </summary>
		public static string MINISTR_NOT_ASSIGNED2()
		{
			return Localization.Get("MINISTR_NOT_ASSIGNED2");
		}

		public static string CLAN_CHAT_ACCESS()
		{
			return Localization.Get("CLAN_CHAT_ACCESS");
		}

		public static string CLAN_NEED_FOR()
		{
			return Localization.Get("CLAN_NEED_FOR");
		}

		public static string CLANHALL_EMPTY()
		{
			return Localization.Get("CLANHALL_EMPTY");
		}

		public static string MONTH_AVERAGE()
		{
			return Localization.Get("MONTH_AVERAGE");
		}

		/// <summary>
		/// The key keeps the method name's spelling, STUDING_ALR_COLON, and is separate from
		/// STUDYING_COLON.
		/// </summary>
		public static string STUDING_ALR_COLON()
		{
			return Localization.Get("STUDING_ALR_COLON");
		}

		public static string SELECT_AVATAR()
		{
			return Localization.Get("SELECT_AVATAR");
		}

		public static string BACK()
		{
			return Localization.Get("BACK");
		}

		/// <summary>
		/// The _2 form of PUBLIC_PURSE_RESOURCES. The two entries are looked up independently.
		/// </summary>
		public static string PUBLIC_PURSE_RESOURCES_2()
		{
			return Localization.Get("PUBLIC_PURSE_RESOURCES_2");
		}

		public static string NO_RESOURSE_POINT()
		{
			return Localization.Get("NO_RESOURSE_POINT");
		}

		public static string IMMORTAL_TIME()
		{
			return Localization.Get("IMMORTAL_TIME");
		}

		public static string ASSIGNED()
		{
			return Localization.Get("ASSIGNED");
		}

		public static string USER_WAS_ASSIGNED_AT_POST()
		{
			return Localization.Get("USER_WAS_ASSIGNED_AT_POST");
		}

		public static string USER_WAS_DISMISSED()
		{
			return Localization.Get("USER_WAS_DISMISSED");
		}

		public static string TAKE_REWARD_UPPER()
		{
			return Localization.Get("TAKE_REWARD_UPPER");
		}

		/// <summary>
		/// Returns text only. No tournament state is read in this class.
		/// </summary>
		public static string TOURNAMENT_ALONE()
		{
			return Localization.Get("TOURNAMENT_ALONE");
		}

		public static string FINISHED()
		{
			return Localization.Get("FINISHED");
		}

		public static string YOUR_REWARD_COLON()
		{
			return Localization.Get("YOUR_REWARD_COLON");
		}

		public static string NEED_RANG()
		{
			return Localization.Get("NEED_RANG ");
		}

		public static string YOU_TAKE_A_PLACE()
		{
			return Localization.Get("YOU_TAKE_A_PLACE");
		}

		/// <summary>
		/// GOLDEN_LEAGUE, SILVER_LEAGUE and BRONSE_LEAGUE follow here. The league is chosen by
		/// which method is called.
		/// </summary>
		public static string GOLDEN_LEAGUE()
		{
			return Localization.Get("GOLDEN_LEAGUE");
		}

		public static string SILVER_LEAGUE()
		{
			return Localization.Get("SILVER_LEAGUE");
		}

		public static string BRONSE_LEAGUE()
		{
			return Localization.Get("BRONSE_LEAGUE");
		}

		/// <summary>
		/// BUILD_MINISTRIES and BUILD_MINISTRIES2 are two keys. The 2 is part of the literal.
		/// </summary>
		public static string BUILD_MINISTRIES2()
		{
			return Localization.Get("BUILD_MINISTRIES2");
		}

		public static string BIG_DESCRIPTION_FOR_CLAN_HALL()
		{
			return Localization.Get("BIG_DESCRIPTION_FOR_CLAN_HALL");
		}

		public static string CITADEL_IS_NEEDED_FOR()
		{
			return Localization.Get("CITADEL_IS_NEEDED_FOR");
		}

		public static string YOUR_CLAN_HAVE_NOT_CITADEL()
		{
			return Localization.Get("YOUR_CLAN_HAVE_NOT_CITADEL");
		}

		public static string CITADEL_BIG_DESCRIPTION()
		{
			return Localization.Get("CITADEL_BIG_DESCRIPTION");
		}

		public static string SHOW_THE_LIST_WITH_ALL_CITADELS()
		{
			return Localization.Get("SHOW_THE_LIST_WITH_ALL_CITADELS");
		}

		/// <summary>
		/// The key keeps the method name's spelling, RANG_DOWN_EXPLICATION, and is separate from
		/// RANK_DOWN.
		/// </summary>
		public static string RANG_DOWN_EXPLICATION()
		{
			return Localization.Get("RANG_DOWN_EXPLICATION");
		}

		public static string ONLY_LATIN()
		{
			return Localization.Get("ONLY_LATIN");
		}

		public static string ROOM_ACTIVATE_DESC()
		{
			return Localization.Get("ROOM_ACTIVATE_DESC");
		}

		public static string CHANGING_NAME_CITY()
		{
			return Localization.Get("CHANGING_NAME_CITY");
		}

		/// <summary>
		/// Returns text only. Connection state is not checked in this class.
		/// </summary>
		public static string SERVER_CONNECTION_IS_LOST()
		{
			return Localization.Get("SERVER_CONNECTION_IS_LOST");
		}

		public static string CONNECTING_WITH_SERVER()
		{
			return Localization.Get("CONNECTING_WITH_SERVER");
		}

		public static string UNSUCCESSFUL_CONNECTION_SETUP()
		{
			return Localization.Get("UNSUCCESSFUL_CONNECTION_SETUP");
		}

		public static string SOON()
		{
			return Localization.Get("SOON");
		}

		public static string REINFORCEMENT_NEED()
		{
			return Localization.Get("REINFORCEMENT_NEED");
		}

		public static string SEND_SETTLERS_RESTRICTION()
		{
			return Localization.Get("SEND_SETTLERS_RESTRICTION");
		}

		/// <summary>
		/// SEND_SETTLERS and SEND_SETTLERS_RESTRICTION just above are separate keys.
		/// </summary>
		public static string SEND_SETTLERS()
		{
			return Localization.Get("SEND_SETTLERS");
		}

		public static string IMMORTAL_EXCEPTION()
		{
			return Localization.Get("IMMORTAL_EXCEPTION");
		}

		public static string REFUSE()
		{
			return Localization.Get("REFUSE");
		}

		public static string FROM_WHOM_COLON()
		{
			return Localization.Get("FROM_WHOM_COLON");
		}

		public static string TO_WHOM_COLON()
		{
			return Localization.Get("TO_WHOM_COLON");
		}

		public static string MY_TROOPS()
		{
			return Localization.Get("MY_TROOPS");
		}

		/// <summary>
		/// MY_TROOPS and OTHER_TROOPS are a parallel pair, each with its own fixed key.
		/// </summary>
		public static string OTHER_TROOPS()
		{
			return Localization.Get("OTHER_TROOPS");
		}

		public static string LOOK_UPPER()
		{
			return Localization.Get("LOOK_UPPER");
		}

		/// <summary>
		/// NO and NO2 are two entries. The 2 is literal and is not an argument.
		/// </summary>
		public static string NO2()
		{
			return Localization.Get("NO2");
		}

		public static string MAXIMUM_NUMBERS_OF_PROVINCE()
		{
			return Localization.Get("MAXIMUM_NUMBERS_OF_PROVINCE");
		}

		/// <summary>
		/// The last accessor in the class. A new text needs a new method of this same shape, since
		/// no lookup by arbitrary key is exposed here.
		/// </summary>
		public static string ITS_ALREADY_BASED_FROM()
		{
			return Localization.Get("ITS_ALREADY_BASED_FROM");
		}
	}
}
