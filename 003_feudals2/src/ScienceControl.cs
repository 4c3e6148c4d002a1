/*
 * Builds and refreshes a four-category research window: each category is a scroll view of
 * university-level cards, and each level card holds science cards placed on a 3×5 grid and joined
 * by drawn prerequisite links. generateDicitonary groups GameState.science by group_type and
 * university_level and maps each prerequisite id to its dependents. createCategory,
 * createLevelCard, createScienceCard and createLink then instantiate the templates found in the
 * constructor. updateScience starts a coroutine that, one frame later, recolors a card, switches
 * its links between their gray and green copies and refreshes the footer. selectScience stores
 * currentScience and wires the buy buttons, and updateFooters picks which of the four footers is
 * visible; show must be called before the other public methods because it sets currentCategory and
 * triggers the build guarded by flagGenerate.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace feudals2
{
	public class ScienceControl : AnimatedControlWithHeader
	{
		/// <summary>
		/// Number of category tabs and scroll views; every loop over categories runs from 1 to this
		/// value inclusive, so category keys are 1 to 4.
		/// </summary>
		private const int categoriesCount = 4;
		
		private UILabel title;
		private GameObject forResButton;
		private GameObject forGoldButton;
		private GameObject footer;
		private GameObject footerRestriction;
		private GameObject footerProgress;
		private GameObject footerFree;
		private UILabel restrictionText;
		private UILabel cost;
		private UIProgress progress;
		private UICountDown progressTime;
		private GameObject accelBtn;
		private UIButtonUpdater updater;
		private UILabel progressDescription;
		private UILabel progressSelectedScienceDescription;
		private UILabel description;
		private UILabel silverCount;
		private UILabel timeCount;
		private UILabel descriptionFree;
		private GameObject levelCard;
		private GameObject lCard;
		private GameObject scienceCard;
		private GameObject linkBotTopGray;
		private GameObject linkBotTopGreen;
		private GameObject linkTopBotGray;
		private GameObject linkTopBotGreen;
		private GameObject linkGradient;
		private GameObject linkLineGray;
		private GameObject linkLineGreen;
		private GameObject emptyElement;
		/// <summary>
		/// One instantiated science card per science id, filled in createScienceCard and read by
		/// updateScienceCard and updateScienceLink, so a card must exist before its science is
		/// refreshed.
		/// </summary>
		private Dictionary<int, GameObject> scienceCards = new Dictionary<int, GameObject>();
		/// <summary>
		/// Level cards indexed first by university level, then by category.
		/// </summary>
		private Dictionary<int, Dictionary<int, GameObject>> levelCards = new Dictionary<int, Dictionary<int, GameObject>>();
		private int currentCategory;
		/// <summary>
		/// Local x of the three grid columns inside a level card, indexed by position_in_tree.x
		/// minus 1.
		/// </summary>
		private int[] positionX = new int[3];
		/// <summary>
		/// Local y of the five grid rows, top row first, indexed by position_in_tree.y minus 1.
		/// </summary>
		private int[] positionY = new int[5];
		/// <summary>
		/// The card whose Pressed child is currently shown; it is hidden again when another card is
		/// chosen or the selection is cleared.
		/// </summary>
		private GameObject selectedCard;
		private Science currentScience;
		
		private Color GREEN_COLOR = new Color(142f/255, 197f/255, 10f/255);
		private Color YELLOW_COLOR = new Color(246f/255, 217f/255, 84f/255);
		private Color RED_COLOR = new Color(138f/255, 48f/255, 33f/255);
		private Dictionary<int, GameObject> categorySliders = new Dictionary<int, GameObject>();
		
		/// <summary>
		/// While true, the next show rebuilds the dictionaries and every category view;
		/// generateDicitonary sets it to false after one build.
		/// </summary>
		public bool flagGenerate = true;
		/// <summary>
		/// Sciences grouped as [group_type][university_level] → list, built in generateDicitonary.
		/// </summary>
		private Dictionary<int, Dictionary<int, List<Science>>> sciences = new Dictionary<int, Dictionary<int, List<Science>>>();
		/// <summary>
		/// Maps a prerequisite science id to the ids of the sciences that name it in a type 5
		/// restriction.
		/// </summary>
		private Dictionary<int, List<int>> scienceTree = new Dictionary<int, List<int>>();
		
		public ScienceControl ()
		{
			// Resolves every widget once by its name in the window hierarchy; the other methods
			// use these references without looking them up again.
			cntrl = ControlCollection.getInstance().getNamedGO("ScienceWindow");
			
			//header
			header = ControlCollection.getInstance().getNamedGO("Header4");
			title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
			
			for (int i = 1; i <= categoriesCount; ++i)
			{
				// Scroll View1 to Scroll View4 become categorySliders[1] to categorySliders[4].
				categorySliders.Add(i, ControlCollection.getControlChildByName(cntrl, "Scroll View" + i));
			}
			
			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			forResButton =  ControlCollection.getControlChildByName(footer, "ForResButtonSmall");
			forGoldButton = ControlCollection.getControlChildByName(footer, "ForGoldButtonSmall");
			cost = ControlCollection.getControlChildByName(forGoldButton, "Cost").GetComponent<UILabel>();
			description = ControlCollection.getControlChildByName(footer, "Description").GetComponent<UILabel>();
			silverCount = ControlCollection.getControlChildByName(footer, "SilverCount").GetComponent<UILabel>();
			timeCount = ControlCollection.getControlChildByName(footer, "TimeCount").GetComponent<UILabel>();

			footerProgress = ControlCollection.getControlChildByName(cntrl, "FooterProgress");
			progressTime = ControlCollection.getControlChildByName(footerProgress, "Time").GetComponent<UICountDown>();
			progress = ControlCollection.getControlChildByName(footerProgress, "Progress").GetComponent<UIProgress>();
			accelBtn = ControlCollection.getControlChildByName(footerProgress, "Accelerate");
			updater = accelBtn.GetComponent<UIButtonUpdater>();
			progressDescription = ControlCollection.getControlChildByName(footerProgress, "Description").GetComponent<UILabel>();
			progressSelectedScienceDescription = ControlCollection.getControlChildByName(footerProgress, "SelectedScienceDescription").GetComponent<UILabel>();
			
			footerRestriction = ControlCollection.getControlChildByName(cntrl, "FooterRestriction");
			restrictionText = ControlCollection.getControlChildByName(footerRestriction, "RestrictionText").GetComponent<UILabel>();

			footerFree = ControlCollection.getControlChildByName(cntrl, "FooterFree");
			descriptionFree = ControlCollection.getControlChildByName(footerFree, "DescriptionFree").GetComponent<UILabel>();

			// Templates that the create methods clone with GameObject.Instantiate.
			levelCard = getChildByName("LevelCard");
			scienceCard = getChildByName("ScienceCard");
			lCard = ControlCollection.getControlChildByName(levelCard, "Card");

			int lCardWidth = lCard.GetComponent<UISprite>().width;
			int lCardHeight = lCard.GetComponent<UISprite>().height;
			int scCardWidth = scienceCard.GetComponent<UISprite>().width;
			int scCardHeight = scienceCard.GetComponent<UISprite>().height;
			
			// Left and right columns sit 30 units in from the level card's edges. Example: card
			// width 600 and science card width 120 give -210, 0 and 210.
			positionX[0] = -lCardWidth/2 + scCardWidth/2 + 30;
			positionX[1] = 0;
			positionX[2] = lCardWidth/2 - scCardWidth/2 - 30;
			
			// Rows are 5 units in from the top and bottom edges, with quarter points between.
			// Example: heights 500 and 100 give 195, 97, 0, -97, -195, since C# integer division
			// truncates -195/2 to -97.
			positionY[0] = lCardHeight/2 - scCardHeight/2 - 5;
			positionY[1] = (lCardHeight/2 - scCardHeight/2 - 5)/2;
			positionY[2] = 0;
			positionY[3] = (-lCardHeight/2 + scCardHeight/2 + 5)/2;
			positionY[4] = -lCardHeight/2 + scCardHeight/2 + 5;

			linkBotTopGray = getChildByName("LinkBotTopGray");
			linkBotTopGreen = getChildByName("LinkBotTopGreen");
			linkTopBotGray = getChildByName("LinkTopBotGray");
			linkTopBotGreen = getChildByName("LinkTopBotGreen");
			linkGradient = getChildByName("LinkGradient");
			linkLineGray = getChildByName("LinkLineGray");
			linkLineGreen = getChildByName("LinkLineGreen");
			
			emptyElement = getChildByName("EmptyElement");

			// Each footer is pinned to the bottom of the screen relative to the window's vertical
			// offset.
			CommonHelper.moveBottomScreen(footer, this.cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen(footerRestriction, this.cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen(footerProgress, this.cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen(footerFree, this.cntrl.transform.localPosition.y);
		}

		/// <summary>
		/// Sets currentCategory before the base show and update, because update picks the visible
		/// slider and header tab from it.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int category, int showType)
		{
			ControlHelper.hideViewPort();
			
			// The city's building of type 12 is stored as its university; the level-card methods
			// read its buildingLevel and treat a missing building as level 0.
			GameState.currentCity.university = CommonHelper.getCityBuildingByType(12);
			
			currentCategory = category;
			// Builds the dictionaries and all four category views only while flagGenerate is true.
			generateDicitonary();
			
			show(myClick, parentClick, showType);
			
			title.text = TextConstants.SCIENCE();
			ControlHelper.selectBackCloseButton(header, this);
			// Clearing the selection makes the footer show the choose-a-science prompt, unless a
			// study is in progress.
			currentScience = null;
			update();
		}
		
		/// <summary>
		/// Clones the gray or green straight-line template at width w. The name becomes Gray_fr_to
		/// or Green_fr_to, which is exactly what updateScienceLink matches to decide which copy to
		/// show.
		/// </summary>
		private GameObject createLine(bool grayFlag, int w, int fr, int to)
		{
			GameObject line;
			if (grayFlag)
			{
				line = GameObject.Instantiate(linkLineGray) as GameObject;
				line.name = "Gray";
			}
			else
			{
				line = GameObject.Instantiate(linkLineGreen) as GameObject;
				line.name = "Green";
			}
			line.name += "_" + fr + "_" + to;
			line.GetComponent<UISprite>().width = w;
			// Starts hidden; updateScienceLink activates one color later.
			NGUITools.SetActive(line, false);
			return line;
		}
		
		/// <summary>
		/// Clones one of four curve templates by color and direction and names it the same way as
		/// createLine.
		/// </summary>
		private GameObject createCurve(bool grayFlag, bool botTop, ref int h, int fr, int to)
		{
			GameObject curve;
			if (grayFlag)
			{
				if (botTop)
				{
					curve = GameObject.Instantiate(linkBotTopGray) as GameObject;
				}
				else
				{
					curve = GameObject.Instantiate(linkTopBotGray) as GameObject;
				}
				curve.name = "Gray";
			}
			else
			{
				if (botTop)
				{
					curve = GameObject.Instantiate(linkBotTopGreen) as GameObject;
				}
				else
				{
					curve = GameObject.Instantiate(linkTopBotGreen) as GameObject;
				}
				curve.name = "Green";
			}
			curve.name += "_" + fr + "_" + to;
			// h is raised to at least the template's own height and written back through ref, so
			// the second color pass and the caller's line positions use the same rise. Example: h
			// 40 with a template height of 64 gives 64 for both copies.
			h = Math.Max(h, curve.GetComponent<UISprite>().height);
			curve.GetComponent<UISprite>().height = h;
			NGUITools.SetActive(curve, false);
			return curve;
		}

		/// <summary>
		/// Builds a container holding a green and a gray copy of the path from card fr to card to,
		/// plus a gradient tail, in coordinates relative to fr's card.
		/// </summary>
		private GameObject createLink(Science fr, Science to)
		{
			GameObject obj = GameObject.Instantiate(emptyElement) as GameObject;
			obj.transform.localPosition = new Vector3(0, 0);
			NGUITools.SetActive(obj, true);
			
			// position_in_tree values are 1-based, so x must be 1 to 3 and y 1 to 5.
			int frX = positionX[fr.position_in_tree.x - 1];
			int toX = positionX[to.position_in_tree.x - 1];
			int frY = positionY[fr.position_in_tree.y - 1];
			int toY = positionY[to.position_in_tree.y - 1];
			int frLevel = fr.university_level - 1;
			int toLevel = to.university_level - 1;

			// The container sprite is sized to the line thickness in both directions.
			obj.GetComponent<UISprite>().width = linkLineGreen.GetComponent<UISprite>().height;
			obj.GetComponent<UISprite>().height = linkLineGreen.GetComponent<UISprite>().height;

			GameObject scienceCardIcon = ControlCollection.getControlChildByName(scienceCard, "Icon");
			// Half the icon's scaled width; the tail is placed there, at the icon's edge.
			int scCardShift = (int)(scienceCardIcon.GetComponent<UISprite>().width * scienceCardIcon.transform.localScale.x / 2);
			int lCardWidth = levelCard.GetComponent<UISprite>().width;
			int lCardHeight = lCard.GetComponent<UISprite>().height;

			// The half-width added to both ends cancels in the differences below; only the row
			// gap, the column gap and the level gap matter.
			int frPosY = frY + lCardHeight/2;
			int toPosY = toY + lCardHeight/2;
			int frPosX = frX + lCardWidth/2;
			int toPosX = toX + lCardWidth/2;

			int hShift = Math.Abs(frPosY - toPosY);
			
			// Horizontal span across level cards. Example: card width 300, fr in column 3 (100),
			// to in column 1 (-100) one level later gives 300 + (-100) - 100 = 100.
			int wTotal = (toLevel - frLevel) * lCardWidth + toPosX - frPosX;
			
			string tailAdd = "_" + fr.id + "_" + to.id;
			// Same row: one straight line per color spans wTotal, centered at wTotal/2.
			if (frY == toY)
			{
				bool gF = false;
				// This do-while runs exactly twice, first green (gF false), then gray.
				do
				{
					GameObject t1 = createLine(gF, wTotal, fr.id, to.id);
					NGUITools.AddChildWithoutInstantiating(obj, t1);
					t1.transform.localPosition = new Vector3(wTotal/2, 0);
					gF = !gF;
				}
				while (gF);

				GameObject t2 = GameObject.Instantiate(linkGradient) as GameObject;
				NGUITools.AddChildWithoutInstantiating(obj, t2);
				NGUITools.SetActive(t2, true);
				t2.transform.localPosition = new Vector3(scCardShift, 0);
				t2.name = "Tail" + tailAdd;
				
			}
			else if (frY < toY)
			{
				// The target row is higher: the rise shrinks by 2*hAdd, and then a curve climbs
				// the rest, with a horizontal line on each side. Example: a row gap of 97 leaves
				// 47 before createCurve may raise it.
				int hAdd = 25;
				hShift -= hAdd * 2;

				bool gF = false;
				int yLineHeight;
				do
				{
					GameObject t1 = createCurve(gF, (frY < toY), ref hShift, fr.id, to.id);
					NGUITools.AddChildWithoutInstantiating(obj, t1);
					// The curve is centered horizontally, halfway up the rise and lifted by hAdd.
					t1.transform.localPosition = new Vector3(wTotal * 0.5f, hShift * 0.5f + hAdd);
					
					// The two lines share the width left beside the curve. Example: wTotal 400 and
					// a curve 100 wide give two lines of 150.
					GameObject t2 = createLine(gF, (wTotal - t1.GetComponent<UISprite>().width)/2, fr.id,  to.id);
					NGUITools.AddChildWithoutInstantiating(obj, t2);
					GameObject t3 = createLine(gF, (wTotal - t1.GetComponent<UISprite>().width)/2, fr.id,  to.id);
					NGUITools.AddChildWithoutInstantiating(obj, t3);
					
					yLineHeight = t3.GetComponent<UISprite>().height;
					// t3 sits right of the curve at the top of the rise and t2 left at the bottom;
					// the ±1 makes each overlap the curve by one unit.
					t3.transform.localPosition = new Vector3(wTotal * 0.5f + t1.GetComponent<UISprite>().width * 0.5f + (wTotal - t1.GetComponent<UISprite>().width)/2 * 0.5f - 1, hShift - yLineHeight * 0.5f + hAdd);
					t2.transform.localPosition = new Vector3(wTotal * 0.5f - t1.GetComponent<UISprite>().width * 0.5f - (wTotal - t1.GetComponent<UISprite>().width)/2 * 0.5f + 1, yLineHeight * 0.5f + hAdd);
					
					gF = !gF;
				}
				while (gF);

				GameObject t4 = GameObject.Instantiate(linkGradient) as GameObject;
				NGUITools.AddChildWithoutInstantiating(obj, t4);
				NGUITools.SetActive(t4, true);
				// The tail sits on the starting line, at the icon edge.
				t4.transform.localPosition = new Vector3(scCardShift, yLineHeight * 0.5f + hAdd);
				t4.name = "Tail" + tailAdd;
			}
			else
			{
				// The target row is lower: this mirrors the branch above with a negative hAdd, so
				// the pieces lie below the origin.
				int hAdd = -25;
				hShift -= -hAdd * 2;
				
				bool gF = false;
				int yLineHeight;
				do
				{
					GameObject t1 = createCurve(gF, (frY < toY), ref hShift, fr.id, to.id);
					NGUITools.AddChildWithoutInstantiating(obj, t1);
					t1.transform.localPosition = new Vector3(wTotal * 0.5f, -hShift * 0.5f + hAdd);
					
					GameObject t2 = createLine(gF, (wTotal - t1.GetComponent<UISprite>().width)/2, fr.id, to.id);
					NGUITools.AddChildWithoutInstantiating(obj, t2);
					GameObject t3 = createLine(gF, (wTotal - t1.GetComponent<UISprite>().width)/2, fr.id, to.id);
					NGUITools.AddChildWithoutInstantiating(obj, t3);
					
					yLineHeight = t3.GetComponent<UISprite>().height;
					// Here t3 is the starting line on the left, low end, and t2 ends the path on
					// the right at -hShift.
					t3.transform.localPosition = new Vector3(wTotal * 0.5f - t1.GetComponent<UISprite>().width * 0.5f - (wTotal - t1.GetComponent<UISprite>().width)/2 * 0.5f + 1, -yLineHeight * 0.5f + hAdd);
					t2.transform.localPosition = new Vector3(wTotal * 0.5f + t1.GetComponent<UISprite>().width * 0.5f + (wTotal - t1.GetComponent<UISprite>().width)/2 * 0.5f - 1, -hShift + yLineHeight * 0.5f + hAdd);
					
					gF = !gF;
				}
				while (gF);

				GameObject t4 = GameObject.Instantiate(linkGradient) as GameObject;
				NGUITools.AddChildWithoutInstantiating(obj, t4);
				NGUITools.SetActive(t4, true);
				t4.transform.localPosition = new Vector3(scCardShift, -yLineHeight * 0.5f + hAdd);
				t4.name = "Tail" + tailAdd;
			}
			// Named Link_fr_to so that updateScienceLink can find it under fr's card.
			obj.name = "Link" + tailAdd;
			return obj;
		}

		/// <summary>
		/// Clones the science card template, fills name, Roman level and icon, attaches outgoing
		/// links and the click handler.
		/// </summary>
		private GameObject createScienceCard(Science sc, UIScrollView sScrollView)
		{
			GameObject go = GameObject.Instantiate(scienceCard) as GameObject;
			// Registered first; Dictionary.Add throws if the id is already present.
			scienceCards.Add(sc.id, go);
			
			GameObject icon = ControlCollection.getControlChildByName(go, "Icon");
			UILabel name = ControlCollection.getControlChildByName(go, "Name").GetComponent<UILabel>();
			UILabel level = ControlCollection.getControlChildByName(go, "Level").GetComponent<UILabel>();
			
			name.text = sc.name;
			level.text = CommonHelper.getRomeNumerals(sc.level);
			
			// The icon size is read before the image changes and written back afterwards, so every
			// icon keeps the template's size.
			int witdh = icon.GetComponent<UISprite>().width;
			int height = icon.GetComponent<UISprite>().height;
			
			// Group 4 uses the image field; the other groups use imageBig.
			if (sc.group_type == 4) 
			{
				ControlCollection.setControlImage(icon, sc.image);
			}
			else
			{
				ControlCollection.setControlImage(icon, sc.imageBig);
			}
			icon.GetComponent<UISprite>().width = witdh;
			icon.GetComponent<UISprite>().height = height;
			
			//построение стрелок
			if (scienceTree.ContainsKey(sc.id))
			{
				// Links are attached to the prerequisite's card, one per dependent taken from
				// scienceTree, with sc as the start.
				foreach (int frId in scienceTree[sc.id])
				{
					GameObject obj = createLink(sc, GameState.science[frId]);
					NGUITools.AddChildWithoutInstantiating(go, obj);
					// Raised by 20 and drawn one depth below the card, so the card covers the
					// link's start.
					obj.transform.localPosition = new Vector3(0, 20);
					obj.GetComponent<UISprite>().depth = go.GetComponent<UISprite>().depth - 1;
				}
			}
			// Refresh is deferred by a frame, so it runs after the current synchronous build has
			// created the other cards it looks up.
			updateScience(sc);
			ControlCollection.setOnClick(go, new ISelectScienceClick(this, go, sc.id));
			go.GetComponent<UIDragScrollView>().scrollView = sScrollView;
			go.name = "scienceCard" + sc.id;
			return go;
		}
		
		/// <summary>
		/// Walks level down to the nearest level that has sciences in this category and returns
		/// true only if the city has studied every science there. Example: with sciences at levels
		/// 1 and 3 only, level 2 checks level 1. It returns false if no such level exists.
		/// </summary>
		private bool isFullLevel(int category, int level)
		{
			if (!sciences.ContainsKey(category))
			{
				return false;
			}
			while ((level > 0) && (!sciences[category].ContainsKey(level)))
			{
				--level;
			}
			
			if (!sciences[category].ContainsKey(level))
			{
				return false;
			}
			
			List<Science> _sciences = sciences[category][level];
			
			foreach (Science sc in _sciences)
			{
				if (!GameState.currentCity.science.ContainsKey(sc.id))
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Clones a level card, colors it by progress and places this level's science cards on the
		/// grid.
		/// </summary>
		private GameObject createLevelCard(int category, int level, UIScrollView sScrollView)
		{
			GameObject go = GameObject.Instantiate(levelCard) as GameObject;
			
			int lvl = 0;
			if (GameState.currentCity.university != null)
			{
				lvl = GameState.currentCity.university.buildingLevel;
			}
			
			GameObject card = ControlCollection.getControlChildByName(go, "Card");
			UILabel title = ControlCollection.getControlChildByName(go, "Title").GetComponent<UILabel>();
			title.text = level + " " + TextConstants.UNIVERSITY_LVL();
			
			// The size is saved before the background image changes and restored after it.
			Vector2 size = go.GetComponent<UISprite>().localSize;
			// Green when the nearest filled level is fully studied, red when the university is
			// below this level, otherwise yellow.
			if (isFullLevel(category, level))
			{
				ControlCollection.setControlImage(go, "back_green");
				title.color = GREEN_COLOR;
			}
			else if (lvl < level)
			{
				ControlCollection.setControlImage(go, "back_red");
				title.color = RED_COLOR;
			}
			else
			{
				ControlCollection.setControlImage(go, "back_yellow");
				title.color = YELLOW_COLOR;
			}
			go.GetComponent<UISprite>().width =  (int)size.x;
			go.GetComponent<UISprite>().height = (int)size.y;

			// Levels with no sciences in this category still get an empty card.
			if (sciences.ContainsKey(category))
			if (sciences[category].ContainsKey(level))
			{
				List<Science> _sciences = sciences[category][level];
				
				foreach (Science sc in _sciences)
				{
					GameObject scObj = createScienceCard(sc, sScrollView);
					NGUITools.SetActive(scObj, true);
					NGUITools.AddChildWithoutInstantiating(card, scObj);
					
					int posX = sc.position_in_tree.x - 1;
					int posY = sc.position_in_tree.y - 1;
					scObj.transform.localPosition = new Vector3(positionX[posX], positionY[posY]);
				}
			}
			return go;
		}
		
		/// <summary>
		/// Same coloring rule as createLevelCard, applied to an existing card.
		/// </summary>
		private void updateLevelCard(int level, int category)
		{
			GameObject go = levelCards[level][category];
			
			int lvl = 0;
			if (GameState.currentCity.university != null)
			{
				lvl = GameState.currentCity.university.buildingLevel;
			}
			
			UILabel title = ControlCollection.getControlChildByName(go, "Title").GetComponent<UILabel>();
			title.text = level + " " + TextConstants.UNIVERSITY_LVL();
			
			Vector2 size = go.GetComponent<UISprite>().localSize;
			if (isFullLevel(category, level))
			{
				ControlCollection.setControlImage(go, "back_green");
				title.color = GREEN_COLOR;
			}
			else if (lvl < level)
			{
				ControlCollection.setControlImage(go, "back_red");
				title.color = RED_COLOR;
			}
			else
			{
				ControlCollection.setControlImage(go, "back_yellow");
				title.color = YELLOW_COLOR;
			}
			go.GetComponent<UISprite>().width =  (int)size.x;
			go.GetComponent<UISprite>().height = (int)size.y;
		}

		/// <summary>
		/// Decides which footer shows, in rising priority: main footer, choose prompt when nothing
		/// is selected, restriction footer, studied footer, and finally the progress footer
		/// whenever a study is running.
		/// </summary>
		private void updateFooters(Science science)
		{
			NGUITools.SetActive(footer, true);
			NGUITools.SetActive(footerProgress, false);
			NGUITools.SetActive(footerRestriction, false);
			NGUITools.SetActive(footerFree, false);
			
			if (science == null)
			{
				if (selectedCard != null)
				{
					NGUITools.SetActive(ControlCollection.getControlChildByName(selectedCard, "Pressed"),false);
				}
				NGUITools.SetActive(footer, false);
				NGUITools.SetActive(footerProgress, false);
				NGUITools.SetActive(footerRestriction, false);
				NGUITools.SetActive(footerFree, true);
				
				descriptionFree.text = TextConstants.CHOISE_SCIENCE();
				descriptionFree.color = YELLOW_COLOR;
			}
			else
			{
				List<Science.Restriction> restrictions = science.checkRestrictions();
				
				// Unmet requirements: the text lists buildings for type 1 restrictions and quoted
				// science names for type 5.
				if ((restrictions != null) && (restrictions.Count > 0))
				{
					NGUITools.SetActive(footer, false);
					NGUITools.SetActive(footerProgress, false);
					NGUITools.SetActive(footerRestriction, true);
					NGUITools.SetActive(footerFree, false);
					
					string text = science.description + "\n";
					text += TextConstants.NEEDED() + " ";

					foreach (Science.Restriction restriction in restrictions)
					{
						if (restriction.type == 1)
						{
							BuildingInfo bi = GameState.ServerBuildingList[restriction.needBuildingId];
							if (bi != null)
							{
								text += bi.buildingName + "(" + bi.level + " " + TextConstants.LVL() + "), ";
							}
						}
						else if (restriction.type == 5)
						{
							Science sc = GameState.science[restriction.needScienceId];
							if (sc != null)
							{
								text += "«" + sc.name + "»" + ",";
							}
						}
					}
					
					text = text.Remove(text.Length - 1);
					restrictionText.text = text;
				}
				
				// A studied science overrides the restriction footer shown just above.
				if (GameState.currentCity.science.ContainsKey(science.id))
				{
					//Уже изучена наука
					NGUITools.SetActive(footer, false);
					NGUITools.SetActive(footerProgress, false);
					NGUITools.SetActive(footerRestriction, false);
					NGUITools.SetActive(footerFree, true);
					descriptionFree.text = string.Format(TextConstants.STUDIED_UPPER(), science.name, science.description);
					descriptionFree.color = GREEN_COLOR;
				}
			}
			
			// A running study overrides every other footer; only the first entry of scienceEvents
			// is shown.
			if (GameState.currentCity.scienceEvents.Count > 0)
			{
				NGUITools.SetActive(footer, false);
				NGUITools.SetActive(footerRestriction, false);
				NGUITools.SetActive(footerProgress, true);
				NGUITools.SetActive(footerFree, false);
				
				Science sc = GameState.currentCity.scienceEvents.Keys.First();
				BuildScienceEvent bScEv = (BuildScienceEvent)GameState.currentCity.scienceEvents[sc];
				
				// Times are in milliseconds and are converted to seconds. Example: start
				// 1,000,000, finish 1,600,000 and now 1,300,000 give full 600, passed 300 and a
				// countdown of 300.
				progress.full = (int)(bScEv.finishTime - bScEv.startTime) / 1000;
				progress.passed = (int)(ServerTimer.getCurrentServerTime() - bScEv.startTime)/1000;
				
				progressTime.time = progress.full - progress.passed;
				progressTime.start();
				progress.start();
				
				progressDescription.text = String.Format(TextConstants.STUDING(), sc.name);
				ControlCollection.setOnClick(accelBtn, new IOpenAccelerateWindowClick(myClick, 2, bScEv.scienceId));
				
				UILabel textFree = ControlCollection.getControlChildByName(accelBtn, "Label").GetComponent<UILabel>();
				textFree.text = TextConstants.ACCELERATE();
				ControlCollection.setButtonImages(accelBtn, 
				                                  "button_green_small", 
				                                  "button_green_small",
				                                  "button_green_small_pressed",
				                                  "button_small_green");
				// The updater is given the finish time in seconds minus 180, together with the
				// violet images, the finish-click and the FREE text.
				updater.setParams(accelBtn, "button_violet_small", "button_violet_small_pressed", new IFinishScienceClick(bScEv.queueId), textFree, TextConstants.FREE(), bScEv.finishTime/1000 - 180);
				
				// The selected science is still described under the progress bar.
				if (science != null)
				{
					progressSelectedScienceDescription.text = science.name + ": " + science.description;
				}
				else
				{
					progressSelectedScienceDescription.text = TextConstants.CHOISE_SCIENCE();
				}
			}
		}

		/// <summary>
		/// Frame is green when studied, yellow when open, and a white lock with a gray icon when
		/// unmet requirements remain and the science is not studied.
		/// </summary>
		private void updateScienceCard(Science science)
		{
			List<Science.Restriction> restrictions = science.checkRestrictions();
			
			GameObject frame = ControlCollection.getControlChildByName(scienceCards[science.id], "Frame");
			GameObject icon = ControlCollection.getControlChildByName(scienceCards[science.id], "Icon");
			
			string res;
			if (GameState.currentCity.science.ContainsKey(science.id))
			{
				res = "sciense_green";
			}
			else
			{
				res = "sciense_yellow";
			}

			// The gray effect is cleared first so that a card whose restrictions were lifted loses
			// its lock look.
			ControlCollection.setLockControlGray(icon, false);
			if ((restrictions != null) && (restrictions.Count > 0) && (!GameState.currentCity.science.ContainsKey(science.id)))
			{
				res = "lock_white";
				ControlCollection.setLockControlGray(icon, true);
			}
			
			ControlCollection.setControlImage(frame, res);
		}

		/// <summary>
		/// Coroutine body for updateScience: refreshes the card, links into it, links out of it and
		/// the cards of its dependents, then the footer.
		/// </summary>
		public IEnumerator updateScienceReal(Science science)
		{
			// Waits one frame before touching any card.
			yield return true;
			
			updateScienceCard(science);
			
			// Incoming links hang on each prerequisite's card.
			foreach (Science.Restriction restrict in science.restrictions)
			{
				if (restrict.type == 5)
				{
					updateScienceLink(GameState.science[restrict.needScienceId], science);
				}
			}

			// Dependents are recolored too, because their lock state can depend on this science.
			if (scienceTree.ContainsKey(science.id))
			{
				foreach (int ind in scienceTree[science.id])
				{
					updateScienceLink(science, GameState.science[ind]);
					updateScienceCard(GameState.science[ind]);
				}
			}
			
			updateFooters (currentScience);
		}
		
		/// <summary>
		/// Refreshes every science at this university level in all categories, then recolors that
		/// level's cards; level must be one of the built levels.
		/// </summary>
		public void updateLevelSciences(int level)
		{
			foreach (int cat in sciences.Keys)
			{
				if (sciences[cat].ContainsKey(level))
				{
					List<Science> _sciences = sciences[cat][level];
					
					foreach (Science sc in _sciences)
					{
						updateScience(sc);
					}
				}
			}
			
			foreach (int cat in levelCards[level].Keys)
			{
				updateLevelCard(level, cat);
			}
		}

		/// <summary>
		/// Runs the refresh on API.mainThread's coroutine runner.
		/// </summary>
		public void updateScience(Science science)
		{
			API.mainThread.StartCoroutine(updateScienceReal(science));
		}

		/// <summary>
		/// Shows the gray or the green copy of one link and toggles its tail.
		/// </summary>
		private void updateScienceLink(Science fr, Science to)
		{
			bool cur = false;
			bool frGray = false;
			List<Science.Restriction> rFr = fr.checkRestrictions();
			List<Science.Restriction> rTo = to.checkRestrictions();
			
			string tailAdd = "_" + fr.id + "_" + to.id;
			// && binds tighter than ||: gray when fr has unmet requirements or is not studied;
			// otherwise gray with the tail when to is restricted or not studied; green only when
			// both are studied and free.
			if ((rFr != null) && (rFr.Count > 0) || (!GameState.currentCity.science.ContainsKey(fr.id)))
			{
				cur = true;
			}
			else if ((rTo != null) && (rTo.Count > 0) || (!GameState.currentCity.science.ContainsKey(to.id)))
			{
				cur = true;
				frGray = true;
			}
			
			string enabled;
			string disabled;
			if (cur)
			{
				// Children named after enabled are hidden and those named after disabled are
				// shown, so cur true shows the gray pieces.
				enabled = "Green";
				disabled = "Gray";
			}
			else
			{
				enabled = "Gray";
				disabled = "Green";
			}
			enabled += tailAdd;
			disabled += tailAdd;
			
			GameObject link = ControlCollection.getControlChildByName(scienceCards[fr.id], "Link" + tailAdd);

			// Pairs drawn on no card are skipped.
			if (link == null)
			{
				return;
			}
			
			foreach (Transform ch in link.transform)
			{
				if (ch.name.Equals(enabled))
				{
					NGUITools.SetActive(ch.gameObject, false);
				}
				
				if (ch.name.Equals(disabled))
				{
					NGUITools.SetActive(ch.gameObject, true);
				}
			}
			
			GameObject tail = ControlCollection.getControlChildByName(link,"Tail" + tailAdd);
			// The tail shows only in the second case above, where fr is done and to is still open.
			NGUITools.SetActive(tail, frGray);
		}

		/// <summary>
		/// Shows the selected science's costs and time and wires both buy buttons; an unknown id
		/// only clears the description and silver text.
		/// </summary>
		public void selectScience(GameObject card, int scienceId)
		{
			currentScience = (GameState.science.ContainsKey(scienceId)) ? GameState.science[scienceId] : null;
			
			description.text = string.Empty;
			silverCount.text = string.Empty;
			
			if (currentScience != null)
			{
				description.text = currentScience.description;
				cost.text = currentScience.costGold.ToString();
				timeCount.text = CommonHelper.getOutputDuration(currentScience.getProccessingTime(GameState.currentCity));
				silverCount.text = currentScience.costSilver.ToString();
				
				// Enough resources: the resource button starts study; otherwise it opens an
				// assistant leading to the premium window.
				if (GameState.currentCity.resourceEnough(currentScience))
				{
					silverCount.color = CommonHelper.convertColor(255,255,255);
					ControlCollection.setOnClick(forResButton, new IStartScienceClick(currentScience, forResButton));
				}
				else
				{
					silverCount.color = CommonHelper.convertColor(255,0,0);
					ControlCollection.setOnClick(forResButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(), TextConstants.OK(), new IOpenPremiumClick(myClick, 5, false, 10)));
				}
				
				// Enough gold: the gold button starts study; otherwise it offers the bank or
				// closing the assistant.
				if (GameState.currentUser.moneyEnough(currentScience.costGold))
				{
					ControlCollection.setOnClick(forGoldButton, new IStartScienceClick(currentScience, 1, forGoldButton));
				}
				else
				{
					AssistantSmallControl assistantSmallControl = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
					ControlCollection.setOnClick(forGoldButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(),  TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(assistantSmallControl, false)));
				}

				// Only one card shows Pressed at a time.
				if (selectedCard != null)
				{
					NGUITools.SetActive(ControlCollection.getControlChildByName(selectedCard, "Pressed"), false);
				}
				selectedCard = card;
				NGUITools.SetActive(ControlCollection.getControlChildByName(selectedCard, "Pressed"), true);
				ControlCollection.setOnClick(ControlCollection.getControlChildByName(selectedCard, "FAQ"), new IOpenFAQClick(2, currentScience.type));
				
				updateFooters(currentScience);
			}
		}
		
		/// <summary>
		/// Rebuilds the category header tabs, shows only the current category's slider and
		/// refreshes the footer.
		/// </summary>
		public override void update()
		{
			string[] headerTitles = new string[]{
				TextConstants.WAR_MULTIPLE(), 
				TextConstants.RESOURCE_MULTIPLE(), 
				TextConstants.SPECIAL_MULTIPLE(),
				TextConstants.TRAPS()
			};
			
			// Each tab reopens this window at its own category.
			IClick[] headerClicks = new IClick[]{
				new IOpenScienceWindowClick(parentClick, 1, 12),
				new IOpenScienceWindowClick(parentClick, 2, 12),
				new IOpenScienceWindowClick(parentClick, 3, 12),
				new IOpenScienceWindowClick(parentClick, 4, 12)
			};
			
			ControlHelper.setHeader(header, string.Empty, headerTitles, headerClicks);
			for (int i = 1; i <= categoriesCount; ++i)
			{
				NGUITools.SetActive(categorySliders[i], false);
			}
			NGUITools.SetActive(categorySliders[currentCategory], true);
			
			// Categories outside 1 to 4 select no tab.
			switch (currentCategory)
			{
			case 1:
				ControlHelper.selectHeader(header, 1);
				break;
			case 2:
				ControlHelper.selectHeader(header, 2);
				break;
			case 3:
				ControlHelper.selectHeader(header, 3);
				break;
			case 4:
				ControlHelper.selectHeader(header, 4);
				break;
			}
			
			updateFooters(currentScience);
		}

		/// <summary>
		/// Fills one category's slider with level cards and records them in levelCards.
		/// </summary>
		private void createCategory(int category)
		{
			GameObject sliderGO = categorySliders[category];
			
			UIScrollView scrollView = sliderGO.GetComponent<UIScrollView>();
			UIApexSlider apexSlider = sliderGO.GetComponent<UIApexSlider>();
			apexSlider.indent = 0;
			apexSlider.init();
			apexSlider.clear();
			
			// Levels 1 to 25, except that category 4 stops after level 18.
			for (int lvl = 1; lvl <= 25; lvl++)
			{
				if ((category == 4) && (lvl > 18))
				{
					break;
				}
				GameObject levelObject = createLevelCard(category, lvl, scrollView);
				apexSlider.addBlock(levelObject, "levelCard" + lvl);
				
				if (!levelCards.ContainsKey(lvl))
				{
					levelCards.Add(lvl, new Dictionary<int, GameObject>());
				}
				// Dictionary.Add would throw on a second card for the same level and category,
				// which is why generateDicitonary replaces levelCards first.
				levelCards[lvl].Add(category, levelObject);
			}
			scrollView.ResetPosition ();
			
			// Left hidden; update activates the current category's slider.
			NGUITools.SetActive(sliderGO, false);
		}
		
		/// <summary>
		/// One-time build: groups sciences, records prerequisite links and creates all four
		/// category views.
		/// </summary>
		private void generateDicitonary()
		{
			if (!flagGenerate)
			{
				return;
			}
			flagGenerate = !flagGenerate;
			sciences = new Dictionary<int, Dictionary<int, List<Science>>>();
			scienceTree = new Dictionary<int, List<int>>();
			
			// Every science is filed under its group_type and university_level, with lists created
			// on first use, so no stored list is empty.
			foreach (Science sc in GameState.science.Values)
			{
				int category = sc.group_type;
				int level = sc.university_level;

				if (!sciences.ContainsKey(category))
				{
					sciences.Add(category, new Dictionary<int, List<Science>>());
				}
				
				if (!sciences[category].ContainsKey(level))
				{
					sciences[category].Add(level, new List<Science>());
				}
				
				sciences[category][level].Add(sc);
				
				// Only type 5 restrictions create tree edges, from the needed science to this one.
				foreach (Science.Restriction restrict in sc.restrictions)
				{
					if (restrict.type == 5)
					{
						int needScienceId = restrict.needScienceId;
						int scienceId = sc.id;
						
						if (!scienceTree.ContainsKey(needScienceId))
						{
							scienceTree.Add(needScienceId, new List<int>());
						}
						scienceTree[needScienceId].Add(scienceId);
					}
				}
			}
			
			// Replaced before the categories are rebuilt, since createCategory adds to it.
			levelCards = new Dictionary<int, Dictionary<int, GameObject>>();
			for(int i = 1; i <= categoriesCount; ++i)
			{
				createCategory(i);
			}
		}
	}
}
