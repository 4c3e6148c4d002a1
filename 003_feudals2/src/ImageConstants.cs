/*
 * Holds image resource names as string constants, grouped by the screens and widgets they belong
 * to. The values come in three forms: complete file names ending in .png, bare base names with no
 * extension, and patterns with a {0} slot that a caller fills through string formatting before
 * use. Most buttons come as a pair of a normal file and a pressed file, and several constants with
 * different names hold the very same literal. Nothing here runs. Each member is a const, so its
 * value is copied into the compiled code of whatever reads it.
 */
namespace feudals2
{
    /// <summary>
    /// Has only public const string fields and no methods, so members are read as
    /// ImageConstants.NAME without an instance. C# inlines const strings where they are used, so a
    /// changed value reaches another assembly only after that assembly is recompiled.
    /// </summary>
    public class ImageConstants
    {
        /// <summary>
        /// The STAMP values have no file extension, unlike most values in this class. STAMP_EMPTY
        /// is the only stamp with no _read twin among the REP constants below.
        /// </summary>
        public const string STAMP_EMPTY = "stamp";
        public const string STAMP_ATTACK = "stamp_attack";
        public const string STAMP_DEF = "stamp_def";
        public const string STAMP_SCOUT = "stamp_scout";
        public const string STAMP_TRADE = "stamp_trade";
        public const string STAMP_REINFORCEMENT = "stamp_reinforcement";
        public const string STAMP_CASTLE = "stamp_castle";
        /// <summary>
        /// Each REP value is its STAMP counterpart with _read appended. For example, STAMP_TRADE
        /// holds stamp_trade and REP_TRADE holds stamp_trade_read. To keep the pairing for a new
        /// stamp kind, add both entries.
        /// </summary>
        public const string REP_ATTACK = "stamp_attack_read";
        public const string REP_DEF = "stamp_def_read";
        public const string REP_SCOUT = "stamp_scout_read";
        public const string REP_TRADE = "stamp_trade_read";
        public const string REP_REINFORCEMENT = "stamp_reinforcement_read";
        public const string REP_CASTLE = "stamp_castle_read";

        /// <summary>
        /// These resource icons are bare base names. IMAGE_WOOD_ICON, IMAGE_IRON_ICON,
        /// IMAGE_STONE_ICON, IMAGE_ZERNO_ICON and IMAGE_BLOOD_ICON further down name the same bases
        /// with .png, so the two groups differ only by the extension. ICON_RES_SILVER has no .png
        /// twin in this class.
        /// </summary>
        public const string ICON_RES_WOOD = "ic_drova";
        public const string ICON_RES_IRON = "ic_metall";
        public const string ICON_RES_STONE = "ic_stone";
        public const string ICON_RES_FOOD = "ic_zerno";
        public const string ICON_RES_SILVER = "ic_silver";
        public const string ICON_RES_BLOOD = "ic_blood";
        public const string UNIT_BUY_SHADOW = "unit_buy_shadow.png";

        /// <summary>
        /// The third and fourth pictures hold the same literals as BUTTON_UPGRADE_REAL and
        /// BUTTON_UPGRADE_REAL_PRESSED near the end. They are separate constants, so editing one
        /// pair leaves the other unchanged.
        /// </summary>
        public const string EXPL_WINDOW_PICTURE1 = "window_help_avatar.png";
        public const string EXPL_WINDOW_PICTURE2 = "window_help.png";
        public const string EXPL_WINDOW_PICTURE3 = "button_upgrade_real.png";
        public const string EXPL_WINDOW_PICTURE4 = "button_upgrade_real_pressed.png";

        public const string MARKER_EMPTY_CELL = "city_вЂ‹вЂ‹ornament.png"; //КЛЕТКА ДЛЯ НАЧАЛЬНОЙ МЕТОЧКИ
        public const string ACHIEVEMENT_EMPTY = "achievement_cap.png"; //ПУСТАЯ АЧИВКА
        public const string ACHIEVEMENT_HOOD = "achievement_hood.png"; //ЗАПОЛНЕНАЯ АЧИВКА
        public const string PANEL_SUBHEADING = "panel_subheading.png"; //надпись "альянс" "наука" "исследования" "профиль"
        public const string IMAGE_MAP_GRID = "grid_map.png";
        public const string IMAGE_TILE_SHADOW = "tile_shadow.png";

        /// <summary>
        /// IMAGE_ARMY_01 and IMAGE_ARMY_02 differ only by the _2 suffix in the file name. The first
        /// value has no number even though its constant name ends in 01.
        /// </summary>
        public const string IMAGE_ARMY_01 = "map_hero.png"; //АРМИЯ ИГРОКА НА КАРТЕ
        public const string IMAGE_ARMY_02 = "map_hero_2.png"; //АРМИЯ ВРАГА НА КАРТЕ
        /// <summary>
        /// The five movement indicators share the prefix indicator_player_movement_on_the_map_ and
        /// differ only in the colour word: blue, green, red, yellow or violet. Nothing in this
        /// class ties a colour to a particular army or player.
        /// </summary>
        public const string IMAGE_ARMY_BLUE = "indicator_player_movement_on_the_map_blue.png";
        public const string IMAGE_ARMY_GREEN = "indicator_player_movement_on_the_map_green.png";
        public const string IMAGE_ARMY_RED = "indicator_player_movement_on_the_map_red.png";
        public const string IMAGE_ARMY_YELLOW = "indicator_player_movement_on_the_map_yellow.png";
        public const string IMAGE_ARMY_VIOLET = "indicator_player_movement_on_the_map_violet.png";
        public const string IMAGE_ZAMOK_01 = "zamok_01.png"; //ЗАБРОШЕННАЯ БАЗА
        public const string IMAGE_CITY_CARD_CAP = "city_card_cap.png";
        /// <summary>
        /// IMAGE_TRAVA holds grass_03 although its name carries no number, while IMAGE_TRAVA4 holds
        /// grass_04. Match the grass constants by their values, not by the suffixes of their names.
        /// </summary>
        public const string IMAGE_TRAVA = "grass_03.png"; //ТРАВА НА КАРТЕ
        public const string IMAGE_TRAVA4 = "grass_04.png"; //ТРАВА НА КАРТЕ
        /// <summary>
        /// A format pattern: string.Format(IMAGE_CITY_N, 3) yields city_3.png. Formatting it with
        /// no argument makes string.Format throw a FormatException, because the {0} slot has
        /// nothing to fill it.
        /// </summary>
        public const string IMAGE_CITY_N = "city_{0}.png"; //ГОРОД ИГРОКА
        /// <summary>
        /// IMAGE_MAP_MARKER reads const_button_white.png, a different file from
        /// IMAGE_BUTTON_WHITE's button_white.png. The green and red markers use hyphenated names
        /// such as marker-green.png.
        /// </summary>
        public const string IMAGE_MAP_MARKER = "const_button_white.png"; //КЛЕТКА ДЛЯ НАЧАЛЬНОЙ МЕТОЧКИ
        public const string IMAGE_MAP_MARKER_GREEN = "marker-green.png"; //КЛЕТКА ДЛЯ  МЕТОЧКИ
        public const string IMAGE_MAP_MARKER_RED = "marker-red.png"; //КЛЕТКА ДЛЯ  МЕТОЧКИ
        public const string ALPHA = "1x1_alfa.png";

