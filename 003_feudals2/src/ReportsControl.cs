/*
 * Shows the current user's mail dialogs and reports as a paged list, one category at a time,
 * chosen from four header tabs. show stores the category and page, then calls update. update
 * rebuilds the header and hands off to one of four slider builders by category. Each builder
 * filters the user's data and computes the page slice at twelve rows per page. It then rebinds and
 * enables or disables the four paging buttons and fills the grid with rows cloned from the shared
 * mail prefab by one of the create methods. hide clears the grid and switches off the header
 * badges and the header itself.
 */
using System.Collections.Generic;
using System.Linq;
using feudals2;
using UnityEngine;
using System;

namespace feudals2
{
	class ReportsControl : AnimatedControlWithHeader
	{
		
		/// <summary>
		/// Rows per page. Every builder divides by it to get lastPage and the slice to show.
		/// </summary>
		private const int REC_ON_PAGE = 12;
        /// <summary>
        /// Maximum length passed to cutString for every name written into a row.
        /// </summary>
        private const int NAME_LENGTH = 14;
		
		/// <summary>
		/// The 1-based page being shown. The builders read it together with category, so both must
		/// be set before update runs.
		/// </summary>
		public int page;
		
		private UILabel title;
		/// <summary>
		/// Prefab that every create method clones with Instantiate to build one grid row.
		/// </summary>
		private GameObject mail;
		private UIGrid grid;
        /// <summary>
        /// Placeholder that each builder switches on when its filtered list is empty and off
        /// otherwise.
        /// </summary>
        private GameObject isEmpty;
		
		private GameObject gridGo;
		private GameObject closeButton;
		
		private GameObject tab1;
		private GameObject tab2;
		private GameObject tab3;
		private GameObject tab4;
		
		private GameObject footer;
		
		private UILabel tab1Label;
		private UILabel tab2Label;
		private UILabel tab3Label;
		private UILabel tab4Label;
		
		/// <summary>
		/// Badge objects in the shared header. hide switches all four off.
		/// </summary>
		private GameObject count1;
		private GameObject count2;
		private GameObject count3;
		private GameObject count4;
		
		private UILabel count1Label;
		private UILabel count2Label;
		private UILabel count3Label;
		private UILabel count4Label;
		
		/// <summary>
		/// Paging buttons. Each builder rebinds their clicks and sets their enabled state on every
		/// rebuild.
		/// </summary>
		private GameObject next;
		private GameObject prev;
		
		private GameObject toFirst;
		private GameObject toLast;
		
		private UILabel pageNum;
		
		/// <summary>
		/// Selected tab as dispatched in update: 0 dialogs, 1 attack, 2 defence, 3 trade.
		/// </summary>
		private int category;
		
		/// <summary>
		/// Resolves every widget once by name. The title, tabs, tab labels and badges come from the
		/// shared Header4 object, the grid and footer from the Reports panel, and the paging
		/// controls from this control's own children.
		/// </summary>
		public ReportsControl()
		{
			
			cntrl = ControlCollection.getInstance().getNamedGO("Reports");
			header = ControlCollection.getInstance().getNamedGO("Header4");
			
			title = ControlCollection.getControlChildByName(header,"Title").GetComponent<UILabel>();
			
			mail = ControlCollection.getInstance().getNamedGO("Mail");
			
			gridGo = ControlCollection.getControlChildByName(cntrl,"Grid");
            isEmpty = ControlCollection.getControlChildByName(cntrl, "IsEmpty");
			grid = gridGo.GetComponent<UIGrid>();
			closeButton = ControlCollection.getControlChildByName(header,"Close");

				
			tab1 = ControlCollection.getControlChildByName(header,"Tab1");
			tab2 = ControlCollection.getControlChildByName(header,"Tab2");
			tab3 = ControlCollection.getControlChildByName(header,"Tab3");
			tab4 = ControlCollection.getControlChildByName(header,"Tab4");
			
			tab1Label = ControlCollection.getControlChildByName(header,"Tab1Text").GetComponent<UILabel>();
			tab2Label = ControlCollection.getControlChildByName(header,"Tab2Text").GetComponent<UILabel>();
			tab3Label = ControlCollection.getControlChildByName(header,"Tab3Text").GetComponent<UILabel>();
			tab4Label = ControlCollection.getControlChildByName(header,"Tab4Text").GetComponent<UILabel>();
			
			count1 = ControlCollection.getControlChildByName(header,"RedRound1");
			count2 = ControlCollection.getControlChildByName(header,"RedRound2");
			count3 = ControlCollection.getControlChildByName(header,"RedRound3");
			count4 = ControlCollection.getControlChildByName(header,"RedRound4");
			
			count1Label = ControlCollection.getControlChildByName(header,"Count1").GetComponent<UILabel>();
			count2Label = ControlCollection.getControlChildByName(header,"Count2").GetComponent<UILabel>();
			count3Label = ControlCollection.getControlChildByName(header,"Count3").GetComponent<UILabel>();
			count4Label = ControlCollection.getControlChildByName(header,"Count4").GetComponent<UILabel>();
			
			next = getChildByName("Next");
			prev = getChildByName("Prev");
			
			toFirst = getChildByName("ToFirst");
			toLast = getChildByName("ToLast");
			
			pageNum = getChildByName("PageNum").GetComponent<UILabel>();
			
			footer = ControlCollection.getControlChildByName(cntrl,"Footer");
			
			// Anchors the footer to the bottom of the screen, using the panel's vertical position
			// as the reference.
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
		}
		
