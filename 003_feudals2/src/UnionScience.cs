using System.Collections.Generic;
using Com.synelix.proto;

namespace feudals2 {
	public class UnionScience {

		internal UnionScience(Com.synelix.proto.UnionScience p) {
			id = p.Id;
			type = p.Type;
			level = p.Level;
			passive = p.Passive;
			name = LocalizedStrings.getString(p.Name);
			costWood = p.CostWood;
			costIron = p.CostIron;
			costFood = p.CostFood;
			costStone = p.CostStone;
			costSilver = p.CostSilver;
			productivityAmount = p.ProductivityAmount;
			image = p.Image;
			imageBig = p.Image + "_big.png";
			image_pressed = p.Image + "_pressed.png";
			description = LocalizedStrings.getString(p.Description, p.DescriptionParam1);
			description2 = LocalizedStrings.getString(p.Description2);
			activateEssence = p.ActivateEssence;
			activateAmount = p.ActivateAmount;
			cooldownAmount = p.CooldownAmount;
			group = p.GroupId;
		}

		public int id;

		public int type;

		public int level;

		public int passive;
		
		public string name;

		public int costWood;

		public int costIron;

		public int costFood;

		public int costStone;

		public int costSilver;

		public float productivityAmount;

		public string image;

		public string imageBig;

		public string image_pressed;

		public string description;

		public int activateEssence;

		public float activateAmount;

		public int cooldownAmount;
		
		public string description2;
		
		public List<Restriction> restrictions = new List<Restriction>();

		public int group;

		public int state;

		
		public class Restriction {
			public int id;
			public int unionScienceId;
			public int type;
			public int value;
			public int needType;
			public int needLevel = 0;
			public int needUnionScienceId = -1;
			
			internal Restriction (Com.synelix.proto.UnionScienceRestriction p){
				this.id = p.Id;
				this.unionScienceId = p.UnionscienceId;
				this.type = p.RestrictionType;
				this.value = p.Value;
				this.needType = p.ValueType;
				this.needLevel = p.ValueLevel;
				this.needUnionScienceId = p.NeedUnionscienceId;
			}
		}

		/// <summary>
		/// Определяет, максимальный ли это уровень данной науки коннектов.
		/// </summary>
		public virtual bool isLastLevel() {
			if (level < MaxLevel) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Получает максимальный уровень данной науки коннектов из БД.
		/// </summary>
		/// <returns>Максимальный уровень данного типа науки коннектов.</returns>
		public virtual int MaxLevel {
			get {
				int maxLevel = 0;
				foreach (UnionScience item in GameState.unionScience.Values) {
					if (item.type == type && item.level > maxLevel) {
						maxLevel = item.level;
					}
				}
				return maxLevel;
			}
		}

		/// <summary>
		/// Получает список всех условий, которые должны быть выполнены для изучения этой науки коннектов.
		/// </summary>
		/// <returns>Список требований для открытия этой науки коннектов.</returns>
		public virtual List<Restriction> checkRestrictions() {
			List<Restriction> needRestrictions = new List<Restriction>();
			foreach (Restriction item in restrictions) {
				bool resGetted = false;
				if (item.type == 6) {
					foreach (UnionScience gettedResearch in GameState.currentUser.clan.unionScience) {
						if (gettedResearch.id == item.needUnionScienceId) {
							resGetted = true;
							break;
						}
					}
				}
				if (!resGetted) {
					needRestrictions.Add(item);
				}
			}
			return needRestrictions;
		}

		/// <summary>
		/// Получает следующий уровень науки коннектов услуги.
		/// </summary>
		/// <returns>Экземпляр следующего уровня данной науки коннектов. Либо же null, если следующий уровень не найден, т.е. данный является последним.</returns>
		public virtual UnionScience NextLevel {
			get {
				foreach (UnionScience item in GameState.unionScience.Values) {
					if (item.type == type && item.level == (level + 1)) {
						return item;
					}
				}
				return null;
			}
		}
	}
}