        /// <summary>
        /// IMAGE_ICON_TWO_SWORDS holds ic_attack.png, the same literal as ICON_ATTACK and
        /// IMAGE_CLAN_BATTLE_ROLE_ATTACK. Likewise, IMAGE_ICON_BOARD matches ICON_DEFENSE and
        /// IMAGE_CLAN_BATTLE_ROLE_DEFENCE. To replace the attack or defence picture everywhere,
        /// change every constant that holds it.
        /// </summary>
        public const string IMAGE_ICON_HELMET = "ic_shlem.png";
        public const string IMAGE_ICON_TWO_SWORDS = "ic_attack.png";
        public const string IMAGE_ICON_BOARD = "ic_status_def.png";
        /// <summary>
        /// Holds the same literal as IMAGE_ZERNO_ICON, which is the ICON_RES_FOOD base with .png
        /// added.
        /// </summary>
        public const string IMAGE_FOOD_ICON = "ic_zerno.png";

        /// <summary>
        /// Most pressed variants follow one rule: _pressed goes just before .png, so
        /// button_white.png becomes button_white_pressed.png. Exceptions further down put a digit
        /// after _pressed, or put _pressed in the middle of the name. A pressed file name therefore
        /// cannot always be derived from its normal one by string editing.
        /// </summary>
        public const string IMAGE_BUTTON_WHITE = "button_white.png";
        public const string IMAGE_BUTTON_WHITE_PRESSED = "button_white_pressed.png";

        public const string AGREGATOR_PROGRESS_BLUE = "gui_progress_blue2.png";
        public const string IMAGE_WATCH_PANEL = "watch_panel.png";

        public const string IMAGE_DAILY_BONUS_ACTIVE = "daily_bonus_active_day.png";
        public const string IMAGE_DAILY_BONUS_INACTIVE = "daily_bonus_inactive_day.png";

        public const string IMAGE_UNIT_WINDOW = "window_unit.png";

        public const string IMAGE_INFORMATION_PANEL = "panel_information_resources.png";
        public const string IMAGE_BUTTON_RESOURCES = "sources_button.png";
        public const string IMAGE_BUTTON_CRYSTAL_BLUE = "button_crystal_blue.png";
        
        public const string IMAGE_PANEL_MESSAGE = "panel_message.png";//новое письмо - окно
        public const string IMAGE_DOTTED_LINE = "dotted_line.png";//пунктирная линия
        public const string IMAGE_MARKED_BUTTON = "mark_button.png"; //маркированная кнопка
        public const string IMAGE_MARKED_BUTTON_PRESSED = "mark_button_pressed.png"; //маркированная кнопка нажата
        
        /// <summary>
        /// This panel is panel_status_army_2.png, which is distinct from REINFORCE_BACKGROUND's
        /// panel_status_army.png. The _2 is what keeps them as separate files.
        /// </summary>
        public const string IMAGE_PANEL_ARMY_IN_CITY = "panel_status_army_2.png"; //в споске армий под городом- нужен шаблон для различных панелей с разным содержимым
        
        public const string IMAGE_PANEL_FIELD_UNKNOW_UNIT = "ic_unit_query.png";
        public const string IMAGE_PANEL_FIELD_UNIT_COUNT = "panel_number_unit.png";

        public const string TEXTURES_WORLD_MAP_GROUND_NEW = "world_map_ground_new.png";


        /// <summary>
        /// The sky and distance layers number their files with two digits: sky_01 to sky_03, and
        /// distance_01_01 to distance_02_03. In the distance names, the first number picks one of
        /// two sets and the second numbers the file within that set. The clouds below use single
        /// digits, parallax_cloud_1 to parallax_cloud_6, so a name built from an index has to use
        /// the matching number format.
        /// </summary>
        public const string TEXTURES_SKY_01 = "sky_01.png"; //текстура неба
        public const string TEXTURES_SKY_02 = "sky_02.png";
        public const string TEXTURES_SKY_03 = "sky_03.png";
        public const string TEXTURES_DISTANCE_01_01 = "distance_01_01.png"; //далекие горы
        public const string TEXTURES_DISTANCE_01_02 = "distance_01_02.png";
        public const string TEXTURES_DISTANCE_01_03 = "distance_01_03.png";
        public const string TEXTURES_DISTANCE_02_01 = "distance_02_01.png";
        public const string TEXTURES_DISTANCE_02_02 = "distance_02_02.png";
        public const string TEXTURES_DISTANCE_02_03 = "distance_02_03.png";
        public const string TEXTURES_PARALLAX_CLOUD_1 = "parallax_cloud_1.png"; //облака
        public const string TEXTURES_PARALLAX_CLOUD_2 = "parallax_cloud_2.png";
        public const string TEXTURES_PARALLAX_CLOUD_3 = "parallax_cloud_3.png";
        public const string TEXTURES_PARALLAX_CLOUD_4 = "parallax_cloud_4.png";
        public const string TEXTURES_PARALLAX_CLOUD_5 = "parallax_cloud_5.png";
        public const string TEXTURES_PARALLAX_CLOUD_6 = "parallax_cloud_6.png";
        /// <summary>
        /// The balloon file shares the parallax_ prefix with the clouds but carries no number.
        /// </summary>
        public const string TEXTURES_PARALLAX_ZBALLON = "parallax_zballon.png";