		/// <summary>
		/// category and page are stored before update because update and the builders read those
		/// fields. For the slice to exist, page must lie between 1 and the category's last page.
		/// </summary>
		public void show (IClick myClick, IClick parentClick, int category, int page, int showType)
		{	
			ControlHelper.hideViewPort();
			show(myClick, parentClick, showType);
			ControlHelper.selectBackCloseButton(header,this);
			this.category = category;
			this.page = page;
			update();
			
		}
		
		public override void hide()
        { 
			// The parameterless hide uses hide type 1.
			hide(1);
		}
		
		public void hide(int hideType)
        {
			base.hide(hideType);
			// Removes the rows built by the last update, so the next show starts from an empty
			// grid.
			grid.clear();
			NGUITools.SetActive(count1,false);
			NGUITools.SetActive(count2,false);
			NGUITools.SetActive(count3,false);
			NGUITools.SetActive(count4,false);
			NGUITools.SetActive(header,false);
		}
		
		public override void update()
		{
			// Clearing first is required because every builder only adds rows. Without it, each
			// rebuild would append to the previous page's rows.
			grid.clear();
			string[] sTexts = { TextConstants.DIALOGS(), TextConstants.ATTACK(), TextConstants.DEFENCE(), TextConstants.REPORT_TYPE_TRADE() };
			// Each tab is bound to a click carrying its category index and page 1.
			IClick[] iClicks = { new IOpenReportsClick(0, 1, 11), new IOpenReportsClick(1, 1, 11), new IOpenReportsClick(2, 1, 11), new IOpenReportsClick(3, 1, 11) };
			ControlHelper.setHeader(header, TextConstants.MAIL(), sTexts, iClicks);
			// Header tabs are numbered from 1, so category 0 selects tab 1.
			ControlHelper.selectHeader(header, category + 1);
			// A category outside 0..3 builds no rows, leaving the header set and the grid empty.
			switch (category)
			{
				case 0: makeDialogsSlider(); break;
				case 1: makeAttakeSlider(); break;
				case 2: makeDeffenceSlider(); break;
				case 3: makeTradeSlider(); break;
			}
		}
		
