using System.Drawing.Imaging;
namespace BrasaRio.WebControl.Data
{
	/// <summary>
	/// DoImgCurve ：曲线图数据结构组件
	/// </summary>
	public class DoImgCurve:DoImgBase
	{
		#region 初始化字段...
		private float _LeftWidth; //轴线左侧空白宽度
		/// <summary>
		/// Pixels per data unit for the vertical scale.
		/// </summary>
		private float _HeightRate; //高度换算数
		/// <summary>
		/// Positive axis labels from the lowest upward; negatives are drawn by mirroring them.
		/// </summary>
		private float[] _LeftData; 	//左轴数据集合
		/// <summary>
		/// Legend height, one text row plus curve width per data group.
		/// </summary>
		private float _ExpansionHeight;
		private float _DataWidth;	//数据长度自动检测
		#endregion
		#region 初始化属性...
		/// <summary>
		/// 轴线左侧空白宽度
		/// </summary>
		public float LeftWidth{get{return _LeftWidth;}set{_LeftWidth=value;}}
		/// <summary>
		/// 高度换算数
		/// </summary>
		public float HeightRate{get{return _HeightRate;}set{_HeightRate=value;}}
		/// <summary>
		/// 左轴数据集合
		/// </summary>
		public float[] LeftData{get{return _LeftData;}set{_LeftData=value;}}
		/// <summary>
		/// 曲线图附带数据高度
		/// </summary>
		public float ExpansionHeight{get{return _ExpansionHeight;}set{_ExpansionHeight=value;}}
		/// <summary>
		/// 数据长度自动检测
		/// </summary>
		public float DataWidth{get{return _DataWidth;}set{_DataWidth=value;}}
		#endregion
		#region 构造函数...
		public DoImgCurve()
		{
		}
		#endregion
	}
}
