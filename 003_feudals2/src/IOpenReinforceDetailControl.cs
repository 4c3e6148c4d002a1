using UnityEngine;

namespace feudals2
{
/// <summary>
/// Иконка, отображающая детализированое окно с подкреплениями.
/// </summary>
public class IOpenReinforceDetailControl : IClick
{
	private System.Collections.Generic.List<Army> reinforces;
	private int viewMode;
	/// <summary>
	/// Конструктор.
	/// </summary>
	/// <param name="reinforces">Список подкреплений</param>
	/// <param name="viewMode"> 1 - Входящие войска, 0 - выходящие войска.</param>
	public IOpenReinforceDetailControl(int viewMode, System.Collections.Generic.List<Army> reinforces)
	{
		this.reinforces = reinforces;
		this.viewMode = viewMode;
	}
	/// <summary>
	/// Событие клика. Отображает окно ReinforcesDetail.
	/// </summary>
	public void onClick()
	{
		ReinforceDetailControl rc = ((ReinforceDetailControl)ControlCollection.getInstance().getNamedControl("ReinforcesDetail"));
		rc.show(viewMode, reinforces);
	}
}
}
