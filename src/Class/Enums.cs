using System.Collections;
using System.Drawing.Imaging;

namespace BrasaRio.WebControl.Class
{
	/// <summary>
	/// DisplayStyle : 输出样式
	/// </summary>
	public enum DisplayStyle
	{
		/// <summary>
		/// 输出一种样式 HashTable
		/// </summary>
		One,
		/// <summary>
		/// 输出多种样式 ArrayList by HashTable
		/// </summary>
		Many 
	}
	/// <summary>
	/// PillMass : 柱状图输出质量
	/// </summary>
	public enum PillMass
	{
		/// <summary>
		/// 普通质量
		/// </summary>
		Common,
		/// <summary>
		/// 中等质量
		/// </summary>
		Middle
	}
	/// <summary>
	/// ImgFormat : 图片输出格式
	/// </summary>
	public enum ImgFormat
	{
		/// <summary>
		/// Bmp
		/// </summary>
		Bmp,
		/// <summary>
		/// Gif
		/// </summary>
		Gif,
		/// <summary>
		/// Jpeg
		/// </summary>
		Jpeg,
		/// <summary>
		/// Png
		/// </summary>
		Png
	}
	/// <summary>
	/// ImgClass : 图片种类
	/// </summary>
	public enum ImgClass
	{
		/// <summary>
		/// Pillar : 柱状图
		/// </summary>
		Pillar,
		/// <summary>
		/// Cake ：饼图 ImageData
		/// </summary>
		Cake,
		/// <summary>
		/// Curve ：曲线图 ImageDataGroup
		/// </summary>
		Curve
	}

}