		/// <summary>
		/// Dialogs are paged in the enumeration order of the dialogs dictionary, without the
		/// reversal the report builders apply.
		/// </summary>
		private void makeDialogsSlider() 
		{
            if (GameState.currentUser.dialogs.Count > 0)
            {
                NGUITools.SetActive(isEmpty, false);
            }
            else 
            { 
                NGUITools.SetActive(isEmpty, true);
            }

			// The values are copied into a List because dictionary values cannot be sliced by
			// index with GetRange.
			List<MailDialog> tmpValues = new List<MailDialog>(GameState.currentUser.dialogs.Values);
			
			int firstPage = 1;
			// Integer division gives the page count, with a minimum of one. 30 dialogs give 29 /
			// 12 + 1 = 3, 12 give 11 / 12 + 1 = 1, and none give -1 / 12 + 1 = 1, because C#
			// division truncates toward zero.
			int lastPage = (GameState.currentUser.dialogs.Count - 1) / REC_ON_PAGE + 1;
			
			// The targets are clamped, so Prev on page 1 and Next on the last page carry the same
			// page rather than one outside 1..lastPage.
			ControlCollection.setOnClick(prev,new IOpenReportsClick(category,(page - 1) < firstPage ? firstPage : (page-1), REC_ON_PAGE));
			ControlCollection.setOnClick(next,new IOpenReportsClick(category,(page + 1) > lastPage ? lastPage : (page+1), REC_ON_PAGE));
			
			ControlCollection.setOnClick(toFirst,new IOpenReportsClick(category, firstPage, REC_ON_PAGE));
			ControlCollection.setOnClick(toLast,new IOpenReportsClick(category, lastPage, REC_ON_PAGE));
			
			// The label reads current page over page count, for example 3 / 3.
			pageNum.text = page+" / "+lastPage;
			
			// Zero-based index of the first row on this page, for example (3 - 1) * 12 = 24 for
			// page 3.
			int fromIndex = (page-1)*REC_ON_PAGE;
			int count;
			
			if(page == lastPage ) {
				
				// Rows on the last page. 30 dialogs give 29 % 12 + 1 = 6 (indices 24..29), a full
				// last page of 12 gives 12, and an empty list gives -1 % 12 + 1 = 0, so nothing is
				// added.
				count = (GameState.currentUser.dialogs.Count - 1) % REC_ON_PAGE + 1;
				
			}else {
				count = REC_ON_PAGE;
			}
			
			// GetRange needs fromIndex + count to stay within the list, which holds for any page
			// from 1 to lastPage.
			List<MailDialog> lastPageList = tmpValues.GetRange(fromIndex, count);
			
			foreach(MailDialog dialog in lastPageList)
			{
				GameObject block = createMailBlock(dialog);
				// The cloned block is attached under the grid object and becomes the clickable
				// row.
				GameObject report = NGUITools.AddChildWithoutInstantiating(gridGo,block);
				
				BoxCollider boxCollider = report.AddComponent<BoxCollider>();
				Vector3 gridScale = block.transform.localScale;
				
				// The collider size is the grid cell size divided by the block's scale, so in the
				// block's own space it covers one cell. For example, a cell width of 400 at scale
				// 2 gives 200.
				boxCollider.size = new Vector3(grid.cellWidth / gridScale.x, grid.cellHeight / gridScale.y);
				
				NGUITools.SetActive(report,true);
				// The row is bound to a dialog click carrying the opponent id.
				ControlCollection.setOnClick(report,new IOpenDialogClick(dialog.opponentId));
			}
			
			// On the last page, including the single page of an empty list, Next and ToLast are
			// disabled. On page 1, Prev and ToFirst are disabled, so a one-page list disables all
			// four.
			if (page == lastPage)
            {
				next.GetComponent<UIButton>().isEnabled=false;
				toLast.GetComponent<UIButton>().isEnabled=false;
			} else
            {
				next.GetComponent<UIButton>().isEnabled=true;
				toLast.GetComponent<UIButton>().isEnabled=true;
			}
			
			if (page == firstPage) 
            {
				prev.GetComponent<UIButton>().isEnabled=false;
				toFirst.GetComponent<UIButton>().isEnabled=false;
			} else 
            {
				prev.GetComponent<UIButton>().isEnabled=true;
				toFirst.GetComponent<UIButton>().isEnabled=true;
			}
		}
		
