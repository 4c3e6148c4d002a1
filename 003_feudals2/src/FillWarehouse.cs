/*
 * Builds a warehouse-fill offer from either a JSON object or a protobuf message, copying the same
 * six values. Both constructors add ".png" to the image name.
 */
using Com.synelix.proto;
namespace feudals2
{
	public class FillWarehouse
	{
		public int id;
		public string description;
		public int procent;
		public int cost;
		public string image;
		public int marketingType;
		
		/// <summary>
		/// Unlike Field.Progress, no key is checked before it is read.
		/// </summary>
		public FillWarehouse(JSONObject jsoWarehouse)
		{
			this.id=jsoWarehouse.getInt("id");
			this.description=jsoWarehouse.getString("description");
			this.procent=jsoWarehouse.getInt("procent");
			this.cost=jsoWarehouse.getInt("cost");
			this.image=jsoWarehouse.getString("image")+".png";
			this.marketingType=jsoWarehouse.getInt("marketing_type");
		}
		
		internal FillWarehouse (Com.synelix.proto.FillWarehouse p)
		{
			this.id=p.Id;
			// The description is looked up through LocalizedStrings with one parameter instead of
			// being copied as text.
			this.description=LocalizedStrings.getString(p.Description,p.DescriptionParam1);
			this.procent=p.Procent;
			this.cost=p.Cost;
			this.marketingType=p.MarketingType;
			this.image=p.Image+".png";
		}		
	}
}