        public const string IMAGE_QUERY_BUTTON = "query_button.png";
        public const string IMAGE_QUERY_BUTTON_PRESSED = "query_button_pressed.png";
        public const string IMAGE_CITY_CARD = "city_card.png"; //карта города
        public const string IMAGE_CITY_CARD_REVERS = "city_card_revers.png"; //заброшенность
        /// <summary>
        /// A format pattern like IMAGE_CITY_N: string.Format(IMAGE_METROPOLIS_N, 5) gives
        /// metropolis_5.png, which is exactly the literal held by IMAGE_METROPOLIS_5. Both routes
        /// reach the same file.
        /// </summary>
        public const string IMAGE_METROPOLIS_N = "metropolis_{0}.png";
        public const string IMAGE_METROPOLIS_5 = "metropolis_5.png"; //столица выбор
        public const string IMAGE_CITY_CARD_GREEN = "city_card_green.png";
        /// <summary>
        /// The whole base name comes from the argument. For example, formatting with
        /// IMAGE_MAP_CITADEL's value clanhall gives clanhall.png.
        /// </summary>
        public const string IMAGE_MAP_FIELD = "{0}.png"; //ТАЙЛ ИЗ КАРТЫ
        /// <summary>
        /// Holds the same literal as CITADEL_AVATAR. It has no extension, so it fits as the
        /// argument to IMAGE_MAP_FIELD.
        /// </summary>
        public const string IMAGE_MAP_CITADEL = "clanhall"; //Тайтл цитадели
        /// <summary>
        /// Both chat colours run from 1 to 5, but the second green file is spelled
        /// green_chat__2.png with two underscores. Building the name as green_chat_ plus an index
        /// would miss it, so read it from this constant.
        /// </summary>
        public const string IMAGE_GREEN_CHAT_1 = "green_chat_1.png";
        public const string IMAGE_GREEN_CHAT_2 = "green_chat__2.png";
        public const string IMAGE_GREEN_CHAT_3 = "green_chat_3.png";
        public const string IMAGE_GREEN_CHAT_4 = "green_chat_4.png";
        public const string IMAGE_GREEN_CHAT_5 = "green_chat_5.png";
        public const string IMAGE_GREY_CHAT_1 = "grey_chat_1.png";
        public const string IMAGE_GREY_CHAT_2 = "grey_chat_2.png";
        public const string IMAGE_GREY_CHAT_3 = "grey_chat_3.png";
        public const string IMAGE_GREY_CHAT_4 = "grey_chat_4.png";
        public const string IMAGE_GREY_CHAT_5 = "grey_chat_5.png";
        public const string IMAGE_ABOUT_ME_PANEL = "about_me_panel.png";
        /// <summary>
        /// Every profile button pair from here to IMAGE_QUEST_BUTTON_PRESSED follows the plain
        /// _pressed suffix rule, for example about_me_button.png and about_me_button_pressed.png.
        /// </summary>
        public const string IMAGE_ABOUT_ME_BUTTON = "about_me_button.png";
        public const string IMAGE_ABOUT_ME_BUTTON_PRESSED = "about_me_button_pressed.png";
        public const string IMAGE_PEN_BUTTON = "pen_button.png";
        public const string IMAGE_PEN_BUTTON_PRESSED = "pen_button_pressed.png";
        public const string IMAGE_CHANGE_SERVER_BUTTON = "change_server_button.png";
        public const string IMAGE_CHANGE_SERVER_BUTTON_PRESSED = "change_server_button_pressed.png";
        public const string IMAGE_CHANGE_ACCOUNT_BUTTON = "change_account_button.png";
        public const string IMAGE_CHANGE_ACCOUNT_BUTTON_PRESSED = "change_account_button_pressed.png";
        public const string IMAGE_VACATION_BUTTON = "vacation_button.png";
        public const string IMAGE_VACATION_BUTTON_PRESSED = "vacation_button_pressed.png";
        public const string IMAGE_INVITE_FRIEND_BUTTON = "invite_friend_button.png";
        public const string IMAGE_INVITE_FRIEND_BUTTON_PRESSED = "invite_friend_button_pressed.png";
        public const string IMAGE_QUEST_BUTTON = "quest_button.png";
        public const string IMAGE_QUEST_BUTTON_PRESSED = "quest_button_pressed.png";
        public const string IMAGE_BACKGROUND_PROFILE_PANEL = "background_profile_panel.png";



        public const string AVATAR_NOOB = "clan_avatar_noob.png"; //Аватарка(пустая заглушка) Городтабы Город  Аватар выбора Пустая иконка
        public const string IMAGE_PANEL_INFO_PROFILE8 = "profile_info_panel_8.png";
        public const string IMAGE_FRAME_PROFILE_PANEL = "frame_profile_panel.png";

        public const string IMAGE_UNDERLINE = "line_8.png";
        public const string ICON_TOWN = "ic_town.png";
        public const string ICON_ATTACK = "ic_attack.png";

        public const string ICON_LEADER = "ic_clanlead.png";//'Лидер'
        public const string ICON_PEOPLE = "ic_people.png";
        public const string ICON_DEFENSE = "ic_status_def.png";//'Защита'
        public const string IMAGE_FRAME_SELECTED = "frame_note_unit.png";