		/// <summary>
		/// Attack tab: keeps attack, reinforcement, allied supply, allied reinforcement, allied
		/// attack and recon reports. Reinforcement and allied reinforcement also appear in the
		/// defence tab.
		/// </summary>
		private void makeAttakeSlider() 
		{
			List<Report> tmpValues = new List<Report>();
			// Values.Reverse is the LINQ extension, so the filtered list keeps the opposite of the
			// dictionary's enumeration order.
			foreach (Report item in GameState.currentUser.reports.Values.Reverse())
			{
				if (item.type == (int)Report.REPORT.ATTACK || item.type == (int)Report.REPORT.REINFORCEMENT || 
                    item.type == (int)Report.REPORT.ALLIED_SUPPLY || item.type == (int)Report.REPORT.ALLIED_REINFORCEMENT ||
                    item.type == (int)Report.REPORT.ALLIED_ATTACK || item.type == (int)Report.REPORT.RECON)
                    tmpValues.Add(item);
			}

            if (tmpValues.Count > 0)
            {
                NGUITools.SetActive(isEmpty, false);
            }
            else
            {
                NGUITools.SetActive(isEmpty, true);
            }

			int firstPage = 1;
			// Uses the same page arithmetic as the dialog builder, applied to the filtered count
			// rather than to all reports.
			int lastPage = (tmpValues.Count - 1) / REC_ON_PAGE + 1;
			
			ControlCollection.setOnClick(prev,new IOpenReportsClick(category,(page - 1) < firstPage ? firstPage : (page-1), REC_ON_PAGE));
			ControlCollection.setOnClick(next,new IOpenReportsClick(category,(page + 1) > lastPage ? lastPage : (page+1), REC_ON_PAGE));
			
			ControlCollection.setOnClick(toFirst,new IOpenReportsClick(category, firstPage, REC_ON_PAGE));
			ControlCollection.setOnClick(toLast,new IOpenReportsClick(category, lastPage, REC_ON_PAGE));
			
			pageNum.text = page+" / "+lastPage;
			
			int fromIndex = (page-1)*REC_ON_PAGE;
			int count;
			
			if(page == lastPage ) {
				
				count = (tmpValues.Count - 1) % REC_ON_PAGE + 1;
				
			}else {
				count = REC_ON_PAGE;
			}
			
			List<Report> lastPageList = tmpValues.GetRange(fromIndex, count);
			
			foreach(Report item in lastPageList)
			{
                GameObject block = createReportBlock(item);
                GameObject report = NGUITools.AddChildWithoutInstantiating(gridGo,block);
				
				BoxCollider boxCollider = report.AddComponent<BoxCollider>();
				Vector3 gridScale = block.transform.localScale;
				
				boxCollider.size = new Vector3(grid.cellWidth / gridScale.x, grid.cellHeight / gridScale.y);
				
				NGUITools.SetActive(report,true);
				// Recon rows get a reconnaissance click and every other row gets the general
				// report click, both carrying reportId.
				if (item.type == (int)Report.REPORT.RECON)
				{
					ControlCollection.setOnClick(report,new IOpenReportReconnoitreClick(item.reportId));
				}
				else
				{
					ControlCollection.setOnClick(report,new IOpenReportClick(item.reportId));
				}
			}
			
			if (page == lastPage)
            {
				next.GetComponent<UIButton>().isEnabled=false;
				toLast.GetComponent<UIButton>().isEnabled=false;
			} else
            {
				next.GetComponent<UIButton>().isEnabled=true;
				toLast.GetComponent<UIButton>().isEnabled=true;
			}
			
			if (page == firstPage) 
            {
				prev.GetComponent<UIButton>().isEnabled=false;
				toFirst.GetComponent<UIButton>().isEnabled=false;
			} else 
            {
				prev.GetComponent<UIButton>().isEnabled=true;
				toFirst.GetComponent<UIButton>().isEnabled=true;
			}
		}
		
		/// <summary>
		/// Defence tab: reinforcement, allied reinforcement, defence and reinforcement-answer
		/// reports, taken in reversed dictionary order like the attack tab.
		/// </summary>
		private void makeDeffenceSlider() 
		{
			List<Report> tmpValues = new List<Report>();
			foreach (Report item in GameState.currentUser.reports.Values.Reverse())
			{
				if (item.type == (int)Report.REPORT.REINFORCEMENT || item.type==(int)Report.REPORT.ALLIED_REINFORCEMENT || item.type == (int)Report.REPORT.DEFENCE || item.type==(int)Report.REPORT.REINFORCEMENT_ANSWER)tmpValues.Add(item);
			}
			
			if (tmpValues.Count > 0)
            {
                NGUITools.SetActive(isEmpty, false);
            }
            else
            {
                NGUITools.SetActive(isEmpty, true);
            }
			
			int firstPage = 1;
			int lastPage = (tmpValues.Count - 1) / REC_ON_PAGE + 1;
			
			ControlCollection.setOnClick(prev,new IOpenReportsClick(category,(page - 1) < firstPage ? firstPage : (page-1), REC_ON_PAGE));
			ControlCollection.setOnClick(next,new IOpenReportsClick(category,(page + 1) > lastPage ? lastPage : (page+1), REC_ON_PAGE));
			
			ControlCollection.setOnClick(toFirst,new IOpenReportsClick(category, firstPage, REC_ON_PAGE));
			ControlCollection.setOnClick(toLast,new IOpenReportsClick(category, lastPage, REC_ON_PAGE));
			
			pageNum.text = page+" / "+lastPage;
			
			int fromIndex = (page-1)*REC_ON_PAGE;
			int count;
			
			if(page == lastPage ) {
				
				count = (tmpValues.Count - 1) % REC_ON_PAGE + 1;
				
			}else {
				count = REC_ON_PAGE;
			}
			
			List<Report> lastPageList = tmpValues.GetRange(fromIndex, count);
			
			foreach(Report item in lastPageList)
			{
				GameObject block = createReportBlock(item);
				GameObject report = NGUITools.AddChildWithoutInstantiating(gridGo,block);
				
				BoxCollider boxCollider = report.AddComponent<BoxCollider>();
				Vector3 gridScale = block.transform.localScale;
				
				boxCollider.size = new Vector3(grid.cellWidth / gridScale.x, grid.cellHeight / gridScale.y);
				
				NGUITools.SetActive(report,true);
				// Every row in this tab gets the general report click, including the reinforcement
				// types shared with the attack tab.
				ControlCollection.setOnClick(report,new IOpenReportClick(item.reportId));
			}
			
			if (page == lastPage)
            {
				next.GetComponent<UIButton>().isEnabled = false;
				toLast.GetComponent<UIButton>().isEnabled = false;
			} else 
            {
				next.GetComponent<UIButton>().isEnabled = true;
				toLast.GetComponent<UIButton>().isEnabled = true;
			}
			
			if (page == firstPage)
            {
				prev.GetComponent<UIButton>().isEnabled = false;
				toFirst.GetComponent<UIButton>().isEnabled = false;
			} else 
            {
				prev.GetComponent<UIButton>().isEnabled = true;
				toFirst.GetComponent<UIButton>().isEnabled = true;
			}
		}
		
