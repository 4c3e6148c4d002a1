/*
 * Holds the pixel offsets, sizes and font sizes for quest, factory, mine, shop, need-window,
 * slider and promo interface elements as mutable static fields. The layout fields have no
 * initializers, so they read as zero until init assigns them. init multiplies a fixed base number
 * by hdCoeff for each one and rounds the product for the int fields. It also writes the zoom range
 * into ScreenHelper.minScale and ScreenHelper.maxScale. hdCoeff must therefore be set before init
 * runs, and init must run before any layout code reads these values.
 */
using System;
using UnityEngine;

namespace feudals2
{
	/// <summary>
	/// The class is not static, but all its members are, so every reader shares one set of values.
	/// A second init call, or any assignment from other code, changes them for everyone.
	/// </summary>
	public class ControlConstants
	{
		/// <summary>
		/// Reference interface resolution. init neither reads nor rescales it, so it stays 1600 by
		/// 960 whatever hdCoeff is.
		/// </summary>
		public static Vector2 interfaceRes = new Vector2 (1600, 960);
		/// <summary>
		/// Multiplier applied to every base value in init. Only 1.5 and 2 get special ScreenHelper
		/// zoom limits there; any other value keeps MIN_SCALE and MAX_SCALE. Changing it alters
		/// nothing until init is called again.
		/// </summary>
		public static float hdCoeff=1.5f;

		/// <summary>
		/// Scaled int layout values start here. Each one is 0 until init assigns it, so reading it
		/// earlier gives a zero offset or size.
		/// </summary>
		public static int BUTTON_TEXT_OFFSET_Y;	
		public static int BUBBLE_TEXT_OFFSET_HOR;
		public static int BUBBLE_TEXT_OFFSET_VERT;
		public static int BUBBLE_TEXT_OFFSET_HOR_ARR;
		public static int BUBBLE_TEXT_OFFSET_VERT_ARR;
		public static int BUBBLE_TEXT_SIZE;

		/// <summary>
		/// At the default hdCoeff of 1.5, the giver portrait comes out 112 by 112, because 75 * 1.5
		/// = 112.5 rounds to the even 112.
		/// </summary>
		public static int QUEST_BOOK_ICON_POS_X;
		public static int QUEST_BOOK_ICON_POS_Y;
		public static int QUEST_BOOK_GIVER_SIZE_X;
		public static int QUEST_BOOK_GIVER_SIZE_Y;
		public static int QUEST_BOOK_GIVER_POS_X;
		public static int QUEST_BOOK_GIVER_POS_Y;
		public static int QUEST_BOOK_GIVER_OFFSET;
		public static int QUEST_BOOK_TEXT_SIZE_X;
		public static int QUEST_BOOK_TEXT_SIZE_Y;
		public static int QUEST_BOOK_TEXT_POS_X;
		public static int QUEST_BOOK_TEXT_POS_Y;
		public static int QUEST_BOOK_TEXT_SIZE;
		public static int QUEST_BOOK_TEXT_STATE_SIZE;

		public static int QUEST_BOOK_DOP_POS_X;
		public static int QUEST_BOOK_DOP_POS_Y;
		public static int QUEST_BOOK_DOP_STATE_POS_X;
		public static int QUEST_BOOK_DOP_STATE_POS_Y;
		public static int QUEST_BOOK_DOP_RECIEVED_POS_X;
		public static int QUEST_BOOK_DOP_RECIEVED_POS_Y;
		public static int QUEST_WINDOW_GIVER_OFFSET;
		public static int QUEST_FINAL_WINDOW_GIVER_OFFSET;
		public static int NEED_WINDOW_PERS_OFFSET;

