namespace feudals2
{
	/// <summary>
	/// при клике на кнопку акции открывает окно перед сменой ресурсов
	/// </summary>
	public class IOpenSalePackCrystalClick : IClick
	{

		private PriceListNew.Position p;

		public IOpenSalePackCrystalClick (PriceListNew.Position p)
		{
			this.p = p;
		}

		public void onClick()
		{
			SalePackCrystalControl sp = ((SalePackCrystalControl)ControlCollection.getInstance().getNamedControl("SalePackCrystal"));
			sp.show(p);
		}
	}
}