        public const string IMAGE_AGREGATE_PROGRESS_BAR = "aggregate_progress_bar.png";
        public const string IMAGE_AGREGATE_PROGRESS_BAR_RED = "aggregate_progress_bar_red.png";

        /// <summary>
        /// In these upgrade buttons the digit 2 comes after _pressed, so button_left_blue2.png
        /// pairs with button_left_blue_pressed2.png. The files without a 2 belong to the BUY
        /// buttons: left blue for buying resources, right green for buying gold.
        /// </summary>
        public const string IMAGE_UPRGADE_FOR_RESOURCES_BUTTON = "button_left_blue2.png"; //Кнопка Обмен ресов
        public const string IMAGE_UPRGADE_FOR_RESOURCES_BUTTON_PRESSED = "button_left_blue_pressed2.png";
        public const string IMAGE_UPRGADE_BUY_RESOURCES_BUTTON = "button_left_blue.png"; //Кнопка Купить Ресурсы
        public const string IMAGE_UPRGADE_BUY_RESOURCES_BUTTON_PRESSED = "button_left_blue_pressed.png";
        public const string IMAGE_UPRGADE_FOR_GOLD_BUTTON = "button_right_green2.png"; //Кнопка Быстро
        public const string IMAGE_UPRGADE_FOR_GOLD_BUTTON_PRESSED = "button_right_green_pressed2.png";
        public const string IMAGE_UPRGADE_BUY_GOLD_BUTTON = "button_right_green.png"; //Кондка купить монеты
        public const string IMAGE_UPRGADE_BUY_GOLD_BUTTON_PRESSED = "button_right_green_pressed.png";
        /// <summary>
        /// The exchange pair is based on button_left_green_change and adds _pressed after change,
        /// so it keeps the plain suffix rule.
        /// </summary>
        public const string IMAGE_UPRGADE_EXCHANGE_RESOURCES = "button_left_green_change.png"; // обмен ресурсов ускорение строительства юнита
        public const string IMAGE_UPRGADE_EXCHANGE_RESOURCES_PRESSED = "button_left_green_change_pressed.png"; // обмен ресурсов ускорение строительства юнита
        public const string IMAGE_FASTER_PROGRESS_BAR_BUTTON = "button_progress_bar.png";// быстро ускорение строительства юнита
        public const string IMAGE_FASTER_PROGRESS_BAR_BUTTON_PRESSED = "button_progress_bar_pressed.png";
        /// <summary>
        /// The clock pair repeats the digit-after-_pressed layout: button_progress_bar_clock2.png
        /// goes with button_progress_bar_clock_pressed2.png.
        /// </summary>
        public const string PROGRESS_BAR_BUTTON_CLOCK = "button_progress_bar_clock2.png";
        public const string PROGRESS_BAR_BUTTON_CLOCK_PRESSED = "button_progress_bar_clock_pressed2.png";
        public const string IMAGE_PANEL_BUILDINGS_UPGRADE = "panel_buildings_upgrade.png";//полоса прокрутки количества юнитов для банального обмена ресурсов ускорение строительства юнита
        /// <summary>
        /// footcloth1.png and footcloth.png are different files. footcloth.png is also held by
        /// IMAGE_UNIT_QUUE_FRAME and ARMY_BACKGROUND, so three constants point at one literal.
        /// </summary>
        public const string IMAGE_PANEL_SLIDER_UNIONSLIDER = "footcloth1.png";
        public const string IMAGE_PANEL_SLIDER_UNIONSLIDER2 = "footcloth.png";
        public const string IMAGE_BLOOD_BLUE_CIRCLE = "button_blue_blood.png";//кардинка кровь  - ресурс кровь
        public const string IMAGE_BLOOD_RESPANEL = "panel_88.png"; //упрощенный ресурсний фрейм
        public const string IMAGE_UNIT_QUUE_FRAME = "footcloth.png";// Очередь юнитов фрейм из страницы профилей кланов
        /// <summary>
        /// IMAGE_CRYSTAL2 and IMAGE_CRYSTAL_BIG are separate files. CRYSTAL further down is a bare
        /// name with no extension.
        /// </summary>
        public const string IMAGE_CRYSTAL2 = "ic_crystal2.png";//кристалл
        public const string IMAGE_CRYSTAL_BIG = "crystal_big.png";//кристалл
        public const string IMAGE_INPUT_BUTTON = "button_input.png";
        public const string IMAGE_INPUT_BUTTON_PRESSED = "button_input_pressed.png";
        public const string IMAGE_CLAN_PROFILE_BUTTON = "ic_profil_guild.png";
        public const string IMAGE_CLAN_PROFILE_BUTTON_PRESSED = "ic_profil_guild_pressed.png";
        public const string IMAGE_CLAN_ASK_INVITE_BUTTON = "ic_V.png";
        public const string IMAGE_CLAN_ASK_INVITE_BUTTON_PRESSED = "ic_V_pressed.png";
        public const string IMAGE_BUTTON_STARS = "button_stars.png";
        public const string IMAGE_BUTTON_STARS_PRESSED = "button_stars_pressed.png";
        public const string IMAGE_CLAN_LIST_LINE = "clan_list_line.png";
        public const string IMAGE_CLAN_LIST_LINE_OPEN = "clan_list_line_open.png";
        /// <summary>
        /// The popup buttons map to numbered files ic_1_1 to ic_1_7: mail 1, profile 2, role
        /// defence 3, role attack 4, ECXLUDE 5, role down 6 and role up 7. DECLINE also holds
        /// ic_1_5, so it shows the same picture as ECXLUDE.
        /// </summary>
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_MAIL = "ic_1_1.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_MAIL_PRESSED = "ic_1_1_pressed.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_PROFILE = "ic_1_2.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_PROFILE_PRESSED = "ic_1_2_pressed.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ROLE_UP = "ic_1_7.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ROLE_UP_PRESSED = "ic_1_7_pressed.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ROLE_DOWN = "ic_1_6.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ROLE_DOWN_PRESSED = "ic_1_6_pressed.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ECXLUDE = "ic_1_5.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ECXLUDE_PRESSED = "ic_1_5_pressed.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ROLE_DEF = "ic_1_3.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ROLE_DEF_PRESSED = "ic_1_3_pressed.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ROLE_ATTACK = "ic_1_4.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_ROLE_ATTACK_PRESSED = "ic_1_4_pressed.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_DECLINE = "ic_1_5.png";
        public const string IMAGE_CLAN_LIST_POPUP_BUTTON_DECLINE_PRESSED = "ic_1_5_pressed.png";
        /// <summary>
        /// The rank icons count up with the role: IMAGE_CLAN_ROLE_RECRUIT is ic_rang_1, SOLDER
        /// ic_rang_2, OFFICER ic_rang_3 and LEADER ic_rang_4.
        /// </summary>
        public const string IMAGE_CLAN_ROLE_LEADER = "ic_rang_4.png";
        public const string IMAGE_CLAN_ROLE_OFFICER = "ic_rang_3.png";
        public const string IMAGE_CLAN_ROLE_SOLDER = "ic_rang_2.png";
        public const string IMAGE_CLAN_ROLE_RECRUIT = "ic_rang_1.png";
        public const string IMAGE_CLAN_BATTLE_ROLE_ATTACK = "ic_attack.png";
        public const string IMAGE_CLAN_BATTLE_ROLE_DEFENCE = "ic_status_def.png";
        public const string IMAGE_CLAN_USER_ONLINE = "point_online.png";
        public const string IMAGE_CLAN_USER_OFFLINE = "point_offline.png";
        public const string IMAGE_CLAN_COMBO_BOX = "title_squad_2.png";
        public const string IMAGE_CLAN_COMBO_BUTTON_OPENED = "clan_list_group_opened.png";
        public const string IMAGE_CLAN_COMBO_BUTTON_CLOSED = "clan_list_group_closed.png";
        public const string IMAGE_CLAN_COMBO_SQUAD_MAIL = "squad_letter.png";
        public const string IMAGE_CLAN_COMBO_SQUAD_MAIL_PRESSED = "squad_letter_pressed.png";
        /// <summary>
        /// The tumbler keeps its two positions as two files, switch_left for MODE1 and switch_right
        /// for MODE2, rather than as a normal and pressed pair.
        /// </summary>
        public const string IMAGE_CLAN_TUMBLER_MODE1 = "switch_left.png";
        public const string IMAGE_CLAN_TUMBLER_MODE2 = "switch_right.png";
        public const string IMAGE_CLAN_SEARCH_LINE = "panel_18.png";
        public const string IMAGE_CLAN_SEARCH_LINE_OPENED = "clan_list_line_open_two.png";
        public const string IMAGE_SERVER_LIST_INFO_OPENED = "table_board_double.png";
        /// <summary>
        /// The yes and no buttons follow the plain _pressed suffix rule.
        /// </summary>
        public const string IMAGE_BUTTON_NO = "button_no.png";
        public const string IMAGE_BUTTON_NO_PRESSED = "button_no_pressed.png";
        public const string IMAGE_BUTTON_YES = "button_yes.png";
        public const string IMAGE_BUTTON_YES_PRESSED = "button_yes_pressed.png";
        public const string IMAGE_BUTTON_RESTORE = "batton_restore.png";
        public const string IMAGE_BUTTON_RESTORE_PRESSED = "batton_restore.png";
        /// <summary>
        /// IMAGE_BUTTON_UPGRADE points at button_speed.png. The constant name and the file name
        /// differ, so search by value when tracing where that file is used.
        /// </summary>
        public const string IMAGE_BUTTON_UPGRADE = "button_speed.png";
        public const string IMAGE_BUTTON_UPGRADE_PRESSED = "button_speed_pressed.png";

