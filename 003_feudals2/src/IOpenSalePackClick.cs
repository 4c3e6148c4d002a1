namespace feudals2
{
	/// <summary>
	/// при клике на кнопку акции открывает окно перед сменой ресурсов
	/// </summary>
	public class IOpenSalePackClick : IClick
	{

		private PriceListNew.Position p;

		public IOpenSalePackClick (PriceListNew.Position p)
		{
			this.p = p;
		}

		public void onClick()
		{
			SalePackControl sp = ((SalePackControl)ControlCollection.getInstance().getNamedControl("SalePack"));
			sp.show(p);
		}
	}
}
