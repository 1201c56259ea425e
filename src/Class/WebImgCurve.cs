/*
 * Draws a line chart of one or more series, each a NoSortHashtable in ImageDataGroup, on a grid
 * that spans equal heights above and below a zero baseline, and returns it as an encoded image in
 * a MemoryStream. GetStream first checks IsFill, then calls GetImgParameter, which copies the
 * WebChart settings into the inherited and local fields and computes the layout and value-to-pixel
 * scale into a DoImgCurve. The drawing step then reads both that object and those fields.
 * GetImgParameter can also widen _CurveSpace, and the later point placement uses the widened
 * value.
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
	/// WebImgCurve ：曲线图操作类
	/// </summary>
	public class WebImgCurve:WebImg
	{
		#region 字段...
		protected Color _LineColor;		//分隔线颜色
		protected int _CurveWidth;		//曲线粗度
		/// <summary>
		/// Number of grid rows on each side of the zero baseline; the grid has twice this many
		/// rows.
		/// </summary>
		protected float _BorderRow;		//间隔行数
		/// <summary>
		/// Pixel height of one grid row; with the left-axis step it sets the vertical scale.
		/// </summary>
		protected float _BorderLineHeight; //网格间隔高度
		/// <summary>
		/// Diameter of each data-point dot; half of it offsets the lines so they pass through the
		/// dot centres.
		/// </summary>
		protected float _CurveSize;		//数据点尺寸
		/// <summary>
		/// Horizontal gap before each point; it may be widened so the axis labels fit.
		/// </summary>
		protected float _CurveSpace;	//数据点间距
		/// <summary>
		/// Series names, used by index, so there must be at least one entry for each series.
		/// </summary>
		protected string[] _GroupName;	//数据组名称(HashTable对应名称);
		protected bool _IsCurveContent;	//是否附带数据组内容
		#endregion
		#region 构造函数...

		public WebImgCurve()
		{
		}
		public WebImgCurve(ArrayList ImageDataGroup):base(ImageDataGroup)
		{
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
			//数据组赋值
			_ImageDataGroup = Wt.ImageDataGroup;
			WebChart.GetImgNum(Wt.ImageDataGroup);
			//公共属性赋值
			this._ColorGroup = Wt.ColorGroup;
			_IClass = Wt.IClass;
			_AutoCreate = Wt.AutoCreate;
			_AutoSize = Wt.AutoSize;
			_Foot = Wt.Foot;
			_IFormat = Wt.IFormat;
			_IHeight = Wt.IHeight;
			_IWidth = Wt.IWidth;
			_SaveFile = Wt.SaveFile;
			_SavePath = Wt.SavePath;
			_Title = Wt.Title;
			_ImgColor = Wt.ImgColor;
			_BackColor = Wt.BackColor;
			_TitleShow = Wt.TitleShow;
			_FootShow = Wt.FootShow;
			_FontColor = Wt.FontColor;
			_LineColor = Wt.LineColor;
			_BorderRow = Wt.BorderRow;
			_BorderLineHeight = Wt.BorderLineHeight;
			_TitleFont = Wt.TitleFont;
			_FootFont = Wt.FootFont;
			_UsuallyFont = Wt.UsuallyFont;
			_ValueFont = Wt.ValueFont;
			//特有属性赋值
			_CurveSize = Wt.CurveSize;
			_CurveSpace = Wt.CurveSpace;
			_CurveWidth = Wt.CurveWidth;
			_GroupName = Wt.GroupName;
			_IsCurveContent = Wt.IsCurveContent;
			//参数
			DoImgCurve IData = new DoImgCurve();
			float Imagewidth=0;
			float ImageHeigh=0;
			SizeF sf = new SizeF();
			// The 1x1 bitmap only supplies a Graphics for MeasureString; nothing is drawn on it.
			Bitmap bm = new Bitmap(1,1);
			Graphics g = Graphics.FromImage(bm);
			//检测数据
			IData.HighMax = this.GetMaxData(this._ImageDataGroup);
			string highmaxStr = GetString(this.GetMaxWidthK(this._ImageDataGroup));
			int MaxLength = GetMaxLength(this._ImageDataGroup);
			float highmaxStrWidth = g.MeasureString(highmaxStr,this._ValueFont).Width;
			// Each column is one dot plus one gap. When the widest key label is wider than a
			// column, the gap grows to fit it: dot 6, gap 10 and a label 30 wide give a gap of 24.
			if(highmaxStrWidth>this._CurveSize+this._CurveSpace)
			{
				this._CurveSpace = highmaxStrWidth-this._CurveSize;
			}
			//横轴与左轴偏差
			Imagewidth += (this._CurveSize+this._CurveSpace)*MaxLength;
			sf = g.MeasureString("测试",this._UsuallyFont);
			// ExpansionHeight only grows. It reserves one text-height-plus-line-width row for each
			// series, for the legend and the optional value rows.
			if(IData.ExpansionHeight < (sf.Height+this._CurveWidth)*this._ImageDataGroup.Count)
			{
				IData.ExpansionHeight = (sf.Height+this._CurveWidth)*this._ImageDataGroup.Count;
			}
			ImageHeigh += IData.ExpansionHeight;
			//检测左轴数据
			IData.LeftData = WebChart.LeftLabeData(IData.HighMax,Convert.ToInt32(this._BorderRow));
			//检测标题和底部
			if(this._Title != "" && this._TitleShow == true)
			{
				sf = g.MeasureString(this._Title,this._TitleFont);
				IData.TWidth = sf.Width;
				IData.THeight = sf.Height+Bigjianju;
				ImageHeigh += IData.THeight;
			}
			if(this._Foot != "" && this._FootShow == true)
			{		
				sf = g.MeasureString(this._Foot,this._FootFont);
				IData.FWidth = sf.Width;
				IData.FHeight = sf.Height+Bigjianju;
				ImageHeigh += IData.FHeight;
			}
			String DataLeftStr = this.GetMaxNum(IData.LeftData);
			// The measurement uses a leading minus sign, so the negative labels below zero also
			// fit within LeftWidth.
			sf = g.MeasureString("-"+DataLeftStr,this._UsuallyFont);
			IData.LeftWidth = sf.Width;

			Imagewidth += sf.Width + this._CurveSpace +Middlejianju;
			// BorderRow rows above zero and BorderRow below, plus one spare row on each side and a
			// gap. A row height of 20 with 5 rows gives 240 plus Bigjianju.
			IData.BodyHeight = this._BorderLineHeight *(this._BorderRow+1) * 2 + Bigjianju;
			ImageHeigh	+= IData.BodyHeight;
			//设置图片大小
			if(this._AutoSize == false)
			{
				IData.IWidth = this._IWidth;
				IData.IHeight = this._IHeight;
			}
			else
			{
				IData.IWidth = Imagewidth;
				IData.IHeight = ImageHeigh;
			}
			//计算分隔换算
			IData.HeightRate = this._BorderLineHeight / (IData.HighMax / this._BorderRow);
			g.Dispose();
			bm.Dispose();
			return IData;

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
			bool flag = false;
			// Only a null ImageDataGroup is rejected here; empty series and negative values are
			// allowed.
			if(Wt.ImageDataGroup != null)
			{
				flag = true;
			}
			return flag;
		}
		#endregion
		#region 获取曲线图内存流...
		/// <summary>
		/// 获取曲线图内存流
		/// </summary>
		/// <param name="Wt">WebChart</param>
		/// <returns>MemoryStream</returns>
		public override MemoryStream  GetStream(WebChart Wt)
		{

			if(IsFill(Wt) == true)
			{
				DoImgCurve IData = (DoImgCurve)GetImgParameter(Wt);
				if(IData != null)
				{
					// The layout is computed before this check, but when the maximum is zero only
					// the empty image is returned.
					if(GetMaxData(Wt.ImageDataGroup) != 0)
					{
						Bitmap graph= new Bitmap(Convert.ToInt32(IData.IWidth),Convert.ToInt32(IData.IHeight));
						Graphics g = Graphics. FromImage(graph);
						g.Clear(this._BackColor);
						g.SmoothingMode =  SmoothingMode.AntiAlias;
						g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
						SolidBrush fontColor = new SolidBrush(this._FontColor);
						//标题
						if(this._Title != "" && this._TitleShow == true)
						{
							//阴影
							SolidBrush title = new SolidBrush(Color.Gainsboro);
							g.DrawString(this._Title,this._TitleFont,title,new PointF((IData.IWidth/2-IData.TWidth/2)+2,7));
							g.DrawString(this._Title,this._TitleFont,fontColor,new PointF(IData.IWidth/2-IData.TWidth/2,5));
							title.Dispose();
						}
						//左轴数据
						if(IData.LeftData != null)
						{
							// The labels are read from the end of LeftData backward, so its last
							// element is drawn on the top grid line. Each label is right-aligned
							// to LeftWidth and centred vertically on its line.
							for(int i = 0;i < IData.LeftData.Length;i++)
							{
								int countI = IData.LeftData.Length-1-i;
								SizeF number = g.MeasureString(IData.LeftData[countI].ToString(),this._UsuallyFont);
								g.DrawString(IData.LeftData[countI].ToString(),this._UsuallyFont,fontColor,new PointF((IData.LeftWidth-number.Width),IData.THeight + (i)*this._BorderLineHeight-number.Height/2));
							}
							//0点数据
							SizeF nu = g.MeasureString("0",this._UsuallyFont);
							// "0" goes on the line LeftData.Length rows down; it lines up with the
							// baseline used for the points only when LeftData has BorderRow
							// entries.
							g.DrawString(("0"),this._UsuallyFont,fontColor,new PointF(IData.LeftWidth-nu.Width,IData.THeight+IData.LeftData.Length*this._BorderLineHeight -nu.Height/2));
							//负轴数据
							for(int i = 0;i < IData.LeftData.Length;i++)
							{
								SizeF nuG = g.MeasureString("-"+IData.LeftData[i].ToString(),this._UsuallyFont);
								// The negative labels restart one row below the zero label and
								// follow LeftData in its stored order, each with a minus sign.
								g.DrawString(("-"+IData.LeftData[i].ToString()),this._UsuallyFont,fontColor,new PointF((IData.LeftWidth-nuG.Width),IData.THeight + (IData.LeftData.Length+1) *this._BorderLineHeight + i*this._BorderLineHeight-nuG.Height/2));
							}
						}
						//底部文字
						if(this._Foot != "" && this._FootShow == true)
						{
							g.DrawString(this._Foot,this._FootFont,fontColor,new PointF(IData.IWidth-IData.FWidth-Middlejianju,IData.IHeight-IData.FHeight));
						}
						//生成分隔线
						Pen linePen =new Pen(this._LineColor);
						float linewidth = (this._CurveSize+this._CurveSpace)*GetMaxLength(this._ImageDataGroup);
						// The loop runs from 0 to BorderRow*2 inclusive, so 5 rows per side give
						// 11 horizontal lines; the two lines after it close the left and right
						// edges.
						for(int i = 0; i <= this._BorderRow*2;i++)
						{
							g.DrawLine(linePen,new Point(Convert.ToInt32(IData.LeftWidth),Convert.ToInt32(IData.THeight+this._BorderLineHeight *i)),new Point(Convert.ToInt32(IData.LeftWidth+linewidth),Convert.ToInt32(IData.THeight+this._BorderLineHeight *i)));
						}
						g.DrawLine(linePen,new Point(Convert.ToInt32(IData.LeftWidth),Convert.ToInt32(IData.THeight)),new Point(Convert.ToInt32(IData.LeftWidth),Convert.ToInt32(IData.THeight+this._BorderLineHeight *this._BorderRow*2)));
						g.DrawLine(linePen,new Point(Convert.ToInt32(IData.LeftWidth+linewidth),Convert.ToInt32(IData.THeight)),new Point(Convert.ToInt32(IData.LeftWidth+linewidth),Convert.ToInt32(IData.THeight+this._BorderLineHeight *this._BorderRow*2)));
						//绘制数据点集合 SColor数据组颜色   _ImageDataGroup
						SolidBrush SColor=null;
						Pen _pen = null;
						int  _num = GetMaxLength(this._ImageDataGroup);							
						Color[] _Colors = new Color[this._ImageDataGroup.Count];
						//判断随机背景颜色
						if(this._ColorGroup != null)
						{
							// Colours follow the pie chart rule: a palette of matching length is
							// used as is, any other length goes to GetColorBrushRnd, and a null
							// palette gets random colours.
							if(this._ColorGroup.Length == _Colors.Length)
							{
								_Colors = this._ColorGroup;
							}else
							{
								this.GetColorBrushRnd(ref _Colors,this._ColorGroup);
							}
						}else
						{
							_Colors =  GetColorRnd(this._ImageDataGroup.Count);
						}					
						// The point grid is sized to the longest group; the drawing loop stops at
						// each group's own end, so a shorter group's unset slots are not drawn.
						Point[,] _Points = new Point[this._ImageDataGroup.Count,_num];

						for(int j = 0; j < this._ImageDataGroup.Count;j++)
						{
							NoSortHashtable nsh = (NoSortHashtable)this._ImageDataGroup[j];       //每一组数据
							//计算当前虚拟点集合
							for(int i=0;i< nsh.Count;i++)
							{
								// X places the dot's left edge after i+1 gaps and i dots. With
								// LeftWidth 40, gap 10 and dot 6, the first two dots sit at 50 and
								// 66.
								_Points[j,i].X = Convert.ToInt32(IData.LeftWidth+this._CurveSpace*(i+1)+this._CurveSize*i);
								float hx = 0;
								// The baseline lies BorderRow rows below the top. Positive values
								// move up and negative values move down by the value times
								// HeightRate. For example, -30 at 1 pixel per unit lands 30 pixels
								// below it.
								if(Convert.ToSingle(nsh.GetValue(i)) < 0)
								{
									hx = IData.THeight+this._BorderLineHeight *this._BorderRow+Math.Abs(Convert.ToSingle(nsh.GetValue(i))*IData.HeightRate);
								}else
								{
									hx = IData.THeight+this._BorderLineHeight *this._BorderRow-Math.Abs(Convert.ToSingle(nsh.GetValue(i))*IData.HeightRate);
								}
								_Points[j,i].Y = Convert.ToInt32(hx);
							}
						}						
						//计算偏差值
						float pW = Convert.ToInt32(_CurveSize/2);
						if(pW < 0)
						{
							pW = 0;
						}						
						//绘制图像
						for(int j = 0;j < _Points.GetLength(0);j++)
						{
							SColor = new SolidBrush(_Colors[j]);
							_pen=new Pen(_Colors[j],this._CurveWidth);
							NoSortHashtable nsh = (NoSortHashtable)this._ImageDataGroup[j];       //每一组数据
							for(int i = 0; i < nsh.Count;i++)
							{
								// Each dot is drawn, then a line to the next dot in the same
								// series, so the last point gets no outgoing line.
								g.FillEllipse(SColor,_Points[j,i].X,_Points[j,i].Y,this._CurveSize,this._CurveSize);
								if(i < nsh.Count-1)
								{
									g.DrawLine(_pen,_Points[j,i].X+pW,_Points[j,i].Y+pW,_Points[j,i+1].X+pW,_Points[j,i+1].Y+pW);
								}
								//绘制纵轴
								if(j == 0 && i < _Points.GetLength(1)-1)
								{
									linePen.DashStyle = DashStyle.DashDot;
									g.DrawLine(linePen,new Point(_Points[j,i].X,Convert.ToInt32(IData.THeight)),new Point(_Points[j,i].X,Convert.ToInt32(IData.THeight+this._BorderLineHeight *this._BorderRow*2)));
								}
								//绘制横轴数据
								SizeF size =g.MeasureString(nsh.GetKey(i).ToString(),this._ValueFont);
								// Each key label is centred under its dot, on the bottom grid
								// line.
								PointF pf = new PointF(_Points[j,i].X-size.Width/2,Convert.ToInt32(IData.THeight+this._BorderLineHeight *this._BorderRow*2));
								if(j == 0)
								{
									g.DrawString(nsh.GetKey(i).ToString(),this._ValueFont,fontColor,pf);
								}
								//横轴附带数据
								if(_IsCurveContent == true)
								{
									// With IsCurveContent on, each series writes its values in its
									// own row, starting two Bigjianju below the bottom line and
									// one Bigjianju further down for each series.
									g.DrawString(nsh.GetValue(i).ToString(),this._ValueFont,fontColor,pf.X,pf.Y+Bigjianju*2+j*Bigjianju);
								}
							}
							SColor.Dispose();
							_pen.Dispose();

						}
						//绘制分析描述
						for(int j = 0; j < this._ImageDataGroup.Count;j++)
						{
							NoSortHashtable nsh = (NoSortHashtable)this._ImageDataGroup[j];       //每一组数据
							// GroupName is indexed per series; a shorter array throws
							// IndexOutOfRangeException here.
							string GroupName = this._GroupName[j];
							SizeF sizeGroup = g.MeasureString(GroupName,this._UsuallyFont);
							// The legend starts at the left margin, one Bigjianju below the grid,
							// and each series moves one Bigjianju further down.
							Point pt1 = new Point(Convert.ToInt32(Smalljianju),Convert.ToInt32(IData.THeight +this._BorderLineHeight *this._BorderRow*2+Bigjianju));
							Rectangle re1 = new Rectangle(Convert.ToInt32(IData.LeftWidth),Convert.ToInt32(IData.THeight+this._BorderLineHeight *this._BorderRow+Bigjianju*2+sizeGroup.Height*j),Convert.ToInt32(this._UsuallyFont.Size),Convert.ToInt32(this._UsuallyFont.Size));
							_pen=new Pen(_Colors[j],this._CurveWidth);	
							// With the value rows shown, the name is drawn with a colour line
							// under it. Otherwise a short colour line is drawn first, with the
							// name to its right, centred on the line.
							if(this._IsCurveContent == true)
							{
								g.DrawString(GroupName,this._UsuallyFont,fontColor,new PointF(pt1.X,pt1.Y+(j+1)*Bigjianju));
								g.DrawLine(_pen,pt1.X,pt1.Y+(j+1)*Bigjianju+sizeGroup.Height,pt1.X+Bigjianju*3,pt1.Y+(j+1)*Bigjianju+sizeGroup.Height);
							}else
							{
								//绘制样本
								g.DrawLine(_pen,pt1.X+Bigjianju*2,pt1.Y+(j+1)*Bigjianju,pt1.X+Bigjianju*5,pt1.Y+(j+1)*Bigjianju);
								g.DrawString(GroupName,this._UsuallyFont,fontColor,new PointF(pt1.X+Bigjianju*5,pt1.Y+(j+1)*Bigjianju-sizeGroup.Height/2));
							}
							_pen.Dispose();
						}
						// Save leaves the stream position at the end of the image, so a caller
						// must rewind it before reading.
						MemoryStream ms = new MemoryStream();
						graph.Save(ms,WebChart.GetImg(this._IFormat));
						graph.Dispose();
						g.Dispose();
						linePen.Dispose();
						fontColor.Dispose();
						return ms;

					}else
					{
						return WebChart.GetNULL(this._IFormat);
					}
				}else
				{
					return WebChart.GetNULL(this._IFormat);	
				}
			}
			// A null ImageDataGroup falls through to the empty image in the format set on the
			// WebChart.
			return WebChart.GetNULL(Wt.IFormat);
		}
		#endregion
	}
}
