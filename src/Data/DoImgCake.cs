using System.Drawing;
using System.Drawing.Imaging;
namespace BrasaRio.WebControl.Data
{
	/// <summary>
	/// DoImgCake ：饼图数据结构组件
	/// </summary>
	public class DoImgCake:DoImgBase
	{
		#region 初始化字段...
		/// <summary>
		/// Every slice shares the same bounding rectangle below the title.
		/// </summary>
		private Rectangle[] _Pierect;		//饼图矩形集合
		/// <summary>
		/// Whole degrees, cumulative from 0.
		/// </summary>
		private int[] _StartAngle;			//饼图开始角度集合
		/// <summary>
		/// Whole degrees; rounding can leave a small gap or overlap at the end of the circle.
		/// </summary>
		private int[] _SweepAngle;			//饼图扫过角度集合
		/// <summary>
		/// Measured size of the widest key, used for legend width and row height.
		/// </summary>
		private SizeF _KeyMax;				//存储写入的最长组名
		private float _SumValue;			//饼图所有数据相加
		private Color[] _ColorGroup;		//饼图颜色组
		#endregion
		#region 初始化属性...
		/// <summary>
		/// 饼图矩形集合
		/// </summary>
		public Rectangle[] Pierect{get{return _Pierect;}set{_Pierect=value;}}
		/// <summary>
		/// 饼图开始角度集合
		/// </summary>
		public int[] StartAngle{get{return _StartAngle;}set{_StartAngle=value;}}
		/// <summary>
		/// 饼图扫过角度集合
		/// </summary>
		public int[] SweepAngle{get{return _SweepAngle;}set{_SweepAngle=value;}}
		/// <summary>
		/// 存储写入的最长组名
		/// </summary>
		public SizeF KeyMax{get{return _KeyMax;}set{_KeyMax=value;}}
		/// <summary>
		/// 饼图所有数据相加
		/// </summary>
		public float SumValue{get{return _SumValue;}set{_SumValue=value;}}
		/// <summary>
		/// 饼图颜色组
		/// </summary>
		public Color[] ColorGroup{get{return _ColorGroup;}set{_ColorGroup=value;}}
		#endregion
		#region 构造函数...
		public DoImgCake()
		{
		}
		#endregion
	}
}