        //Loadscreen
        public const string IMAGE_LOGO_FILL = "loadscreenprogress_fill.png";
        public const string IMAGE_LOGO_TITLE = "loadscreenprogress_fill.png";
        public const string IMAGE_LOADSCREEN = "loadscreen_new.png";

        //Messages
        public const string IMAGE_MESSAGE_PANEL = "message_panel.png";

        //Reports
        public const string IMAGE_REPORT_READ_PANEL = "report_read.png";
        /// <summary>
        /// Read and unread report panels are two separate files, report_read.png and
        /// report_unread.png.
        /// </summary>
        public const string IMAGE_REPORT_UNREAD_PANEL = "report_unread.png";

        //General
        public const string IMAGE_LAST_MESSAGE = "last_message.png";
        /// <summary>
        /// IMAGE_PROGRESS_ACCEL_FRAME just below holds the same literal, so both names draw one
        /// file.
        /// </summary>
        public const string IMAGE_PROGRESS_BAR_BUILDINGS_UPGRADE = "progress_bar_buildings_upgrade.png";
        // Панелька с ускорением (see cover flow)
        public const string IMAGE_PROGRESS_ACCEL_FRAME = "progress_bar_buildings_upgrade.png";
        /// <summary>
        /// Together with IMAGE_LOGO_FILL, this forms the loadscreenprogress_back and
        /// loadscreenprogress_fill pair, even though it sits under the General heading.
        /// </summary>
        public const string IMAGE_LOGO_BACK = "loadscreenprogress_back.png";
        public const string IMAGE_SEPARATOR_DOWN = "separator_down.png";
        public const string IMAGE_SEPARATOR_UP = "separator_up.png";

        // Дипломатия
        public const string IMAGE_DIPLOMACY_PANEL = "diplomacy_panel.png";
        /// <summary>
        /// These names repeat the resource icon bases from the ICON_RES group with .png added.
        /// IMAGE_MEN_ICON, ic_men.png, has no bare twin there.
        /// </summary>
        public const string IMAGE_STONE_ICON = "ic_stone.png";
        public const string IMAGE_WOOD_ICON = "ic_drova.png";
        public const string IMAGE_ZERNO_ICON = "ic_zerno.png";
        public const string IMAGE_MEN_ICON = "ic_men.png";
        public const string IMAGE_IRON_ICON = "ic_metall.png";