		/// <summary>
		/// Trade tab: keeps only transportation reports, in reversed dictionary order. Each row's
		/// layout and click are chosen from the fromMarket value of its detail.
		/// </summary>
		private void makeTradeSlider() 
		{
			List<Report> tmpValues = new List<Report>();
			
			foreach (Report item in GameState.currentUser.reports.Values.Reverse())
			{
				if (item.type==(int)Report.REPORT.TRANSPORTATION) tmpValues.Add(item);
			}
			
			if (tmpValues.Count > 0) 
            {
                NGUITools.SetActive(isEmpty, false);
            }
            else
            {
                NGUITools.SetActive(isEmpty, true);
            }

			int firstPage = 1;
			int lastPage = (tmpValues.Count - 1) / REC_ON_PAGE + 1;
			
			ControlCollection.setOnClick(prev,new IOpenReportsClick(category,(page - 1) < firstPage ? firstPage : (page-1), REC_ON_PAGE));
			ControlCollection.setOnClick(next,new IOpenReportsClick(category,(page + 1) > lastPage ? lastPage : (page+1), REC_ON_PAGE));
			
			ControlCollection.setOnClick(toFirst,new IOpenReportsClick(category, firstPage, REC_ON_PAGE));
			ControlCollection.setOnClick(toLast,new IOpenReportsClick(category, lastPage, REC_ON_PAGE));
			
			pageNum.text = page+" / "+lastPage;
			
			int fromIndex = (page-1)*REC_ON_PAGE;
			int count;
			
			if(page == lastPage ) {
				
				count = (tmpValues.Count - 1) % REC_ON_PAGE + 1;
				
			}else {
				count = REC_ON_PAGE;
			}
			
			List<Report> lastPageList = tmpValues.GetRange(fromIndex, count);
			
			foreach(Report item in lastPageList)
			{
				
                // The cast requires every transportation report to carry a ReportTrade detail. Any
                // other detail type throws InvalidCastException here.
                ReportTrade detail = (ReportTrade)item.detail;

                // A fromMarket of 1 or 2 gives a market row whose click carries the whole report.
                // Any other value gives a delivery row.
                if (detail.fromMarket == 2 || detail.fromMarket == 1)
                {
                    GameObject block = createTradeBlock(item);
                    GameObject report = NGUITools.AddChildWithoutInstantiating(gridGo, block);

                    BoxCollider boxCollider = report.AddComponent<BoxCollider>();
                    Vector3 gridScale = block.transform.localScale;

                    boxCollider.size = new Vector3(grid.cellWidth / gridScale.x, grid.cellHeight / gridScale.y);

                    NGUITools.SetActive(report, true);
                    ControlCollection.setOnClick(report, new IOpenMarketReportClick(item));
                }
                else
                {
                    GameObject block = createDeliveryBlock(item);
                    GameObject report = NGUITools.AddChildWithoutInstantiating(gridGo, block);

                    BoxCollider boxCollider = report.AddComponent<BoxCollider>();
                    Vector3 gridScale = block.transform.localScale;

                    boxCollider.size = new Vector3(grid.cellWidth / gridScale.x, grid.cellHeight / gridScale.y);

                    NGUITools.SetActive(report, true);
                    ControlCollection.setOnClick(report, new IOpenDeliveryReportClick(item));
                }
            }
			
			if (page == lastPage)
            {
				next.GetComponent<UIButton>().isEnabled=false;
				toLast.GetComponent<UIButton>().isEnabled=false;
			} else 
            {
				next.GetComponent<UIButton>().isEnabled=true;
				toLast.GetComponent<UIButton>().isEnabled=true;
			}
			
			if (page == firstPage) 
            {
				prev.GetComponent<UIButton>().isEnabled=false;
				toFirst.GetComponent<UIButton>().isEnabled=false;
			} else 
            {
				prev.GetComponent<UIButton>().isEnabled=true;
				toFirst.GetComponent<UIButton>().isEnabled=true;
			}
		}
		
