/*
 * Builds a report from the server's InfoReport message by copying its fields, then parses the data
 * text into a detail object chosen by the report type.
 */
namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Рапорт (DataPack.UserReport); data - JSON подробностей, из него detail для боёв и торговли </summary>
	public class Report
	{
		public enum REPORT
		{
			ATTACK = 2,
			RECON = 3,
			TRANSPORTATION = 4,
			REINFORCEMENT = 5,
			ALLIED_SUPPLY = 6,
			ALLIED_REINFORCEMENT = 7,
			ALLIED_ATTACK = 9,
			DEFENCE = 10,
			REINFORCEMENT_ANSWER = 13
		}

		public int reportId;
		public int type;
		public long time;
		public bool unread;
		public bool winner;
		public string attackerName;
		public string deffencerName;
		public string message;
		public string data;
		// точка кампании; 0 - не рапорт кампании
		public int companyPoint;

		public IReportDetail detail;
		public List<ReportBattle> battleDetails = new List<ReportBattle>();

		internal Report(Com.synelix.proto.InfoReport p)
		{
			reportId = p.ReportId;
			type = p.Type;
			time = p.Time;
			unread = p.Unread;
			winner = p.Winner;
			attackerName = p.AttackerName;
			deffencerName = p.DeffencerName;
			message = p.Message;
			data = p.Data;
			companyPoint = p.CompanyPoint;
			// Null or empty data leaves detail null and battleDetails empty.
			if (string.IsNullOrEmpty(data))
			{
				return;
			}
			// Attack, allied attack, defence and recon all parse as a battle, which becomes both
			// the detail and the only entry of battleDetails; transportation parses as a trade;
			// any other type keeps detail null.
			switch (type)
			{
				case (int)REPORT.ATTACK:
				case (int)REPORT.ALLIED_ATTACK:
				case (int)REPORT.DEFENCE:
				case (int)REPORT.RECON:
					ReportBattle battle = new ReportBattle(data);
					detail = battle;
					battleDetails.Add(battle);
					break;
				case (int)REPORT.TRANSPORTATION:
					detail = new ReportTrade(data);
					break;
			}
		}
	}
}