		/// <summary>
		/// Several values in this group get negative base numbers in init, for example
		/// FACTORY_INACTIVE_TIME_POS_Y and FACTORY_INACTIVE_BUTTON_POS_X, so they stay negative
		/// after scaling.
		/// </summary>
		public static int FACTORY_INACTIVE_TITLE_SIZE_X;
		public static int FACTORY_INACTIVE_TITLE_OFFSET;
		public static int FACTORY_INACTIVE_TITLE_SIZE_Y;
		public static int FACTORY_INACTIVE_TIME_SIZE_X;
		public static int FACTORY_INACTIVE_TIME_SIZE_Y;
		public static int FACTORY_INACTIVE_TIME_SIZE;
		public static int FACTORY_INACTIVE_TITLE_SIZE;
		public static int FACTORY_INACTIVE_TIME_POS_X;
		public static int FACTORY_INACTIVE_TIME_POS_X_X;
		public static int FACTORY_INACTIVE_TIME_POS_Y;
		public static int FACTORY_INACTIVE_TIME_ICON_OFFSET;
		public static int FACTORY_INACTIVE_TIME_ICON_OFFSET_Y;
		public static int FACTORY_INACTIVE_TITLE_POS_X;
		public static int FACTORY_INACTIVE_INFO_OFFSET;
		public static int FACTORY_INACTIVE_INFO_TEXT_POS_X;
		public static int FACTORY_INACTIVE_INFO_TEXT_POS_Y;
		public static int FACTORY_INACTIVE_INFO_TEXT_SIZE_OFFSET;
		public static int FACTORY_INACTIVE_INFO_TEXT_SIZE;
		public static int FACTORY_INACTIVE_IMG_POS_OFFSET;
		public static int FACTORY_INACTIVE_NEEDHAVE_POS_Y;
		public static int FACTORY_INACTIVE_NEEDHAVE_TEXT_POS_Y;
		public static int FACTORY_INACTIVE_NEEDHAVE_TEXT_SIZE;
		public static int FACTORY_INACTIVE_ENOUGHT_POS_Y;
		public static int FACTORY_INACTIVE_BUTTON_TEXT_SIZE;
		public static int FACTORY_INACTIVE_BUTTON_TEXT_POS_X;
		public static int FACTORY_INACTIVE_BUTTON_TEXT_POS_Y;
		public static int FACTORY_INACTIVE_BUTTON_TEXT_SIZE_X;
		public static int FACTORY_INACTIVE_BUTTON_TEXT_SIZE_Y;
		public static int FACTORY_INACTIVE_BUTTON_POS_X;
		public static int FACTORY_INACTIVE_BUTTON_POS_X_CREATE;
		public static int FACTORY_INACTIVE_BUTTON_ENOUGH_POS_X;
		public static int FACTORY_INACTIVE_BUTTON_ENOUGH_POS_Y;
		public static int FACTORY_INACTIVE_BUTTON_ALMAZ_POS_X;
		public static int FACTORY_INACTIVE_BUTTON_ALMAZ_POS_Y;
		public static int MINE_INACTIVE_INFO_TEXT_POS_X;
		public static int MINE_INACTIVE_INFO_TEXT_POS_Y;
		public static int MINE_INACTIVE_INFO_TEXT_SIZE_X;
		public static int MINE_INACTIVE_INFO_TEXT_SIZE_Y;
		public static int MINE_INACTIVE_INFO_TEXT_SIZE;
		public static int MINE_INACTIVE_BUTTON_TEXT_SIZE;
		public static int MINE_INACTIVE_IMG_SIZE_Y;
		public static int MINE_INACTIVE_TITLE_TEXT_SIZE;
		public static int MINE_INACTIVE_TIME_TEXT_SIZE;
		public static int MINE_INACTIVE_TIME_TEXT_SIZE_Y;
		public static int MINE_INACTIVE_TIME_ICON_OFFSET;
		public static int MINE_INACTIVE_TIME_ICON_OFFSET_X;
		public static int MINE_INACTIVE_TIME_ICON_OFFSET_Y;
		public static int MINE_INACTIVE_TITLE_TEXT_POS_Y;
		public static int MINE_INACTIVE_TIME_TEXT_POS_Y;
		public static int MINE_INACTIVE_QUERY_BUTTON_POS_Y;
		
		public static int BUY_GOLD_IMG_OFFSET;
		public static int DECOR_TEXT_SIZE;
		public static int DECOR_TEXT_FONT_SIZE;

		public static int SHOP_INFO_TEXT_SIZE;
		public static int SHOP_INFO_TEXT_SIZE_X;
		public static int SHOP_INFO_TEXT_SIZE_Y;
		public static int SHOP_INFO_TEXT_POS_X;
		public static int SHOP_INFO_TEXT_POS_Y;
		public static int SHOP_ANIM_SIZE_Y;
		public static int SHOP_ANIM_POS_Y;
		public static int SHOP_NAME_TEXT_SIZE;
		public static int SHOP_NAME_TEXT_SIZE_OFFSET_X;
		public static int SHOP_NAME_TEXT_POS_Y;
		public static int SHOP_COUNT_TEXT_POS_Y;
		public static int SHOP_QUERY_BUTTON_POS_Y;
		public static int SHOP_QUERY_BUTTON_POS_X;
		public static int SHOP_QUERY_COUNT_BG_POS_Y;

		public static int SHOP_RESTRICTION_POS_Y;
		public static int SHOP_RESTRICTION_SIZE;

		public static int SHOP_GOLD_POS_X;
		public static int SHOP_GOLD_POS_Y;
		public static int SHOP_COST_POS_X;
		public static int SHOP_COST_POS_Y;
		public static int SHOP_COST_SIZE;
		public static int SHOP_CLOCK_POS_Y;
		public static int SHOP_TIME_POS_X;
		public static int SHOP_TIME_POS_Y;
		public static int SHOP_TIME_SIZE;
		public static int SHOP_LOCK_POS_X;
		public static int SHOP_LOCK_POS_Y;
		public static int FINALIZE_IMG_VERT_OFFSET;

		public static int PERSON_NEED_ICON_SIZE;
		public static int PERSON_NEED_ICON_OFFSET;
		public static int DIALOG_ICON_SIZE;					
		public static int DIALOG_ICON_OFFSET;		

		public static int HORIZONTAL_SLIDER_X_OFFSET;

		public static int FPS_FONT_SIZE;

		/// <summary>
		/// Unlike the int fields, these quest icon values are floats and are scaled without
		/// rounding, so fractions survive. At hdCoeff 1.5 the left margin is exactly 3 and the
		/// limiter Y is -13.5.
		/// </summary>
		public static float QUEST_ICONS_LEFT_MARGIN; // 2
		public static float QUEST_ICONS_TOP_MARGIN; // 15
		public static float QUEST_ICONS_BOTTOM_MARGIN; // 60
		public static float QUEST_ICONS_BETWEEN_MARGIN; // 10
		public static float QUEST_ICONS_WIDTH; // 76
		public static float QUEST_ICONS_LIMITER_POS_X; 
		public static float QUEST_ICONS_LIMITER_POS_Y; 

		/// <summary>
		/// This is a count of icons, not a length, so init sets it to 5 without multiplying by
		/// hdCoeff.
		/// </summary>
		public static int QUEST_ICONS_VISIBLE_NUMBER; // 5