		/// <summary>
		/// Builds a dialog row: the opponent name in black, with the city name, icons, battle
		/// markers and type image hidden. The stamp and unread count appear only when the chain
		/// holds unread mail.
		/// </summary>
		private GameObject createMailBlock (MailDialog dialog)
		{
			GameObject block = Instantiate(mail) as GameObject;
			// dialog.time is a Unix timestamp, converted once and then split into the date and
			// time labels.
			DateTime tmp = CommonHelper.ConvertFromUnixTimestamp(dialog.time);
			
			UILabel userName = ControlCollection.getControlChildByName(block,"UserName").GetComponent<UILabel>();
            userName.text = CommonHelper.cutString(dialog.opponentName, NAME_LENGTH);
			userName.color = new Color(0f, 0f, 0f);
			
			GameObject cityName = ControlCollection.getControlChildByName(block,"CityName");
			NGUITools.SetActive(cityName,false);
			
			GameObject avatar = ControlCollection.getControlChildByName(block,"UserIcon");
			NGUITools.SetActive(avatar,false);
			
			GameObject cityIcon = ControlCollection.getControlChildByName(block,"CityIcon");
			NGUITools.SetActive(cityIcon,false);
			
			UILabel date = ControlCollection.getControlChildByName(block,"Date").GetComponent<UILabel>();
			date.text = CommonHelper.ConvertToDateString(tmp);
			
			UILabel time = ControlCollection.getControlChildByName(block,"Time").GetComponent<UILabel>();
			time.text = CommonHelper.ConvertToTimeString(tmp);
			
			GameObject blood = ControlCollection.getControlChildByName(block,"Blood");
			NGUITools.SetActive(blood,false);
			
			GameObject branch = ControlCollection.getControlChildByName(block,"Branch");
			NGUITools.SetActive(branch,false);
			
			GameObject stamp = ControlCollection.getControlChildByName(block,"Stamp");
			GameObject type = ControlCollection.getControlChildByName(block,"Type");
			
			// Counts unread mails across the whole chain, so the label shows a total rather than a
			// flag.
			int unreadsCount = 0;
			foreach (Mail item in dialog.mailChain.Values){
				if (item.unread==true) unreadsCount++;
			}
			
			// With no unread mail the stamp is hidden and the Unreads child is left as the prefab
			// has it.
			if (unreadsCount > 0) {
				
				ControlCollection.setControlImage(stamp,"stamp");
				NGUITools.SetActive(stamp,true);
				
				GameObject unreads = ControlCollection.getControlChildByName(block,"Unreads");
				NGUITools.SetActive(unreads,true);
				UILabel unreadsLabel = unreads.GetComponent<UILabel>();
				unreadsLabel.text = unreadsCount.ToString();
				
			}else NGUITools.SetActive(stamp,false);
			
			NGUITools.SetActive(type,false);
			
			return block;
		}

