/*
 * Draws a pie chart with a simple 3D edge from the single value table in ImageData and returns it
 * as an encoded image in a MemoryStream. GetStream is the entry point: it calls IsFill to reject
 * negative data, checks GetMaxData, and only then calls GetImgParameter. GetImgParameter copies
 * the WebChart settings into the inherited fields and precomputes the layout, slice angles and
 * colours into a DoImgCake. GetStream then draws from those fields and that DoImgCake, so both
 * must come from the same WebChart.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using BrasaRio.WebControl.Data;
namespace BrasaRio.WebControl.Class
{
	/// <summary>
	/// WebImgCake : 饼状图操作类
	/// </summary>
	public class WebImgCake:WebImg
	{
		#region 初始化字段...
		/// <summary>
		/// Bounding size of the pie ellipse; its width also fixes where the legend column starts,
		/// and its height is the minimum body height.
		/// </summary>
		protected SizeF _Sf;				//饼图尺寸
		/// <summary>
		/// Number of one-pixel layers drawn under the top face to show thickness; it is also added
		/// to the image height.
		/// </summary>
		protected int _CakePly;				//饼图厚度
		/// <summary>
		/// Number of decimal places used for the legend percentages.
		/// </summary>
		protected int _ExactitudeBit;		//精确位数
		#endregion
		#region 构造函数...

		public WebImgCake()
		{
		}

		public WebImgCake(NoSortHashtable ImageData):base(ImageData)
		{
		}
		public WebImgCake(ArrayList ImageDataGroup):base(ImageDataGroup)
		{
		}
		#endregion
		#region 检测当前是否能够输出...
		/// <summary>
		/// 检测能否输出
		/// </summary>
		/// <param name="Wt">WebChart</param>
		/// <returns>bool</returns>
		public override bool IsFill(WebChart Wt)
		{
			// A null ImageData gives false; otherwise the result is that of IsNegative, so zero
			// values and an empty table pass.
			bool flag = false;
			if(Wt.ImageData != null)
			{
				flag = this.IsNegative(Wt.ImageData);
			}
			return flag;
		}
		#endregion
		#region 获取图片参数...
		/// <summary>
		/// 获取图片参数
		/// </summary>
		/// <param name="Wt">WebChart</param>
		/// <returns>DoImgBase</returns>
		public override DoImgBase GetImgParameter(WebChart Wt)
		{

			//公共属性赋值
			this._ColorGroup = Wt.ColorGroup;
			this._AutoCreate = Wt.AutoCreate;
			this._AutoSize = Wt.AutoSize;
			this._Foot = Wt.Foot;
			this._IClass = Wt.IClass;
			this._IFormat = Wt.IFormat;
			this._IHeight = Wt.IHeight;
			this._IWidth = Wt.IWidth;
			this._SaveFile = Wt.SaveFile;
			this._SavePath = Wt.SavePath;
			this._Title = Wt.Title;
			this._BackColor = Wt.BackColor;
			this._TitleShow = Wt.TitleShow;
			this._FootShow = Wt.FootShow;
			this._FontColor = Wt.FontColor;
			this._TitleFont = Wt.TitleFont;
			this._FootFont = Wt.FootFont;
			this._UsuallyFont = Wt.UsuallyFont;
			this._ValueFont = Wt.ValueFont;
			//特有属性赋值
			this._ImageData = Wt.ImageData;
			this._Sf = Wt._Sf;
			this._CakePly = Wt.CakePly;
			this._ExactitudeBit = Wt.ExactitudeBit;
			DoImgCake IData = new DoImgCake();
			float Imagewidth=0;
			float ImageHeigh=0;
			int num = _ImageData.Count;
			//检测数据	
			SizeF sf= new SizeF();
			// This 1x1 bitmap only supplies a Graphics for MeasureString; nothing is drawn on it.
			Bitmap bm = new Bitmap(1,1);
			Graphics g = Graphics.FromImage(bm);
			if(this._Title != "" && this._TitleShow == true)
			{
				sf = g.MeasureString(this._Title,this._TitleFont);
				IData.TWidth = sf.Width;
				// Bigjianju is added below the title, and the pie and legend are placed at
				// THeight, so they sit under it.
				IData.THeight = sf.Height+Bigjianju;
				ImageHeigh += IData.THeight;
			}
			//检测底部
			if(this._Foot != "" && this._FootShow == true)
			{		
				sf = g.MeasureString(this._Foot,this._FootFont);
				IData.FWidth = sf.Width;
				IData.FHeight = sf.Height+Bigjianju;
				ImageHeigh += IData.FHeight;
			}
			//右侧预留
			string keyMaxStr = this.GetString(this.GetMaxWidthK(this._ImageData));
			sf = g.MeasureString(keyMaxStr,this._UsuallyFont);
			IData.KeyMax = sf;
			// A sample percentage string sets the width reserved for the percentage text and the
			// height of each legend row.
			sf = g.MeasureString(("0.125%"),this._UsuallyFont);
			// Width is the pie, a gap of five Bigjianju, two font sizes for the colour box, the
			// widest key, a small gap, the percentage text and a closing gap.
			Imagewidth += this._Sf.Width+Bigjianju*5+this._UsuallyFont.Size*2+IData.KeyMax.Width+Smalljianju+sf.Width+Bigjianju;
			// Body height is the taller of the stacked legend rows and the pie, so neither one is
			// clipped.
			if(sf.Height*num > this._Sf.Height)
			{
				IData.BodyHeight = sf.Height * num+Smalljianju;

			}else
			{
				IData.BodyHeight = this._Sf.Height+Smalljianju;
			}
			ImageHeigh += IData.BodyHeight + this._CakePly;
			//检测数据
			float dataSum = 0;
			Rectangle[] _Pierect = new Rectangle[num];
			int[] _STn = new int[num];
			int[] _SWn = new int[num];
			float angle =0;
			NoSortHashtable ns = _ImageData;
			for(int i = 0;i < ns.Count;i++)
			{
				dataSum+=Convert.ToSingle(_ImageData.GetValue(i));
			
			}
			// Angles are in degrees, in table order. For values 1, 1 and 2 (sum 4) the sweeps are
			// 90, 90 and 180 and the starts are 0, 90 and 180. Each value is rounded separately,
			// so the sweeps may not add up to exactly 360.
			for(int i = 0;i < ns.Count;i++)
			{
				_Pierect[i]=new Rectangle(0,Convert.ToInt32(IData.THeight),Convert.ToInt32(_Sf.Width),Convert.ToInt32(_Sf.Height));
				_STn[i] = Convert.ToInt32(angle);
				_SWn[i] = Convert.ToInt32((Convert.ToSingle(ns.GetValue(i))/dataSum)*360);
				angle+=(Convert.ToSingle(ns.GetValue(i))/dataSum)*360;
			}
			IData.SumValue = dataSum;
			IData.Pierect = _Pierect;
			IData.StartAngle = _STn;
			IData.SweepAngle = _SWn;
			//饼图颜色分析
			Color[] _Colors = new Color[num];
			//判断随机背景颜色
			if(this._ColorGroup != null)
			{
				// A palette whose length matches the slice count is used as is; any other length
				// goes to GetColorBrushRnd, and a null palette gets random colours.
				if(this._ColorGroup.Length == _Colors.Length)
				{
					_Colors = this._ColorGroup;
				}else
				{
					this.GetColorBrushRnd(ref _Colors,this._ColorGroup);
				}
			}else
			{
				_Colors =  GetColorRnd(num);
			}
			IData.ColorGroup = _Colors;
			// The computed size is always used here; the copied IWidth, IHeight and AutoSize
			// settings do not change it.
			IData.IWidth = Imagewidth;
			IData.IHeight = ImageHeigh;
			g.Dispose();
			bm.Dispose();
			return IData;
		}
		#endregion
		#region 获取饼图内存流...
		/// <summary>
		/// 获取饼图内存流
		/// </summary>
		/// <param name="Wt">WebChart</param>
		/// <returns>MemoryStream</returns>
		public override MemoryStream GetStream(WebChart Wt)
		{
			// Negative data is rejected first, then a zero GetMaxData result gives the empty
			// image; the layout is computed only after both checks pass.
			if(this.IsFill(Wt) == true)
			{
				if(GetMaxData(Wt.ImageData) != 0)
				{
					DoImgCake IData = (DoImgCake)this.GetImgParameter(Wt);
					if(IData != null)
					{
						//开始向图片写入数据
						Bitmap graph= new Bitmap(Convert.ToInt32(IData.IWidth),Convert.ToInt32(IData.IHeight));
						Graphics g = Graphics. FromImage(graph);
						g.SmoothingMode =  SmoothingMode.AntiAlias;
						g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
						g.Clear(this._BackColor);
						int i;
						NoSortHashtable ns = this._ImageData;
						//饼图颜色赋值
						Color[] _Colors = IData.ColorGroup;
						//文字样式
						SolidBrush fontColor = new SolidBrush(this._FontColor);
						//标题
						if(this._Title != "" && this._TitleShow == true)
						{
							//阴影
							SolidBrush title = new SolidBrush(Color.Gainsboro);
							// The title is drawn twice: a Gainsboro copy two pixels lower and to
							// the right acts as a shadow under the real text.
							g.DrawString(this._Title,this._TitleFont,title,new PointF((IData.IWidth/2-IData.TWidth/2)+2,7));
							g.DrawString(this._Title,this._TitleFont,fontColor,new PointF(IData.IWidth/2-IData.TWidth/2,5));
							title.Dispose();
						}
						//底部文字
						if(this._Foot != "" && this._FootShow == true)
						{
							g.DrawString(this._Foot,this._FootFont,fontColor,new PointF(IData.IWidth-IData.FWidth-Middlejianju,IData.IHeight-IData.FHeight));
						}
						//绘制饼图
						for(int t = this._CakePly; t > 0;t-- )
						{
							for( i = 0; i < ns.Count;i++)
							{
								Rectangle re = IData.Pierect[i];
								re.Y= re.Y+t;
								using(HatchBrush hatch = new HatchBrush(HatchStyle.Percent50,_Colors[i]))
									g.FillPie(hatch,re,IData.StartAngle[i],IData.SweepAngle[i]);
							}
						}
						// The solid top faces are drawn last, at offset zero, over the hatched
						// layers.
						for( i = 0; i < ns.Count;i++)
						{
							Rectangle re = IData.Pierect[i];
							Brush brush =new SolidBrush(_Colors[i]);
							g.FillPie(brush,re,IData.StartAngle[i],IData.SweepAngle[i]);
							brush.Dispose();
						}
						//绘制分析
						for( i = 0;i < ns.Count;i++)
						{
							// Each label is the key plus its share rounded to ExactitudeBit
							// places; a value of 1 out of 3 with two places gives "33.33%".
							string Key = ns.GetKey(i).ToString()+" "+Convert.ToString(Math.Round((Convert.ToSingle(ns.GetValue(i))/IData.SumValue*100),_ExactitudeBit))+"%";
							// The box sits at the legend column, one KeyMax height per row below
							// the title, and is one font size square; the text starts one font
							// size to its right.
							Rectangle re1 = new Rectangle(Convert.ToInt32(this._Sf.Width+Bigjianju*5),Convert.ToInt32(IData.THeight+IData.KeyMax.Height*i),Convert.ToInt32(this._UsuallyFont.Size),Convert.ToInt32(this._UsuallyFont.Size));
							Brush boxBrush = new SolidBrush(_Colors[i]);
							using(Pen border = new Pen(fontColor))
								g.DrawRectangle(border,re1);
							g.FillRectangle(boxBrush,re1);
							boxBrush.Dispose();
							g.DrawString(Key,this._UsuallyFont,fontColor,new Point(re1.X+Convert.ToInt32(this._UsuallyFont.Size),re1.Y));
						}
						// Save leaves the stream position at the end of the image, so a caller
						// must rewind it before reading.
						MemoryStream ms = new MemoryStream();
						graph.Save(ms,WebChart.GetImg(this._IFormat));
						graph.Dispose();
						g.Dispose();
						fontColor.Dispose();
						return ms;

					}else
					{
						return WebChart.GetNULL(this._IFormat);
					}
				}else
				{
					return WebChart.GetNULL(Wt.IFormat);
				}
			}else
			{
				// The error image carries a message saying that pie chart data may not be
				// negative.
				return WebChart.GetError(Wt.IFormat,"饼图数据不允许有负数");	
			}

		}
		#endregion

		#region 检测哈系表数据...
		/// <summary>
		/// 检测是否有负数
		/// </summary>
		/// <param name="ne">NoSortHashtable</param>
		/// <returns>bool</returns>
		public bool IsNegative(NoSortHashtable ne)
		{
			for(int i=0;i<ne.Count;i++)
			{
				if(Convert.ToSingle(ne.GetValue(i)) < 0)
				{
					return false;
				}
			}
			return true;
		}
		#endregion

	}
}