		public static int NEED_WINDOW_BUTTON_FONT_SIZE;
		public static int NEED_WINDOW_BUTTON_TEXT_SIZE_X;
		public static int NEED_WINDOW_BUTTON_TEXT_SIZE_Y;
		public static int NEED_WINDOW_BUTTON_TEXT_POSITION_X;
		public static int NEED_WINDOW_BUTTON_TEXT_POSITION_Y;
		public static int NEED_WINDOW_ICON_FONT;
		public static int NEED_WINDOW_ICON_SIZE;
		public static int NEED_WINDOW_TIME_TEXT_POSITION_X;
		public static int NEED_WINDOW_TIME_TEXT_POSITION_Y;
		public static int NEED_WINDOW_GOLD_TEXT_POSITION_X;
		public static int NEED_WINDOW_GOLD_TEXT_POSITION_Y;
		public static int NEED_WINDOW_EXPR_TEXT_POSITION_X;
		public static int NEED_WINDOW_EXPR_TEXT_POSITION_Y;
		public static int NEED_WINDOW_TEXT_SIZE_X;
		public static int NEED_WINDOW_TEXT_SIZE_Y;
		public static int NEED_WINDOW_ANIM_POSITION_X;
		public static int NEED_WINDOW_ANIM_POSITION_Y;
		public static int NEED_WINDOW_ANIM_SIZE_X;
		public static int NEED_WINDOW_ANIM_SIZE_Y;
		public static int NEED_WINDOW_NAME_POSITION_X;
		public static int NEED_WINDOW_NAME_POSITION_Y;
		public static int NEED_WINDOW_NAME_SIZE_X;
		public static int NEED_WINDOW_NAME_SIZE_Y;
		public static int QUEST_FINAL_IMG_OFFSET_X;
		public static int QUEST_FINAL_IMG_OFFSET_Y;

		public static int CHARGES_TEXT_X_OFFSET;
		public static int CHARGES_TEXT_Y_OFFSET;
		public static int CHARGES_TEXT_SIZE;
		public static int ADVENTURE_RECIPE_TITLE_OFFSET_Y;
		public static int ADVENTURE_RECIPE_IMG_OFFSET_Y;
		public static int ADVENTURE_RECIPE_IMG_OFFSET_Y_NEW;
		public static int ADVENTURE_ICON_FONT_SIZE;
		public static int ADVENTURE_ICON_TEXT_OFFSET;

		public static int UPGRADE_FONT_SIZE;
		public static int UPGRADE_FONT_POS;

		public static int FACTORY_SLIDER_WIDTH;
		public static int FACTORY_SLIDER_HEIGHT;
		public static int MINE_SLIDER_WIDTH;
		public static int MINE_SLIDER_HEIGHT;
		public static int FACTORY_SLIDER_POS_X;
		public static int FACTORY_SLIDER_POS_Y;
		public static int MINE_SLIDER_POS_X;
		public static int MINE_SLIDER_POS_Y;

		/// <summary>
		/// Zoom limits derived from hdCoeff. init copies them into ScreenHelper, then overrides one
		/// or both ScreenHelper values when hdCoeff is 1.5 or 2, so these fields and ScreenHelper's
		/// limits can differ.
		/// </summary>
		public static float MIN_SCALE;
		public static float MAX_SCALE;

		//#####PROMO###############
		public static int PROMO_ITEMWND_POSITION_X;
		public static int PROMO_ITEMWND_POSITION_Y;

		public static int PROMO_ITEMICN_POSITION_X;
		public static int PROMO_ITEMICN_POSITION_Y;
		public static int PROMO_ITEMICN_SIZE_X;
		public static int PROMO_ITEMICN_SIZE_Y;

		public static int PROMO_ITEMTIM_POSITION_X;
		public static int PROMO_ITEMTIM_POSITION_Y;
		public static int PROMO_ITEMTIM_SIZE_X;
		public static int PROMO_ITEMTIM_SIZE_Y;
		public static int PROMO_ITEMTIM_FONT;

		public static int PROMO_DESCWND_POSITION_X;
		public static int PROMO_DESCWND_POSITION_Y;

		public static int PROMO_DESCTTL_POSITION_X;
		public static int PROMO_DESCTTL_POSITION_Y;
		public static int PROMO_DESCTTL_SIZE_X;
		public static int PROMO_DESCTTL_SIZE_Y;
		public static int PROMO_DESCTTL_FONT;

		public static int PROMO_DESCTXT_POSITION_X;
		public static int PROMO_DESCTXT_POSITION_Y;
		public static int PROMO_DESCTXT_SIZE_X;
		public static int PROMO_DESCTXT_SIZE_Y;
		public static int PROMO_DESCTXT_FONT;

		public static int PROMO_DESCPRG_POSITION_X;
		public static int PROMO_DESCPRG_POSITION_Y;

		public static int PROMO_DESCPRGTXT_POSITION_X;
		public static int PROMO_DESCPRGTXT_POSITION_Y;
		public static int PROMO_DESCPRGTXT_SIZE_X;
		public static int PROMO_DESCPRGTXT_SIZE_Y;
		public static int PROMO_DESCPRGTXT_FONT;

		public static int PROMO_DESCBTN_POSITION_X;
		public static int PROMO_DESCBTN_POSITION_Y;

		public static int PROMO_DESCBTNTXT_POSITION_X;
		public static int PROMO_DESCBTNTXT_POSITION_Y;
		public static int PROMO_DESCBTNTXT_SIZE_X;
		public static int PROMO_DESCBTNTXT_SIZE_Y;
		public static int PROMO_DESCBTNTXT_FONT;
		public static int PROMO_DESCBTNICN_POSITION_X;
		public static int PROMO_DESCBTNICN_POSITION_Y;

		public static int PROMO_DESCBTNPRC_POSITION_X;
		public static int PROMO_DESCBTNPRC_POSITION_Y;
		public static int PROMO_DESCBTNPRC_SIZE_X;
		public static int PROMO_DESCBTNPRC_SIZE_Y;
		public static int PROMO_DESCBTNPRC_FONT;

