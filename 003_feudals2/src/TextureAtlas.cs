using UnityEngine;
using C5;

///<summary>
/// Описание структуры текстурного атласа
/// </summary>
public class TextureAtlas {
	public TextureAtlas() { }

	/// <summary>
	/// Наименование изображения
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// Наименование развертки (атласа) с текстурами
	/// </summary>
	public string NameAtlas { get; set; }

	/// <summary>
	/// Ширина в пикселах всего атласа изображения
	/// </summary>
	public int AlphaX { get; set; }

	/// <summary>
	/// Высота в пикселах всего атласа изображения
	/// </summary>
	public int AlphaY { get; set; }

	/// <summary>
	/// Позиционный коэффициент по X
	/// </summary>
	public float PosX { get; set; }

	/// <summary>
	/// Позиционный коэффициент по Y
	/// </summary>
	public float PosY { get; set; }

	/// <summary>
	/// Ширина в процентнах отношения запрашиваемой текстуры к общей ширине
	/// </summary>
	public float Width { get; set; }

	/// <summary>
	/// Высота в процентнах отношения запрашиваемой текстуры к общей высоте
	/// </summary>
	public float Height{ get; set; }

	/// <summary>
	/// Получает или задает ширину пикселах
	/// </summary>
	/// <value>Ширина в пикселах</value>
	public int RealWidth { get; set;}

	/// <summary>
	/// Получает или задает высоту пикселах
	/// </summary>
	/// <value>Высота в пикселах</value>
	public int RealHeight { get; set;}

	/// <summary>
	/// Получает или задает смещение по X от 0 координаты
	/// </summary>
	/// <value>Смещение по траектории 0X в пикселах</value>
	public int RealPosX { get; set;}

	/// <summary>
	/// Получает или задает смещение по Y от 0 координаты
	/// </summary>
	/// <value>Смещение по траектории 0Y в пикселах</value>
	public int RealPosY { get; set;}
	
	/// <summary>
	/// Получает или задает координаты, ширину и высоту пикселах в одном Rect структуре
	/// </summary>
	/// <value>The frame.</value>
	public Rect Frame { get; set; }


}
