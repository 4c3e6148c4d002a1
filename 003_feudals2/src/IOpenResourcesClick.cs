/*
 * Opens the Resources window with a resource id, a header type, an optional object position and a
 * show type.
 */
namespace feudals2
{
	/// <summary>
	/// кнопка для открытия панели ресурсов 
	/// </summary>
	public class IOpenResourcesClick : IClick
	{
		private int showType;
		private ObjectPosition obj;
		/// <summary>
		/// The first constructor keeps resource 2005 and header 1. The second sets header 2 and
		/// leaves the object position null. The third sets every value.
		/// </summary>
		private int res=2005;
		private int header=1;

		public IOpenResourcesClick (ObjectPosition obj, int showType)
		{
			this.obj = obj;
			this.showType = showType;
		}
		public IOpenResourcesClick (int res, int showType)
		{
			this.res = res;
			this.header = 2;
			this.showType = showType;
		}
		
		public IOpenResourcesClick (int res,int header, ObjectPosition obj, int showType)
		{
			this.res = res;
			this.header = header;
			this.obj = obj;
			this.showType = showType;
		}
		
		public void onClick()
		{
			
			ResourcesControl res = ((ResourcesControl)ControlCollection.getInstance().getNamedControl("Resources"));
			res.show(this.res, this.header, this.obj, showType);
		}
	}
}
