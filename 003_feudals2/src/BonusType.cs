namespace feudals2
{
	/// <summary>
	/// Тип бонуса (DataPack.BonusType) </summary>
	public class BonusType
	{
		public int id;
		public string description;
		// описание величины, например "+{0}%"; null, если его нет
		public string descriptionPercents;
		public string image;
		public string subimage;

		internal BonusType(Com.synelix.proto.InfoBonusType p)
		{
			id = p.Id;
			description = LocalizedStrings.getString(p.Description);
			if (p.DescriptionPercents != 0)
			{
				descriptionPercents = LocalizedStrings.getString(p.DescriptionPercents);
			}
			image = p.Image;
			subimage = p.Subimage;
		}
	}
}