		/// <summary>
		/// Referral promo award count values. init assigns them last, and they follow the same
		/// scale-and-round rule as the rest.
		/// </summary>
		public static int REF_PROMO_AWARD_NUM_POS_X;
		public static int REF_PROMO_AWARD_NUM_POS_Y;
		public static int REF_PROMO_AWARD_NUM_TEXT_POS_X;
		public static int REF_PROMO_AWARD_NUM_TEXT_SIZE;

		/// <summary>
		/// Recomputes every scaled field from literal base numbers, never from the fields' current
		/// values. Calling it again after changing hdCoeff therefore gives fresh results instead of
		/// compounding the scale. Each int value is the float product widened to double, passed to
		/// Math.Round with its default midpoint rule, and cast to int. That rule sends exact halves
		/// to the even neighbour, and the cast only drops the .0 because the rounded value is
		/// already whole.
		/// </summary>
		public static void init ()
		{
			// -2 * 1.5 is exactly -3, so no rounding happens here. Rounding only changes a result
			// when the product has a fractional part.
			BUTTON_TEXT_OFFSET_Y=(int)Math.Round(-2 * hdCoeff);
			// 15 * 1.5 = 22.5 rounds to 22, not 23, because halves go to the even neighbour. The
			// 40 and 60 below give an exact 60 and 90.
			BUBBLE_TEXT_OFFSET_HOR=(int)Math.Round (15 * hdCoeff);
			BUBBLE_TEXT_OFFSET_VERT=(int)Math.Round (10 * hdCoeff);
			BUBBLE_TEXT_OFFSET_HOR_ARR=(int)Math.Round (40 * hdCoeff);
			BUBBLE_TEXT_OFFSET_VERT_ARR=(int)Math.Round (60 * hdCoeff);
			BUBBLE_TEXT_SIZE=(int)Math.Round (18 * hdCoeff);

			// 7 * 1.5 = 10.5 gives 10 for both icon coordinates.
			QUEST_BOOK_ICON_POS_X=(int)Math.Round (7 * hdCoeff);
			QUEST_BOOK_ICON_POS_Y=(int)Math.Round (7 * hdCoeff);
			QUEST_BOOK_GIVER_SIZE_X=(int)Math.Round (75 * hdCoeff);
			QUEST_BOOK_GIVER_SIZE_Y=(int)Math.Round (75 * hdCoeff);
			QUEST_BOOK_GIVER_POS_X=(int)Math.Round (16 * hdCoeff);
			QUEST_BOOK_GIVER_POS_Y=(int)Math.Round (24 * hdCoeff);
			QUEST_BOOK_GIVER_OFFSET=(int)Math.Round (2 * hdCoeff);
			QUEST_BOOK_TEXT_SIZE_X=(int)Math.Round (225 * hdCoeff);
			QUEST_BOOK_TEXT_SIZE_Y=(int)Math.Round (100 * hdCoeff);
			QUEST_BOOK_TEXT_POS_X=(int)Math.Round (94 * hdCoeff);
			QUEST_BOOK_TEXT_POS_Y=(int)Math.Round (7 * hdCoeff);
			QUEST_BOOK_TEXT_SIZE=(int)Math.Round (18 * hdCoeff);
			QUEST_BOOK_TEXT_STATE_SIZE=(int)Math.Round (18 * hdCoeff);

			QUEST_BOOK_DOP_POS_X=(int)Math.Round (100 * hdCoeff);
			QUEST_BOOK_DOP_POS_Y=(int)Math.Round (70 * hdCoeff);
			QUEST_BOOK_DOP_STATE_POS_X=(int)Math.Round (100 * hdCoeff);
			QUEST_BOOK_DOP_STATE_POS_Y=(int)Math.Round (80 * hdCoeff);
			QUEST_BOOK_DOP_RECIEVED_POS_X=(int)Math.Round (250 * hdCoeff);
			QUEST_BOOK_DOP_RECIEVED_POS_Y=(int)Math.Round (50 * hdCoeff);
			// 3 * 1.5 = 4.5 rounds down to 4, while the 9 in the next two lines gives 13.5, which
			// rounds up to 14. Odd base numbers at hdCoeff 1.5 therefore round in alternating
			// directions.
			QUEST_WINDOW_GIVER_OFFSET=(int)Math.Round (3 * hdCoeff);
			QUEST_FINAL_WINDOW_GIVER_OFFSET=(int)Math.Round (9 * hdCoeff);
			NEED_WINDOW_PERS_OFFSET=(int)Math.Round (9 * hdCoeff);

			FACTORY_INACTIVE_TITLE_SIZE_X=(int)Math.Round (440 * hdCoeff);
			FACTORY_INACTIVE_TITLE_OFFSET=(int)Math.Round (15 * hdCoeff);
			FACTORY_INACTIVE_TITLE_SIZE_Y=(int)Math.Round (36 * hdCoeff);
			FACTORY_INACTIVE_TIME_SIZE_X=(int)Math.Round (100 * hdCoeff);
			FACTORY_INACTIVE_TIME_SIZE_Y=(int)Math.Round (36 * hdCoeff);
			FACTORY_INACTIVE_TIME_SIZE=(int)Math.Round (22 * hdCoeff);
			FACTORY_INACTIVE_TITLE_SIZE=(int)Math.Round (22 * hdCoeff);
			FACTORY_INACTIVE_TIME_POS_X=(int)Math.Round (10 * hdCoeff);
			// 25 * 1.5 = 37.5 rounds up to 38, the even neighbour.
			FACTORY_INACTIVE_TIME_POS_X_X=(int)Math.Round (25 * hdCoeff);
			// -5 * 1.5 = -7.5 rounds to -8. Negative halves follow the same even rule rather than
			// rounding toward zero.
			FACTORY_INACTIVE_TIME_POS_Y=(int)Math.Round (-5 * hdCoeff);
			// A base of 0 yields 0 for every hdCoeff.
			FACTORY_INACTIVE_TIME_ICON_OFFSET=(int)Math.Round (0 * hdCoeff);
			FACTORY_INACTIVE_TIME_ICON_OFFSET_Y=(int)Math.Round (10 * hdCoeff);
			FACTORY_INACTIVE_TITLE_POS_X=(int)Math.Round (7 * hdCoeff);
			FACTORY_INACTIVE_INFO_OFFSET=(int)Math.Round (36 * hdCoeff);
			FACTORY_INACTIVE_INFO_TEXT_POS_X=(int)Math.Round (20 * hdCoeff);
			FACTORY_INACTIVE_INFO_TEXT_POS_Y=(int)Math.Round (20 * hdCoeff);
			FACTORY_INACTIVE_INFO_TEXT_SIZE_OFFSET=(int)Math.Round (40 * hdCoeff);
			FACTORY_INACTIVE_INFO_TEXT_SIZE=(int)Math.Round (18 * hdCoeff);
			FACTORY_INACTIVE_IMG_POS_OFFSET=(int)Math.Round (10 * hdCoeff);
			FACTORY_INACTIVE_NEEDHAVE_POS_Y=(int)Math.Round (2 * hdCoeff);
			FACTORY_INACTIVE_NEEDHAVE_TEXT_POS_Y=(int)Math.Round (5 * hdCoeff);
			FACTORY_INACTIVE_NEEDHAVE_TEXT_SIZE=(int)Math.Round (18 * hdCoeff);
			FACTORY_INACTIVE_ENOUGHT_POS_Y=(int)Math.Round (16 * hdCoeff);
			// 17 * 1.5 = 25.5 becomes 26, one less than the 27 that the 18-based font sizes get.
			FACTORY_INACTIVE_BUTTON_TEXT_SIZE=(int)Math.Round (17 * hdCoeff);
			FACTORY_INACTIVE_BUTTON_TEXT_POS_X=(int)Math.Round (115 * hdCoeff);
			FACTORY_INACTIVE_BUTTON_TEXT_POS_Y=(int)Math.Round (9 * hdCoeff);
			FACTORY_INACTIVE_BUTTON_TEXT_SIZE_X=(int)Math.Round (35 * hdCoeff);
			FACTORY_INACTIVE_BUTTON_TEXT_SIZE_Y=(int)Math.Round (20 * hdCoeff);
			FACTORY_INACTIVE_BUTTON_POS_X=(int)Math.Round (-3 * hdCoeff);
			FACTORY_INACTIVE_BUTTON_POS_X_CREATE=(int)Math.Round (4 * hdCoeff);
			FACTORY_INACTIVE_BUTTON_ENOUGH_POS_X=(int)Math.Round (5 * hdCoeff);
			FACTORY_INACTIVE_BUTTON_ENOUGH_POS_Y=(int)Math.Round (2 * hdCoeff);
			FACTORY_INACTIVE_BUTTON_ALMAZ_POS_X=(int)Math.Round (88 * hdCoeff);
			// -1 * 1.5 = -1.5 rounds to -2.
			FACTORY_INACTIVE_BUTTON_ALMAZ_POS_Y=(int)Math.Round (-1 * hdCoeff);
			MINE_INACTIVE_INFO_TEXT_POS_X=(int)Math.Round (20 * hdCoeff);
			MINE_INACTIVE_INFO_TEXT_POS_Y=(int)Math.Round (10 * hdCoeff);
			MINE_INACTIVE_INFO_TEXT_SIZE_X=(int)Math.Round (55 * hdCoeff);
			MINE_INACTIVE_INFO_TEXT_SIZE_Y=(int)Math.Round (40 * hdCoeff);
			MINE_INACTIVE_INFO_TEXT_SIZE=(int)Math.Round (18 * hdCoeff);
			MINE_INACTIVE_BUTTON_TEXT_SIZE=(int)Math.Round (17 * hdCoeff);
			MINE_INACTIVE_IMG_SIZE_Y=(int)Math.Round (15 * hdCoeff);
			MINE_INACTIVE_TITLE_TEXT_SIZE=(int)Math.Round (18 * hdCoeff);
			MINE_INACTIVE_TIME_TEXT_SIZE=(int)Math.Round (18 * hdCoeff);
			MINE_INACTIVE_TIME_TEXT_SIZE_Y=(int)Math.Round (40 * hdCoeff);
			// 35 * 1.5 = 52.5 rounds down to 52.
			MINE_INACTIVE_TIME_ICON_OFFSET=(int)Math.Round (35 * hdCoeff);
			MINE_INACTIVE_TIME_ICON_OFFSET_X=(int)Math.Round (20 * hdCoeff);
			MINE_INACTIVE_TIME_ICON_OFFSET_Y=(int)Math.Round (22 * hdCoeff);
			MINE_INACTIVE_TITLE_TEXT_POS_Y=(int)Math.Round (5 * hdCoeff);
			MINE_INACTIVE_TIME_TEXT_POS_Y=(int)Math.Round (20 * hdCoeff);
			MINE_INACTIVE_QUERY_BUTTON_POS_Y=(int)Math.Round (30 * hdCoeff);

			BUY_GOLD_IMG_OFFSET=(int)Math.Round (15 * hdCoeff);
			DECOR_TEXT_SIZE=(int)Math.Round (50 * hdCoeff);
			DECOR_TEXT_FONT_SIZE=(int)Math.Round (20 * hdCoeff);

			SHOP_INFO_TEXT_SIZE=(int)Math.Round (18 * hdCoeff);
			SHOP_INFO_TEXT_SIZE_X=(int)Math.Round (60 * hdCoeff);
			SHOP_INFO_TEXT_SIZE_Y=(int)Math.Round (40 * hdCoeff);
			SHOP_INFO_TEXT_POS_X=(int)Math.Round (10 * hdCoeff);
			SHOP_INFO_TEXT_POS_Y=(int)Math.Round (10 * hdCoeff);
			SHOP_ANIM_SIZE_Y=(int)Math.Round (80 * hdCoeff);
			SHOP_ANIM_POS_Y=(int)Math.Round (40 * hdCoeff);
			SHOP_NAME_TEXT_SIZE=(int)Math.Round (18 * hdCoeff);
			SHOP_NAME_TEXT_SIZE_OFFSET_X=(int)Math.Round (8 * hdCoeff);
			SHOP_NAME_TEXT_POS_Y=(int)Math.Round (5 * hdCoeff);
			SHOP_COUNT_TEXT_POS_Y=(int)Math.Round (28 * hdCoeff);
			SHOP_QUERY_BUTTON_POS_Y=(int)Math.Round (40 * hdCoeff);
			SHOP_QUERY_BUTTON_POS_X=(int)Math.Round (-5 * hdCoeff);
			SHOP_QUERY_COUNT_BG_POS_Y=(int)Math.Round (42 * hdCoeff);

			SHOP_RESTRICTION_POS_Y=(int)Math.Round (29 * hdCoeff);
			SHOP_RESTRICTION_SIZE=(int)Math.Round (18 * hdCoeff);

			SHOP_GOLD_POS_X=(int)Math.Round (10 * hdCoeff);
			// 27 * 1.5 = 40.5 gives 40, while the 29 used for the cost Y gives 43.5, which rounds
			// to 44. At hdCoeff 1.5 the unscaled gap of 2 therefore becomes 4, not 3.
			SHOP_GOLD_POS_Y=(int)Math.Round (27 * hdCoeff);
			SHOP_COST_POS_X=(int)Math.Round (15 * hdCoeff);
			SHOP_COST_POS_Y=(int)Math.Round (29 * hdCoeff);
			SHOP_COST_SIZE=(int)Math.Round (18 * hdCoeff);
			SHOP_CLOCK_POS_Y=(int)Math.Round (27 * hdCoeff);
			SHOP_TIME_POS_X=(int)Math.Round (5 * hdCoeff);
			SHOP_TIME_POS_Y=(int)Math.Round (27 * hdCoeff);
			SHOP_TIME_SIZE=(int)Math.Round (18 * hdCoeff);
			SHOP_LOCK_POS_X=(int)Math.Round (0 * hdCoeff);
			// -3 * 1.5 = -4.5 rounds to -4, toward zero in this case, because -4 is the even
			// neighbour.
			SHOP_LOCK_POS_Y=(int)Math.Round (-3 * hdCoeff);
			FINALIZE_IMG_VERT_OFFSET=(int)Math.Round (5 * hdCoeff);

			// 87 * 1.5 = 130.5 rounds to 130, and the 125 below gives 187.5, which rounds to 188.
			PERSON_NEED_ICON_SIZE=(int)Math.Round (87 * hdCoeff);
			PERSON_NEED_ICON_OFFSET=(int)Math.Round (4 * hdCoeff);
			DIALOG_ICON_SIZE=(int)Math.Round (125 * hdCoeff);
			DIALOG_ICON_OFFSET=(int)Math.Round (9 * hdCoeff);

			HORIZONTAL_SLIDER_X_OFFSET=(int)Math.Round (10 * hdCoeff);
			// These float margins are plain products with no rounding, so any fraction that
			// hdCoeff produces is kept.
			QUEST_ICONS_LEFT_MARGIN=2 * hdCoeff;
			QUEST_ICONS_TOP_MARGIN=15 * hdCoeff;
			QUEST_ICONS_BOTTOM_MARGIN=60 * hdCoeff;
			QUEST_ICONS_BETWEEN_MARGIN=10 * hdCoeff;
			QUEST_ICONS_WIDTH=76 * hdCoeff;
			// -9 * 1.5 = -13.5 is stored as is.
			QUEST_ICONS_LIMITER_POS_Y=-9 * hdCoeff;
			QUEST_ICONS_VISIBLE_NUMBER=5;

			NEED_WINDOW_BUTTON_FONT_SIZE=(int)Math.Round (18 * hdCoeff);
			NEED_WINDOW_BUTTON_TEXT_SIZE_X=(int)Math.Round (260 * hdCoeff);
			NEED_WINDOW_BUTTON_TEXT_SIZE_Y=(int)Math.Round (30 * hdCoeff);
			NEED_WINDOW_BUTTON_TEXT_POSITION_X=(int)Math.Round (10 * hdCoeff);
			NEED_WINDOW_BUTTON_TEXT_POSITION_Y=(int)Math.Round (10 * hdCoeff);
			NEED_WINDOW_ICON_FONT=(int)Math.Round (18 * hdCoeff);
			NEED_WINDOW_ICON_SIZE=(int)Math.Round (20 * hdCoeff);
			NEED_WINDOW_TIME_TEXT_POSITION_X=(int)Math.Round (130 * hdCoeff);
			// 45 * 1.5 = 67.5 rounds to 68, the gold row's 68 gives 102, and the expr row's 92
			// gives 138. At hdCoeff 1.5 the three rows end up 34 and 36 apart instead of 34.5 and
			// 36.
			NEED_WINDOW_TIME_TEXT_POSITION_Y=(int)Math.Round (45 * hdCoeff);
			NEED_WINDOW_GOLD_TEXT_POSITION_X=(int)Math.Round (130 * hdCoeff);
			NEED_WINDOW_GOLD_TEXT_POSITION_Y=(int)Math.Round (68 * hdCoeff);
			NEED_WINDOW_EXPR_TEXT_POSITION_X=(int)Math.Round (130 * hdCoeff);
			NEED_WINDOW_EXPR_TEXT_POSITION_Y=(int)Math.Round (92 * hdCoeff);
			NEED_WINDOW_TEXT_SIZE_X=(int)Math.Round (70 * hdCoeff);
			NEED_WINDOW_TEXT_SIZE_Y=(int)Math.Round (17 * hdCoeff);
			NEED_WINDOW_ANIM_POSITION_X=(int)Math.Round (10 * hdCoeff);
			NEED_WINDOW_ANIM_POSITION_Y=(int)Math.Round (25 * hdCoeff);
			NEED_WINDOW_ANIM_SIZE_X=(int)Math.Round (90 * hdCoeff);
			NEED_WINDOW_ANIM_SIZE_Y=(int)Math.Round (70 * hdCoeff);
			NEED_WINDOW_NAME_POSITION_X=(int)Math.Round (10 * hdCoeff);
			NEED_WINDOW_NAME_POSITION_Y=(int)Math.Round (5 * hdCoeff);
			NEED_WINDOW_NAME_SIZE_X=(int)Math.Round (190 * hdCoeff);
			NEED_WINDOW_NAME_SIZE_Y=(int)Math.Round (40 * hdCoeff);
			QUEST_FINAL_IMG_OFFSET_X=(int)Math.Round (15 * hdCoeff);
			QUEST_FINAL_IMG_OFFSET_Y=(int)Math.Round (5 * hdCoeff);

			CHARGES_TEXT_X_OFFSET=(int)Math.Round (24 * hdCoeff);
			// -29 * 1.5 = -43.5 rounds to -44.
			CHARGES_TEXT_Y_OFFSET=(int)Math.Round (-29 * hdCoeff);
			CHARGES_TEXT_SIZE=(int)Math.Round (17 * hdCoeff);
			// -15 * 1.5 = -22.5 rounds to -22, toward zero, because -22 is even. The image offset
			// below gets the same value.
			ADVENTURE_RECIPE_TITLE_OFFSET_Y=(int)Math.Round (-15 * hdCoeff);
			ADVENTURE_RECIPE_IMG_OFFSET_Y=(int)Math.Round (-15 * hdCoeff);
			ADVENTURE_RECIPE_IMG_OFFSET_Y_NEW=(int)Math.Round (-5 * hdCoeff);
			ADVENTURE_ICON_FONT_SIZE=(int)Math.Round (18 * hdCoeff);
			// 23 * 1.5 = 34.5 rounds down to 34.
			ADVENTURE_ICON_TEXT_OFFSET=(int)Math.Round (23 * hdCoeff);
			UPGRADE_FONT_SIZE=(int)Math.Round (18 * hdCoeff);
			UPGRADE_FONT_POS=(int)Math.Round (7 * hdCoeff);

			FACTORY_SLIDER_WIDTH=(int)Math.Round (622 * hdCoeff);
			// 285 * 1.5 = 427.5 rounds up to 428, while the width above comes out exact at 933.
			FACTORY_SLIDER_HEIGHT=(int)Math.Round (285 * hdCoeff);
			MINE_SLIDER_WIDTH=(int)Math.Round (644 * hdCoeff);
			MINE_SLIDER_HEIGHT=(int)Math.Round (200 * hdCoeff);
			FACTORY_SLIDER_POS_X=(int)Math.Round (10 * hdCoeff);
			FACTORY_SLIDER_POS_Y=(int)Math.Round (104 * hdCoeff);
			MINE_SLIDER_POS_X=(int)Math.Round (-1 * hdCoeff);
			MINE_SLIDER_POS_Y=(int)Math.Round (6 * hdCoeff);
			FPS_FONT_SIZE = (int)Math.Round (22 * hdCoeff);
			// These are floats and not rounded, so at hdCoeff 1.5 they are 1.125 and 2.25.
			MIN_SCALE = 0.75f * hdCoeff;
			MAX_SCALE = 1.5f * hdCoeff;

			// Default ScreenHelper zoom range, which the two checks below can replace. At hdCoeff
			// 1, for example, the range stays 0.75 to 1.5.
			ScreenHelper.minScale = MIN_SCALE;
			ScreenHelper.maxScale = MAX_SCALE;

			// Exact float equality works here because 1.5 and 2 are exactly representable, but a
			// computed value only close to 1.5 would skip this branch. With 1.5 the range becomes
			// 1.05 to 1.725 instead of 1.125 to 2.25.
			if (hdCoeff == 1.5f) {
				ScreenHelper.minScale = 0.7f * hdCoeff;
				ScreenHelper.maxScale = 1.15f * hdCoeff;
			}
			// With 2 only the upper limit changes, so the range becomes 1.5, taken from MIN_SCALE,
			// to 2.3 instead of 3.
			if (hdCoeff == 2f) {
				ScreenHelper.maxScale = 1.15f * hdCoeff;
			}

			PROMO_ITEMWND_POSITION_X= (int)Math.Round (15 * hdCoeff);
			PROMO_ITEMWND_POSITION_Y= (int)Math.Round (20 * hdCoeff);

			// 28 and 30 scale to an exact 42 and 45, but the icon height of 85 gives 127.5, which
			// rounds to 128.
			PROMO_ITEMICN_POSITION_X= (int)Math.Round (28 * hdCoeff);
			PROMO_ITEMICN_POSITION_Y= (int)Math.Round (30 * hdCoeff);
			PROMO_ITEMICN_SIZE_X= (int)Math.Round (100 * hdCoeff);
			PROMO_ITEMICN_SIZE_Y= (int)Math.Round (85 * hdCoeff);

			// 13 * 1.5 = 19.5 rounds up to 20.
			PROMO_ITEMTIM_POSITION_X= (int)Math.Round (13 * hdCoeff);
			PROMO_ITEMTIM_POSITION_Y= (int)Math.Round (140 * hdCoeff);
			PROMO_ITEMTIM_SIZE_X= (int)Math.Round (130 * hdCoeff);
			PROMO_ITEMTIM_SIZE_Y= (int)Math.Round (30 * hdCoeff);
			PROMO_ITEMTIM_FONT= (int)Math.Round (18 * hdCoeff);

			// 182 * 1.5 = 273 exactly.
			PROMO_DESCWND_POSITION_X= (int)Math.Round (182 * hdCoeff);
			PROMO_DESCWND_POSITION_Y= (int)Math.Round (20 * hdCoeff);

			PROMO_DESCTTL_POSITION_X= (int)Math.Round (5 * hdCoeff);
			PROMO_DESCTTL_POSITION_Y= (int)Math.Round (20 * hdCoeff);
			// 435 * 1.5 = 652.5 rounds to 652. The description text width below uses the same base
			// and gets the same result.
			PROMO_DESCTTL_SIZE_X= (int)Math.Round (435 * hdCoeff);
			PROMO_DESCTTL_SIZE_Y= (int)Math.Round (20 * hdCoeff);
			PROMO_DESCTTL_FONT= (int)Math.Round (22 * hdCoeff);

			PROMO_DESCTXT_POSITION_X= (int)Math.Round (5 * hdCoeff);
			PROMO_DESCTXT_POSITION_Y= (int)Math.Round (45 * hdCoeff);
			PROMO_DESCTXT_SIZE_X= (int)Math.Round (435 * hdCoeff);
			PROMO_DESCTXT_SIZE_Y= (int)Math.Round (50 * hdCoeff);
			PROMO_DESCTXT_FONT= (int)Math.Round (18 * hdCoeff);

			PROMO_DESCPRG_POSITION_X= (int)Math.Round (7 * hdCoeff);
			// 127 * 1.5 = 190.5 rounds to 190, which the button Y below shares. The progress
			// text's 135 gives 202.5, which rounds to 202.
			PROMO_DESCPRG_POSITION_Y= (int)Math.Round (127 * hdCoeff);

			PROMO_DESCPRGTXT_POSITION_X= (int)Math.Round (7 * hdCoeff);
			PROMO_DESCPRGTXT_POSITION_Y= (int)Math.Round (135 * hdCoeff);
			PROMO_DESCPRGTXT_SIZE_X= (int)Math.Round (265 * hdCoeff);
			PROMO_DESCPRGTXT_SIZE_Y= (int)Math.Round (25 * hdCoeff);
			PROMO_DESCPRGTXT_FONT= (int)Math.Round (17 * hdCoeff);

			// 271 * 1.5 = 406.5 rounds down to 406.
			PROMO_DESCBTN_POSITION_X= (int)Math.Round (271 * hdCoeff);
			PROMO_DESCBTN_POSITION_Y= (int)Math.Round (127 * hdCoeff);

			PROMO_DESCBTNTXT_POSITION_X= (int)Math.Round (6 * hdCoeff);
			PROMO_DESCBTNTXT_POSITION_Y= (int)Math.Round (9 * hdCoeff);
			PROMO_DESCBTNTXT_SIZE_X= (int)Math.Round (130 * hdCoeff);
			PROMO_DESCBTNTXT_SIZE_Y= (int)Math.Round (20 * hdCoeff);
			PROMO_DESCBTNTXT_FONT= (int)Math.Round (17 * hdCoeff);

			PROMO_DESCBTNICN_POSITION_X= (int)Math.Round (90 * hdCoeff);
			PROMO_DESCBTNICN_POSITION_Y= (int)Math.Round (12 * hdCoeff);

			// 111 * 1.5 = 166.5 rounds to 166.
			PROMO_DESCBTNPRC_POSITION_X= (int)Math.Round (111 * hdCoeff);
			PROMO_DESCBTNPRC_POSITION_Y= (int)Math.Round (9 * hdCoeff);
			PROMO_DESCBTNPRC_SIZE_X= (int)Math.Round (30 * hdCoeff);
			PROMO_DESCBTNPRC_SIZE_Y= (int)Math.Round (20 * hdCoeff);
			PROMO_DESCBTNPRC_FONT= (int)Math.Round (17 * hdCoeff);


			//#####REF PROMO AWARDS###############

			REF_PROMO_AWARD_NUM_POS_X = (int)Math.Round (48 * hdCoeff);
			// -3 * 1.5 = -4.5 rounds to -4, while 48 and 20 above and below scale exactly to 72
			// and 30.
			REF_PROMO_AWARD_NUM_POS_Y = (int)Math.Round (-3 * hdCoeff);
			REF_PROMO_AWARD_NUM_TEXT_POS_X = (int)Math.Round (4 * hdCoeff);
			REF_PROMO_AWARD_NUM_TEXT_SIZE = (int)Math.Round (20 * hdCoeff);
		
		}
	}
}