        public const string IMAGE_CLAN_RANG_DUIILD = "window_rang_guild.png";
        public const string IMAGE_BLOOD_ICON = "ic_blood.png";

        // Долгий прогресс бар
        public const string IMAGE_PROGRESS_LONG_FRAME = "science_bar.png";
        public const string IMAGE_PROGRESS_LONG_FILL = "science_bar_line.png";

        //Achivements
        public const string CLAN_ACHIVEMENT_PANEL_2 = "Achieve_panel2.png";
        public const string CLAN_ACHIVEMENT_LEVEL = "Achieve_window_level.png";
        /// <summary>
        /// The five level icons run from Achieve_icon_1 to Achieve_icon_5, in the same order as
        /// their ONE to FIVE names.
        /// </summary>
        public const string CLAN_ACHIVEMENT_LEVEL_ONE = "Achieve_icon_1.png";
        public const string CLAN_ACHIVEMENT_LEVEL_TWO = "Achieve_icon_2.png";
        public const string CLAN_ACHIVEMENT_LEVEL_THREE = "Achieve_icon_3.png";
        public const string CLAN_ACHIVEMENT_LEVEL_FOUR = "Achieve_icon_4.png";
        public const string CLAN_ACHIVEMENT_LEVEL_FIVE = "Achieve_icon_5.png";

        //Города
        public const string CITY_WINDOW_TRADE = "i1.png";//Торговать */4
        public const string CITY_WINDOW_ATTACK = "i1-2.png";//В бой! */4
        public const string CITY_WINDOW_INFO = "i2.png";//Инфо*/4
        public const string CITY_WINDOW_ENTER = "i2-2.png";//Войти */4
        public const string CITY_WINDOW_MARKER = "i3.png";//Отметиться */4
        public const string CITY_WINDOW_PLUNDER = "i3-2.png";//Разграбить */4
        public const string CITY_WINDOW_REINFORCE = "i4.png";//Подкрепить */4
        public const string CITY_WINDOW_MAKE = "i4-2.png";//Улучшить */4
        public const string CITY_WINDOW_KOPAT = "i5.png";
        public const string CITY_WINDOW_RAZVEDKA = "i6.png";//Разведку */4

        public const string ARMY_BACKGROUND = "footcloth.png";//заготовка для окна подкретения армии

        /// <summary>
        /// The three slider pieces share the sandings_ prefix and are named slider, capacity and
        /// sending_forces.
        /// </summary>
        public const string FILLING_SELECTOR_BLOCK = "sandings_slider.png";//синия линия ползунка
        public const string FILLING_SELECTOR_FRONT = "sandings_capacity.png";//круглая штучка ползунка
        public const string FILLING_SELECTOR_FILL = "sandings_sending_forces.png";//закрашенная полоска зеленая
        public const string CRYSTAL = "ic_crystall";

        //Наука
        public const string SCIENCE_PROGRESS = "science_bar.png";//белый ползунок трк плоса прогресса в науке
        public const string SCIENCE_PROGRESS_FILL_IMAGE = "science_bar_line.png";//закрашенная полоска красная в прогрессбаре


        public const string REINFORCE_BACKGROUND = "panel_status_army.png"; //фон для страницы подкрепления армии
        /// <summary>
        /// The reinforce button follows the plain _pressed rule on its base name button_blue_big.
        /// </summary>
        public const string REINFORCE_BUTTON = "button_blue_big.png";
        public const string REINFORCE_BUTTON_PRESSED = "button_blue_big_pressed.png";

        //Ленточка новости
        public const string NEWS_BLOCK = "window_news.png";

        /// <summary>
        /// Premium buttons come in a normal size and a big size, each with a pressed file. The big
        /// pair uses the generic name button_big rather than a premium_ prefix.
        /// </summary>
        public const string PREMIUM_BUTTON = "premium_button.png";
        public const string PREMIUM_BUTTON_PRESSED = "premium_button_pressed.png";
        public const string PREMIUM_BUTTON_BIG = "button_big.png";
        public const string PREMIUM_BUTTON_BIG_PRESSED = "button_big_pressed.png";

        /// <summary>
        /// The three scroll pieces are separate files that share the _scroll ending: header_scroll,
        /// tile_scroll and bottom_scroll.
        /// </summary>
        public const string HEADER_SCROLL = "header_scroll.png";
        public const string TILE_SCROLL = "tile_scroll.png";
        public const string BOTTOM_SCROLL = "bottom_scroll.png";
        public const string DOWN_ARROW_BUTTON = "down_arrow_button.png";
        public const string UP_ARROW_BUTTON = "up_arrow_button.png";

        //Science
        public const string BAR_SCIENCE = "bar_science.png";
        public const string BAR_SCIENCE_BAND = "bar_science_band.png";
        public const string SCIENCE_LAST = "science_last.png";

        // Premium
        public const string IMAGE_PREMIUM_PANEL = "premium_panel.png";
        public const string IMAGE_PREMIUM_NEW = "premium_new.png";
        public const string IMAGE_PREMIUM_SALE = "premium_sale.png";
        public const string IMAGE_PREMIUM_TOP = "premium_top.png";

        // Precent progress bar
        public const string IMAGE_PROGRESS_BAR_GREEN = "progress_bar_green.png";
        public const string IMAGE_PROGRESS_BAR_RED = "progress_bar_red.png";