		/// <summary>
		/// Builds a market trade row that names the other party's city: the sender when the current
		/// city is the receiver, otherwise the receiver.
		/// </summary>
		private GameObject createTradeBlock (Report report)
		{
            ReportTrade detail =  (ReportTrade)report.detail;
			GameObject block = Instantiate(mail) as GameObject;
			DateTime tmp = CommonHelper.ConvertFromUnixTimestamp(report.time);
			
			UILabel userName = ControlCollection.getControlChildByName(block,"UserName").GetComponent<UILabel>();
			userName.color = new Color(0f, 0f, 0f);
	
			// The comparison is against GameState.currentCity, so the same report can show a
			// different name when another city is selected.
			if (detail.receiverCityId == GameState.currentCity.id)
            {
				userName.text = CommonHelper.cutString(detail.senderCityName, NAME_LENGTH);
			} else
            {
				userName.text = CommonHelper.cutString(detail.receiverCityName, NAME_LENGTH);
			}
			
			GameObject cityName = ControlCollection.getControlChildByName(block,"CityName");
			NGUITools.SetActive(cityName,false);
			
			GameObject avatar = ControlCollection.getControlChildByName(block,"UserIcon");
			NGUITools.SetActive(avatar,false);
			
			GameObject cityIcon = ControlCollection.getControlChildByName(block,"CityIcon");
			NGUITools.SetActive(cityIcon,false);
			
			UILabel date = ControlCollection.getControlChildByName(block,"Date").GetComponent<UILabel>();
			date.text = CommonHelper.ConvertToDateString(tmp);
			
			UILabel time = ControlCollection.getControlChildByName(block,"Time").GetComponent<UILabel>();
			time.text = CommonHelper.ConvertToTimeString(tmp);
			
			GameObject blood = ControlCollection.getControlChildByName(block,"Blood");
			NGUITools.SetActive(blood,false);
			
			GameObject branch = ControlCollection.getControlChildByName(block,"Branch");
			NGUITools.SetActive(branch,false);
			
			GameObject stamp = ControlCollection.getControlChildByName(block,"Stamp");
			GameObject type = ControlCollection.getControlChildByName(block,"Type");
			
			
			
				// Stamp holds the unread image and Type holds the read image. Exactly one of them
				// is shown, chosen by report.unread.
				ControlCollection.setControlImage(stamp,"stamp_trade");
				ControlCollection.setControlImage(type,"stamp_trade_read");
			
			if (report.unread == false) {
				NGUITools.SetActive(stamp,false);
				NGUITools.SetActive(type,true);
			}else {
				NGUITools.SetActive(stamp,true);
				NGUITools.SetActive(type,false);
			}
			
			// Trade rows never show an unread count.
			GameObject unreads = ControlCollection.getControlChildByName(block,"Unreads");
				NGUITools.SetActive(unreads,false);
			
			return block;
		}
		
	/// <summary>
	/// Builds a delivery row laid out like a trade row, but it always names the receiving city.
	/// </summary>
	private GameObject createDeliveryBlock (Report report)
		{
            ReportTrade detail = (ReportTrade)report.detail;
			GameObject block = Instantiate(mail) as GameObject;
			DateTime tmp = CommonHelper.ConvertFromUnixTimestamp(report.time);
				
			UILabel userName = ControlCollection.getControlChildByName(block,"UserName").GetComponent<UILabel>();
			userName.color = new Color(0f, 0f, 0f);
			userName.text = CommonHelper.cutString(detail.receiverCityName, NAME_LENGTH);
			
			GameObject cityName = ControlCollection.getControlChildByName(block,"CityName");
			NGUITools.SetActive(cityName,false);
			
			GameObject avatar = ControlCollection.getControlChildByName(block,"UserIcon");
			NGUITools.SetActive(avatar,false);
			
			GameObject cityIcon = ControlCollection.getControlChildByName(block,"CityIcon");
			NGUITools.SetActive(cityIcon,false);
			
			UILabel date = ControlCollection.getControlChildByName(block,"Date").GetComponent<UILabel>();
			date.text = CommonHelper.ConvertToDateString(tmp);
			
			UILabel time = ControlCollection.getControlChildByName(block,"Time").GetComponent<UILabel>();
			time.text = CommonHelper.ConvertToTimeString(tmp);
			
			GameObject blood = ControlCollection.getControlChildByName(block,"Blood");
			NGUITools.SetActive(blood,false);
			
			GameObject branch = ControlCollection.getControlChildByName(block,"Branch");
			NGUITools.SetActive(branch,false);
			
			GameObject stamp = ControlCollection.getControlChildByName(block,"Stamp");
			GameObject type = ControlCollection.getControlChildByName(block,"Type");
			
				ControlCollection.setControlImage(stamp,"stamp_trade");
				ControlCollection.setControlImage(type,"stamp_trade_read");
			
			if (report.unread == false) {
				NGUITools.SetActive(stamp,false);
				NGUITools.SetActive(type,true);
			}else {
				NGUITools.SetActive(stamp,true);
				NGUITools.SetActive(type,false);
			}
			
			GameObject unreads = ControlCollection.getControlChildByName(block,"Unreads");
				NGUITools.SetActive(unreads,false);
			
			return block;
		}
		
