using UnityEngine;

namespace feudals2
{
	/// <summary>
	/// Привязывает индикатор (стрелку, значок, окно конструктора) к объекту карты Obj
	/// </summary>
	public class ConnectToObject : MonoBehaviour
	{
		public ObjectPosition Obj;
	}
}