        // Trade
        public const string IMAGE_SEND_RESOURCES = "trade_sanding_resources.png";
        public const string TRADE_CHOICE = "Trade_choice.png";
        public const string TRADE_CHOICE_PRESSED = "Trade_choice_pressed.png";
        /// <summary>
        /// Each trade resource has a little file and a middle file. IRON values use the metal_
        /// prefix and FOOD values use seed_, so the file names do not repeat the constant names.
        /// </summary>
        public const string WOOD_LITTLE = "wood_little.png";
        public const string WOOD_MIDDLE = "wood_middle.png";
        public const string IRON_LITTLE = "metal_little.png";
        public const string IRON_MIDDLE = "metal_middle.png";
        public const string STONE_LITTLE = "stone_little.png";
        public const string STONE_MIDDLE = "stone_middle.png";
        public const string FOOD_LITTLE = "seed_little.png";
        public const string FOOD_MIDDLE = "seed_middle.png";
        public const string BLOOD_LITTLE = "blood_little.png";
        public const string BLOOD_MIDDLE = "blood_middle.png";

        // Mc aggregator, Средсва прогресса, агрегатора квестов
        public const string IMAGE_AGREGATOR_BOOKMARK = "bookmark.png";
        public const string IMAGE_AGREGATOR_BOOKMARK_PRESSED = "bookmark_pressed.png";
        public const string IMAGE_AGREGATOR_CITY = "city.png";
        public const string IMAGE_AGREGATOR_CITY_PRESSED = "city_pressed.png";
        public const string IMAGE_AGREGATOR_VILLAGE = "village.png";
        public const string IMAGE_AGREGATOR_VILLAGE_PRESSED = "village_pressed.png";
        public const string IMAGE_AGREGATOR_BOTTOM = "progress-agregator_bottom_layer.png";
        /// <summary>
        /// Here _pressed sits between button and leaving: button_leaving.png pairs with
        /// button_pressed_leaving.png. This is another pair that the suffix rule does not produce.
        /// </summary>
        public const string IMAGE_AGREGATOR_LEAVING = "button_leaving.png";
        public const string IMAGE_AGREGATOR_LEAVING_PRESSED = "button_pressed_leaving.png";


        // Cover flow
        public const string DATE_SCOUT = "date_scout.png";

        // Long button
        public const string BUTTON_LONG = "button_improved.png";
        public const string BUTTON_LONG_PRESSED = "button_improved_pressed.png";

        // Achievement
        public const string IMAGE_QUEST_WINDOW_UNDONE = "quest_window_undone.png";
        public const string IMAGE_QUEST_WINDOW_DONE = "quest_window_done.png";
        public const string IMAGE_V = "V.png";

        // Information about army
        public const string ATTACK_PRESSED = "upgrade_attack_pressed.png";
        public const string ATTACK_INACTIVE = "upgrade_attack_inactive.png";
        public const string DEFENCE_PRESSED = "upgrade_def_pressed.png";
        public const string DEFENCE_INACTIVE = "upgrade_def_inactive.png";

        // Профиль пользователя
        public const string CARD_UPGRADE = "card_upgrade.png";// карточка повышения экспы

        // Раздел "Изменить аватар"
        public const string AVATAR_TUMBLER = "change_avatar_point_1.png";// Тумблер "Изменить аватар" выключен
        public const string AVATAR_TUMBLER_PRESSED = "change_avatar_point.png";// Тумблер "Изменить аватар" включен
        public const string AVATAR1 = "avatar_1.png";// аватар проигрывающей стороны
        public const string AVATAR_CHOOSE = "choose_avatar.png";// карточка для выбора аватара

        // Раздел "Последнее сражение"
        public const string CAP_WIN = "button_panell_win.png";// окошечко выигравшей стороны
        public const string CAP_LOSE = "button_panell_lose.png";// окошечко проигравшей стороны
        public const string EXP_WIN = "button_2_green.png";// окошечко с приростом очков опыта выигравшей стороны
        public const string EXP_LOSE = "button_2.png";// окошечко с приростом очков опыта проигравшей стороны
        public const string BLOOD_WIN = "button_1_green.png";// окошечко с приростом крови выигравшей стороны
        public const string BLOOD_LOSE = "button_1.png";// окошечко с приростом крови проигравшей стороны

        // Мелкие картинки
        public const string CARD_BROWN = "card_brown.png";// лица(аватары)
        public const string LINE_VERTICAL = "line_vertical.png";// для отбивки горизонтальных линий "Последнее сражение"

        // Раздел Отчеты
        public const string BUTTON_TW = "button_tv.png";//Кнопка Твиттера
        public const string BUTTON_TW_PRESSED = "button_tv_pressed.png";
        public const string BUTTON_FB = "button_fb.png";//Кнопка ФБ
        public const string BUTTON_FB_PRESSED = "button_fb_pressed.png";
        public const string BUTTON_DETAIL = "the_battle_details.png";//Кнопка Детали сражения
        public const string BUTTON_DETAIL_PRESSED = "the_battle_details_pressed.png";
        public const string PANEL_INFO = "panel_info.png";//Табличка инфо
        public const string PANEL_INFO_REPORT_LEFT = "panel_info_report_left.png";//Табличка инфо для боевого отчета слева
        public const string PANEL_INFO_REPORT_RIGHT = "panel_info_report_right.png";//Табличка инфо для боевого отчета справа
        /// <summary>
        /// The four category buttons follow the plain _pressed rule. Their values use either the
        /// subcategory_report_ or the subcategory_otchet_ prefix, so the reconnoitre pair has a
        /// different prefix from the other three.
        /// </summary>
        public const string BUTTON_CAT_ATTACK = "subcategory_report_ataka.png";//Кнопка для переключения типов отчетов
        public const string BUTTON_CAT_ATTACK_PRESSED = "subcategory_report_ataka_pressed.png";// нажатая
        public const string BUTTON_CAT_DEFENCE = "subcategory_report_zaschita.png";
        public const string BUTTON_CAT_DEFENCE_PRESSED = "subcategory_report_zaschita_pressed.png";
        public const string BUTTON_CAT_RECONNOITRE = "subcategory_otchet_razvedki.png";
        public const string BUTTON_CAT_RECONNOITRE_PRESSED = "subcategory_otchet_razvedki_pressed.png";
        public const string BUTTON_CAT_TRADE = "subcategory_report_torg.png";
        public const string BUTTON_CAT_TRADE_PRESSED = "subcategory_report_torg_pressed.png";

