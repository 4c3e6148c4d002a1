/*
 * Builds the "Houses" tab of the city information window: a scrolling grid of cards, one per
 * building of the player's current city. The constructor looks up the window, the shared header
 * and the card prefab once. show hides the other city windows, opens this one and records which
 * category to fill. update then rebuilds the header tabs, empties the slider and refills it
 * through fillBuilding and setCard, so repeated updates do not stack duplicate cards.
 */
using UnityEngine;

using SynelixFeudals;

namespace feudals2
{
    class CityInfoCategoryControl : AnimatedControlWithHeader
    {
        /// <summary>
        /// Selects what update puts into the slider; only value 1 produces content (building
        /// cards), any other value leaves the grid empty after clearing.
        /// </summary>
        private int category;

        //Скроллер
        private UIScrollView scrollView;
        private UIApexSlider slider;

        private GameObject cardPrefab;

        private GameObject count1;
        private GameObject count2;
        private GameObject count3;
        private GameObject count4;

        private UILabel title;

        private UITumbler tab1;
        private ButtonClick tab1Click;
        private UILabel tab1Text;

        private UITumbler tab2;
        private ButtonClick tab2Click;
        private UILabel tab2Text;

        private UITumbler tab3;
        private ButtonClick tab3Click;
        private UILabel tab3Text;

        private UITumbler tab4;
        private ButtonClick tab4Click;
        private UILabel tab4Text;


        /// <summary>
        /// All lookups are by GameObject name in ControlCollection, so renaming "CityInfoCategory",
        /// "Header3", "Scroll View" or "BuildingCard" in the scene breaks this constructor.
        /// </summary>
        public CityInfoCategoryControl()
        {
            //Инициализация контрола
            cntrl = ControlCollection.getInstance().getNamedGO("CityInfoCategory");
            header = ControlCollection.getInstance().getNamedGO("Header3");

            GameObject scroll = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = scroll.GetComponent<UIScrollView>();
            slider = scroll.GetComponent<UIApexSlider>();

            cardPrefab = ControlCollection.getInstance().getNamedGO("BuildingCard");

            CommonHelper.aspectRatioResizePanel(scroll.GetComponent<UIPanel>(), 2);
        }


        //Открыть окно "Информация о городе"
        public void show(IClick myClick, IClick parentClick, int category, int showType)
        {
            // The info window, army window and building details share the screen area and the
            // "Header3" header, so they are hidden before this window is shown.
            AnimatedControlWithHeader cie = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CityInfo1");
            cie.hide(2);
            AnimatedControlWithHeader cia = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CityArmy");
            cia.hide(2);
            AnimatedControlWithHeader boi = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
            boi.hide(1);

            show(myClick, parentClick, showType);

            this.category = category;

            NGUITools.SetActive(header, true);
            NGUITools.SetActive(count1, false);
            NGUITools.SetActive(count2, false);
            NGUITools.SetActive(count3, false);
            NGUITools.SetActive(count4, false);
        }

        //Установить шапку
        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);
            string[] texts = { TextConstants.INFO(),
                                 TextConstants.HOUSES(),
                                 TextConstants.UNITS() };

            // Tab order matches texts: the first tab reopens city info for the current city, the
            // second is null because it is this window, and the third opens the army window; 11 is
            // passed as the show type that the other windows use to hide their siblings.
            IClick[] clicks = {
                                new IOpenCityInfoClick(parentClick, GameState.currentCity.id, 11),
                                null,
                                new IOpenArmyCityWindowClick(parentClick, 2, 11)

                              };

            ControlHelper.setHeader(header, GameState.targetCity.name, texts, clicks);

            // Marks the second tab, "Houses", as the active one.
            ControlHelper.selectHeader(header, 2);
        }

        //Обновить контрол
        public override void update()
        {
            setHeader();

            // Clearing first is what keeps update idempotent; without it every update would append
            // another full set of cards to the slider.
            slider.clear();
            slider.setGrid(5, 320, 300);

            //Первая вкладка
            if (category == 1)
            {
                // Only category 1 is filled; show passes the category through from the click that
                // opened the window.
                fillBuilding();
            }
        }


        //Добавить здание в скроллер
        private void setCard(GameObject card, BuildingInfo bi)
        {
            UILabel title = ControlCollection.getControlChildByName(card, "Text").GetComponent<UILabel>();//текст с названием здания

            GameObject fog = ControlCollection.getControlChildByName(card, "Fog");//тень сверху
            UILabel level = ControlCollection.getControlChildByName(fog, "Level").GetComponent<UILabel>(); //уровень здания
            GameObject star = ControlCollection.getControlChildByName(card, "Star"); // звездочка о максимальном уровне
            NGUITools.SetActive(fog, true);

            // Builds text such as "3 " followed by the localized level word for a level-3
            // building.
            level.text = bi.level + " " + TextConstants.LVL();
            // The star is explicitly turned on or off on every card rather than left at the prefab
            // default.
            if (bi.isLastLevel())
            {
                NGUITools.SetActive(star, true);
            }
            else
            {
                NGUITools.SetActive(star, false);
            }

            ControlCollection.setControlImage(card, bi.buildingImageName);//спрайт для здания  

            title.text = bi.buildingName;
        }

        //Заполнение зданиями
        private void fillBuilding()
        {
            // Iterates the buildings of GameState.currentCity, not targetCity, even though the
            // header title shows the target city's name.
            foreach (ObjectPosition building in GameState.currentCity.buildings)
            {
                BuildingInfo bi = building.getBuildingInfo();
                // Buildings of type 33 get no card.
                if (bi.buildingType == 33)
                    continue;
                GameObject card = GameObject.Instantiate(cardPrefab) as GameObject;

                setCard(card, bi);

                // The card is added to the slider under the building's binName.
                slider.addBlock(card, bi.binName);

                // Clicking a card opens building details with myClick as the return click, so
                // closing details can come back to this window.
                ControlCollection.setOnClick(card, new IOpenBuildingInfoClick(myClick, building, 10));

            }
        }
    }
}