		/// <summary>
		/// Builds a report row with the attacker name, defender name and both icons shown, a stamp
		/// pair chosen by type, and a win or loss marker.
		/// </summary>
		private GameObject createReportBlock (Report report)
		{
			GameObject block = Instantiate(mail) as GameObject;
			DateTime tmp = CommonHelper.ConvertFromUnixTimestamp(report.time);
				
			UILabel userName = ControlCollection.getControlChildByName(block,"UserName").GetComponent<UILabel>();
			userName.text = CommonHelper.cutString(report.attackerName, NAME_LENGTH);
					
			UILabel cityName = ControlCollection.getControlChildByName(block,"CityName").GetComponent<UILabel>();
			cityName.text = CommonHelper.cutString(report.deffencerName, NAME_LENGTH);
			
			GameObject avatar = ControlCollection.getControlChildByName(block,"UserIcon");
			NGUITools.SetActive(avatar,true);
			
			GameObject cityIcon = ControlCollection.getControlChildByName(block,"CityIcon");
			NGUITools.SetActive(cityIcon,true);
			
			UILabel date = ControlCollection.getControlChildByName(block,"Date").GetComponent<UILabel>();
			date.text = CommonHelper.ConvertToDateString(tmp);
			
			UILabel time = ControlCollection.getControlChildByName(block,"Time").GetComponent<UILabel>();
			time.text = CommonHelper.ConvertToTimeString(tmp);
			
			GameObject stamp = ControlCollection.getControlChildByName(block,"Stamp");
			GameObject type = ControlCollection.getControlChildByName(block,"Type");

                // Types without a case here, such as reinforcement, allied reinforcement and
                // allied supply, get no image set and keep the prefab's images.
                switch (report.type)
                {
                    case (int)Report.REPORT.DEFENCE:
                        {
                            ControlCollection.setControlImage(stamp, "stamp_def");
                            ControlCollection.setControlImage(type, "stamp_def_read");
                            break;
                        }
                    case (int)Report.REPORT.ATTACK:
                    case (int)Report.REPORT.ALLIED_ATTACK:
                        {
                            ControlCollection.setControlImage(stamp, "stamp_attack");
                            ControlCollection.setControlImage(type, "stamp_attack_read");
                            break;
                        }
                    case (int)Report.REPORT.RECON:
                        {
                            ControlCollection.setControlImage(stamp, "stamp_scout");
                            ControlCollection.setControlImage(type, "stamp_scout_read");
                            break;
                        }
                    case (int)Report.REPORT.TRANSPORTATION:
                        {
                            ControlCollection.setControlImage(stamp, "stamp_trade");
                            ControlCollection.setControlImage(type, "stamp_trade_read");
                            break;
                        }
                    case (int)Report.REPORT.REINFORCEMENT_ANSWER:
                        {
                            ControlCollection.setControlImage(stamp, "stamp_reinforcement");
                            ControlCollection.setControlImage(type, "stamp_reinforcement_read");
                            break;
                        }
                }

                // Unread reports show the stamp image and read ones show the read image in Type.
                if (report.unread == false)
                {

                    NGUITools.SetActive(stamp, false);
                    NGUITools.SetActive(type, true);
                }
                else
                {
                    NGUITools.SetActive(stamp, true);
                    NGUITools.SetActive(type, false);
                }

			
			GameObject blood = ControlCollection.getControlChildByName(block,"Blood");
			GameObject branch = ControlCollection.getControlChildByName(block,"Branch");
			
			// A winner shows the branch marker and a loss shows blood. The checks below can then
			// hide both.
			if (report.winner == true)
            {
				NGUITools.SetActive(blood,false);
				NGUITools.SetActive(branch,true);
			} else
            {
				NGUITools.SetActive(blood,true);
				NGUITools.SetActive(branch,false);
			}

            // For attack, defence and allied attack, both markers are hidden when battleDetails is
            // present but empty. A null battleDetails keeps the winner marker.
            if (report.type == (int)Report.REPORT.ATTACK || report.type == (int)Report.REPORT.DEFENCE || report.type == (int)Report.REPORT.ALLIED_ATTACK)
            {
                //Battle
                if(report.battleDetails != null && report.battleDetails.Count <= 0)
                {
                    NGUITools.SetActive(blood, false);
                    NGUITools.SetActive(branch, false);
                }
            }
            else if((report.detail == null && report.type != (int)Report.REPORT.ALLIED_SUPPLY) || (report.type != (int)Report.REPORT.RECON))
            {
                // For the remaining types the condition holds for every type except recon, and for
                // recon when detail is null. Only a recon report with a detail keeps its winner
                // marker.
                NGUITools.SetActive(blood, false);
                NGUITools.SetActive(branch, false);
            }
			
			GameObject unreads = ControlCollection.getControlChildByName(block,"Unreads");
				NGUITools.SetActive(unreads,false);
			
			return block;
		}
	}
}