        // Exchange of resources
        public const string BUTTON_RES_ARROW_DOWN = "gui_arrow_down.png";
        public const string BUTTON_RES_ARROW_DOWN_PRESSED = "gui_arrow_down_pressed.png";
        public const string BUTTON_RES_ARROW_UP = "gui_arrow_up.png";
        public const string BUTTON_RES_ARROW_UP_PRESSED = "gui_arrow_up_pressed.png";

        // CoordinatesInput
        public const string COORDINATES_INPUT = "coordinates-input.png";

        // Бараки
        public const string BALLISTA = "ballista.png"; // Баллиста
        public const string ARMORY = "icon_armory.png"; //Оружейная

        // Разведка
        public const string RAZVEDKA = "22-razvedka.png";//Иконка разведки

        // Оконо помощи
        public const string BUTTON_UPGRADE_REAL = "button_upgrade_real.png";
        public const string BUTTON_UPGRADE_REAL_PRESSED = "button_upgrade_real_pressed.png";

        // Default avatar for capital city
        public const string CAPITAL_CITY_AVATAR1 = "ava_city_1_1.png";

        // Default avatar for capital city
        public const string CAPITAL_CITY_AVATAR2 = "ava_city_1_2.png";

        // Default avatar for capital city
        public const string CAPITAL_CITY_AVATAR3 = "ava_city_1_3.png";

        // Default avatar for capital city
        public const string CAPITAL_CITY_AVATAR4 = "ava_city_1_4.png";

        // Default avatar for capital city
        public const string CAPITAL_CITY_AVATAR5 = "ava_city_1_5.png";

        // Default avatar for city
        public const string CITY_AVATAR1 = "ava_city_2_1.png";

        // Default avatar for city
        public const string CITY_AVATAR2 = "ava_city_2_2.png";

        // Default avatar for city
        public const string CITY_AVATAR3 = "ava_city_2_3.png";

        // Default avatar for city
        public const string CITY_AVATAR4 = "ava_city_2_4.png";

        // Default avatar for city
        public const string CITY_AVATAR5 = "ava_city_2_5.png";


        /// <summary>
        /// A format pattern without an extension: string.Format(AVATAR_CIRCLE, 3) gives
        /// avatar_3_circle.
        /// </summary>
        public const string AVATAR_CIRCLE = "avatar_{0}_circle"; //Круглый аватар {0}
        public const string MAX_LEVEL_BUILD = "max_level_bild.png"; //Иконка достигнут уровень в улучшении постройки
        public const string WINDOW_LEVEL = "window_level.png"; //Окно с текущим уровнем, где сейчас стоит указатель
        /// <summary>
        /// The town and map buttons share the gui_map_button base. The town pair inserts _town
        /// after it, and both pairs follow the plain _pressed rule.
        /// </summary>
        public const string TOWER_BUTTON = "gui_map_button_town.png"; //неактивная кнопка мэра (Кнопка в город)
        public const string TOWER_BUTTON_PRESSED = "gui_map_button_town_pressed.png"; //неактивная кнопка мэра (Кнопка в город) нажата
        public const string MAP_BUTTON = "gui_map_button.png"; //неактивная кнопка мир (Кнопка на глобус) */
        public const string MAP_BUTTON_PRESSED = "gui_map_button_pressed.png"; //неактивная кнопка мир(Кнопка на глобус) нажата */

        //----For building names----///

        public const string CAPITAL_ROUND_AVATAR_PATTERN = "metropolis_{0}_circle"; //Шаблон цельного имени файла аватара столицы
        public const string CITY_ROUND_AVATAR_PATTERN = "city_{0}_circle"; //Шаблон цельного имени файла аватара города
        public const string CAPITAL_AVATAR_PATTERN = "metropolis_{0}"; //Шаблон цельного имени файла аватара столицы
        public const string CITY_AVATAR_PATTERN = "city_{0}";
        public const string CITY_CAP_2 = "cap_city2"; //крышка со страннами света
        public const string CITY_CREATE = "CreateCity"; //крышка с крестом (создать город)

        /// <summary>
        /// Имя иконки цитадели
        /// </summary>
        public const string CLANHALL_AVATAR = "icon_clanhall";
        /// <summary>
        /// Holds the same literal as IMAGE_MAP_CITADEL. CITADEL_ROUND_AVATAR below is this value
        /// with _circle appended, the same shape the round patterns give for cities and capitals
        /// but with no slot to fill.
        /// </summary>
        public const string CITADEL_AVATAR = "clanhall";//Иконка цитадели карты
        public const string CITADEL_ROUND_AVATAR = "clanhall_circle"; //Шаблон цельного имени файла аватара цитадели


        /// <summary>
        /// These postfixes differ only in the pixel size text: 74x74, 129x129 and 103x103. Appended
        /// to city_2_circle, the small one would give city_2_circle_74x74. They are declared in the
        /// order small, big, middle, not sorted by size.
        /// </summary>
        public const string AVATAR_POSTFIX_SMALL = "_74x74"; //Постфикс маленьких аватаров
        public const string AVATAR_POSTFIX_BIG = "_129x129"; //Постфикс больших аватаров
        public const string AVATAR_POSTFIX_MIDDLE = "_103x103"; //Постфикс средних аватаров

        /// <summary>
        /// The three arrows share the arrow_big_ prefix and differ by the colour word. Like the
        /// patterns above, they carry no extension.
        /// </summary>
        public const string PROGRESS_ARROW_BLUE = "arrow_big_blue"; //Большая синаяя стрелочка
        public const string PROGRESS_ARROW_RED = "arrow_big_red"; //Большая красная стрелочка
        public const string PROGRESS_ARROW_GREEN = "arrow_big_green"; //Большая зеленая стрелочка

    }
}
