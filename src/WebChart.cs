/*
 * Builds an ASP.NET web control that collects chart settings and data, then serves the chart as an
 * image rather than drawing it into the page. On a live page, Render stores the control instance
 * in Application state under a GUID key and writes an img tag whose URL carries that key and a
 * generated handler page name. RenderWebImage produces the image bytes: it picks a pillar, cake or
 * curve drawing object from IClass and passes this control to its GetStream. On any exception it
 * returns a generated error picture instead, so the caller always gets a stream. Static helpers
 * supply axis label values, colours, data counts, format mapping and placeholder images.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using BrasaRio.WebControl.Class;

namespace BrasaRio.WebControl
{
/// <summary>
/// The property grid opens on "Type", and the toolbox drops the markup template shown here, with
/// {0} replaced by the tag prefix.
/// </summary>
[DefaultProperty("Type"), ToolboxData("<{0}:WebChart runat=server></{0}:WebChart>"), ToolboxBitmap(typeof(System.Drawing.Bitmap))]
public class WebChart : System.Web.UI.WebControls.WebControl
{


#region 全局变量定义

/// <summary>
/// Assigned in RenderWebImage to whichever drawing object matches IClass; it stays null until that
/// method runs.
/// </summary>
private WebImg WIg;//当前图形绘制对象
private ImgClass _IClass;//图形类型

/// <summary>
/// IWidth and IHeight setters accept only 0 to 1000000 and throw outside that range.
/// </summary>
private float _IWidth;//多个图返回宽度
private float _IHeight;//多个图返回高度
private ImgFormat _IFormat;//返回图片格式
private bool _AutoSize=true;//指定是否自动

private bool _AutoCreate=false;//是否激活自动保存
private string _SavePath="";//保存路径
private string _SaveFile="";//完整路径



private DisplayStyle _Dstyle;//是否显示多组



/// <summary>
/// GetImgNum reports this table's Count, or -1 when it was never assigned.
/// </summary>
private NoSortHashtable _ImageData;//数据集
/// <summary>
/// GetImgNum for groups counts only the first element, which must be a NoSortHashtable.
/// </summary>
private ArrayList _ImageDataGroup;//数据组

private Color _LineColor=Color.Gainsboro;//连线颜色
private Color _BackColor=Color.White;//背景颜色


private Color _ImgColor=Color.Green;//图片颜色
private Color _ImgBackColor=Color.Gainsboro;//图片背景颜色

private Color _FontColor=Color.Black;//字体颜色
private Color[] _ColorGroup;//颜色对...

private string _Title = "图形显示";//标题

#endregion


#region 柱形图变量




private string[] _GroupName;//图表名称集
private PillMass _Pm=PillMass.Middle;//图表质量


#endregion
#region 公共变量

/// <summary>
/// Field initializers run at construction, so the default foot text is the long date of the moment
/// this control instance was created.
/// </summary>
private string _Foot=System.DateTime.Now.ToLongDateString();//底注

private string _ErrTxt="";

/// <summary>
/// The setters for row count, row height, pillar width and pillar spacing accept 0 to 10000000.
/// </summary>
private float _BorderRow=10;//坐标横行数量
private float _BorderLineHeight=25;//坐标横行高度


private float _PillWidth=20; //柱子宽度
private float _PillSpace=15;//柱子间隔


private bool _TitleShow=true;//是否显示标题
private bool _FootShow=true;//是否显示底注


private Font  _TitleFont=new Font("宋体",20,FontStyle.Bold),//标题字体
              _FootFont=new Font("宋体",10,FontStyle.Regular),//底注
              _UsuallyFont=new Font("宋体",10,FontStyle.Regular),//平常的文字;
              _ValueFont=new Font("宋体",9,FontStyle.Regular);//平常的文字;

/// <summary>
/// Public size that the PieWidth and PieHeight setters keep equal to the pie dimensions; the
/// constructor seeds it.
/// </summary>
public SizeF _Sf;
#endregion
#region 饼图合K线变量
/// <summary>
/// Pie width and height setters accept 0 to 10000000, while CakePly accepts any non-negative int.
/// </summary>
private int _PieWidth=300,                                           //饼图显示的最大宽度
            _PieHeight=200,                                          //饼图显示的最大高度
  _CakePly=20;                                           //饼图显示的厚度


/// <summary>
/// ExactitudeBit accepts only 0 to 10 decimal places.
/// </summary>
protected int _ExactitudeBit=0;//精确小数点到第几位
#endregion
#region 曲线变量

/// <summary>
/// CurveWidth and CurveSize accept 0 to 10000, and CurveSpace accepts any non-negative int.
/// </summary>
private int _CurveWidth=1,//曲线宽度
            _CurveSize=1,//曲线点大小
  _CurveSpace=50;//曲线点间隔

private bool _IsCurveContent=true;//折线内容是否显示左侧内容


#endregion


/// <summary>
/// Reads the properties, which at this point return the field defaults, so _Sf starts as 300 by
/// 200.
/// </summary>
public WebChart()
{
 _Sf=new SizeF(PieWidth,PieHeight);
}



/// <summary>
/// These overrides only hide inherited members from the property grid; each passes straight through
/// to the base value.
/// </summary>
[Browsable(false)]
 public override Unit  Width
 {get { return base.Width; } set { base.Width = value; } }

[Browsable(false)]
 public override Unit Height
 {get { return base.Height; } set { base.Height = value; } }
[Browsable(false)]
public override string AccessKey 
{ 
	get { return base.AccessKey; } 
	set { base.AccessKey = value; } 
}
[Browsable(false)]
public override BorderStyle BorderStyle 
{ 
	get { return base.BorderStyle; } 
	set { base.BorderStyle = value; } 
}
[Browsable(false)]
public override Color BorderColor 
{ 
	get { return base.BorderColor; } 
	set { base.BorderColor = value; } 
}
[Browsable(false)]
public override Unit BorderWidth 
{ 
	get { return base.BorderWidth; } 
	set { base.BorderWidth = value; } 
}
[Browsable(false)]
public override string CssClass 
{ 
	get { return base.CssClass; } 
	set { base.CssClass = value; } 
}
[Browsable(false)]
public override bool EnableViewState 
{ 
	get { return base.EnableViewState; } 
	set { base.EnableViewState = value; } 
}
[Browsable(false)]
public override Color ForeColor 
{ 
	get { return base.ForeColor; } 
	set { base.ForeColor = value; } 
}
[Browsable(false)]
public override short TabIndex 
{ 
	get { return base.TabIndex; } 
	set { base.TabIndex = value; } 
}
[Browsable(false)]
public override bool Enabled 
{ 
	get { return base.Enabled; } 
	set { base.Enabled = value; } 
}
[Browsable(false)]
public override System.Web.UI.WebControls.FontInfo Font=> base.Font;



/// <summary>
/// In the designer only descriptive text is shown. At run time the page gets an img tag, and the
/// image is produced in a separate request.
/// </summary>
protected override void Render(HtmlTextWriter output)
{
	if(this.Site!=null && this.Site.DesignMode)
	{
		output.Write("<font size='2' color='navy' face='arial'>"
			+"[当前默认类型:NULL 当前默认ID:'"+this.ID+"']"
			+"<font><br/>");
		output.Write("<font size='1'  color='SeaGreen' face='arial'>"
		      +"&nbsp;WebChar是用于.net框架的web服务器控件."
		      +"</font><br>");
	}
	else
	{//输出img地址

	// Must run before the tag is written, because the GUID it returns becomes the id query value.
	string genstr=GenerateNameAndRegisterForCall();


	//下面是WebChart_image_processor

	string HandlerFileName="webchart_image_processor";
	// The counter makes the handler name vary; if GetIcount returned 3, the name would be
	// webchart_image_processor3.aspx.
	int II=WebChartStream.GetIcount();
	    HandlerFileName+=II.ToString()+".aspx";//编码不固定长度
	
	// Each rendered chart adds its handler name to this shared list, so the list grows by one
	// entry per render.
	WebChartStream.HandlerFileNameList.Add(HandlerFileName);
	

	// The img URL pairs the handler page with id=GUID so that the image request can find this
	// instance.
	output.Write("<img src='"+HandlerFileName+"?id="+genstr+"' border='0'></img></br>");
	// Dispose runs after the tag is written, but the instance stays referenced from Application
	// state under its GUID key.
	this.Dispose();
	}
}

//导出来到URI
private  string GenerateNameAndRegisterForCall()
{

		// A fresh GUID per render keeps two charts, or two renders of one chart, from sharing a
		// key.
		string name=System.Guid.NewGuid().ToString();
		// Stores the whole control, with its data and settings, application-wide. A later request
		// holding the id can retrieve it under the same "C#H#R#" prefix plus GUID.
		this.Page.Application["C#H#R#"+name]=this;

		return name;

}


//--全局面板属性-------------------------------
#region 全局面板属性定义

/// <summary>
/// ImgClass是绘制图形类型包括如下类型
/// Pillar是绘制HTML直方图(一般用于普通图形显示)
/// Cake是绘制饼状图(一般用于百分比显示)
/// </summary>
[DefaultValue(ImgClass.Pillar)]
[Category("公共图形选项")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),Description(@"图形类型 Pillar(柱形图),Cake(饼图),Curve(曲线图)")]
public ImgClass IClass{get{return _IClass;}set{_IClass=value;}}

/// <summary>
/// 建立图片宽度,超出数据的图片宽度,可以用来调整图形大小
/// </summary>
[Category("公共图形选项")]
[Description("生成后的图片宽度,如果设置了AutoSize,此选项将会失效")]
public float IWidth{get{return _IWidth;}set{if(value>=0&&value<=1000000)_IWidth=value;else throw new Exception("超出范围只能从0到1000000");}}
/// <summary>
/// 指定图片高度
/// </summary>
[Category("公共图形选项")]
[Description("生成后的图片宽度,如果设置了AutoSize,此选项将会失效")]
public float IHeight{get{return _IHeight;}set{if(value>=0&&value<=1000000)_IHeight=value;else throw new Exception("超出范围只能从0到1000000");}}
/// <summary>
/// 指定是否自动适应最大可能
/// </summary>
[Category("公共图形选项")]
[Description("指定图片大小根据数据自动生成")]
public bool AutoSize{get{return _AutoSize;}set{_AutoSize=value;} }

/// <summary>
/// 返回图片类型
/// </summary>
[Category("公共图形选项")]
[Description("指定图片保存的格式类型,只有在设置了AutoCreate,并且SavePath,SaveFile不为空时才生效")]
public ImgFormat IFormat{get{return _IFormat;}set{_IFormat=value;}}

/// <summary>
///存储路径
/// </summary>
[Category("公共图形选项")]
[Description("要保存的路径")]
public string SavePath{get{return _SavePath;}set{_SavePath=value;}}

/// <summary>
/// 存储的文件名
/// </summary>
[Category("公共图形选项")]
[Description("要保存的文件名")]
public string SaveFile{get{return _SaveFile;}set{_SaveFile=value;}}

/// <summary>
/// 是否激活自动保存
/// </summary>
[Category("公共图形选项")]
[Description("是否激活自动保存图片功能")]
public bool AutoCreate{get{return _AutoCreate;}set{_AutoCreate=value;} }


/// <summary>
/// 标题
/// </summary>
[Category("公共图形选项")]
[Description("标题")]
public string Title{get{return _Title;}set{_Title=value;}}

/// <summary>
/// 标题是否显示
/// </summary>
[Category("公共图形选项")]
[Description("标题是否显示")]
public bool TitleShow{get{return _TitleShow;}set{_TitleShow=value;}}

/// <summary>
/// 底注
/// </summary>
[Category("公共图形选项")]
[Description("底注")]
public string Foot{get{return _Foot;}set{_Foot=value;}}

/// <summary>
/// 是否底注显示
/// </summary>
[Category("公共图形选项")]
[Description("底注是否显示")]
public bool FootShow{get{return _FootShow;}set{_FootShow=value;}}


/// <summary>
/// 是否单组或多组显示
/// </summary>
[Category("公共图形选项")]
[Description("显示图片类型One(单组),Many(多组)")]
public DisplayStyle Dstyle{get{return _Dstyle;}set{_Dstyle=value;}}

/// <summary>
/// 数据详表
/// </summary>
[Browsable(false)]
	public NoSortHashtable ImageData{get{return _ImageData;}set{_ImageData=value;}}
/// <summary>
/// 数据组
/// </summary>
[Browsable(false)]
	public ArrayList ImageDataGroup{get{return _ImageDataGroup;}set{_ImageDataGroup=value;}}

/// <summary>
/// 背景颜色
/// </summary>
[Description("背景颜色")]
[Category("公共图形选项")]
public override Color BackColor{ get { return _BackColor; } set { _BackColor = value; } }


[Browsable(false)]
	/// <summary>
	/// 数据组对应颜色组
	/// </summary>
	public Color[] ColorGroup{get{return _ColorGroup;}set{_ColorGroup=value;}}

/// <summary>
/// 图片颜色
/// </summary>
[Category("公共图形选项")][Description("图片颜(前)")]
public Color ImgColor{get{return _ImgColor;}set{_ImgColor=value;}}
/// <summary>
/// 图片颜色
/// </summary>
[Category("公共图形选项")] [Description("图片颜色(后)")]
public Color ImgBackColor{get{return _ImgBackColor;}set{_ImgBackColor=value;}}
/// <summary>
/// 字体颜色
/// </summary>
[Category("公共图形选项")] [Description("字体颜色")]
public Color FontColor{get{return _FontColor;}set{_FontColor=value;}}



/// <summary>
/// 文字-标题字体-会经过最大尺寸调整
/// </summary>
[Category("公共图形选项")][Description("标题字体")]
public Font TitleFont{get{return _TitleFont;}set{_TitleFont=value;}}

/// <summary>
/// 文字-底注字体
/// </summary>
[Category("公共图形选项")][Description("底注字体")]
public Font FootFont{get{return _FootFont;}set{_FootFont=value;}}

/// <summary>
/// 文字-通常体
/// </summary>
[Category("公共图形选项")] [Description("通常字体")]
public Font UsuallyFont{get{return _UsuallyFont;}set{_UsuallyFont=value;}}

/// <summary>
/// 文字-数字体
/// </summary>
[Category("公共图形选项")] [Description("数值字体")]
public Font ValueFont{get{return _ValueFont;}set{_ValueFont=value;}}

/// <summary>
/// 连接线条颜色
/// </summary>
[Category("公共图形选项")]
[Description("底线颜色,一般用于折线和柱形图内容")]
public Color LineColor{get{return _LineColor;}set{_LineColor=value;}}
/// <summary>
/// 背景表格行数
/// </summary>
[Category("公共图形选项")]
[Description("背景表格行数,一般用于折线和柱形图内容")]
public float BorderRow{get{return _BorderRow;}set{if(value>=0&&value<=10000000)_BorderRow=value;else throw new Exception("超出范围,只能从0到10000000");}}

/// <summary>
/// 背景表格行间距
/// </summary>
[Category("公共图形选项")]
[Description("背景表格高度间距,一般用于折线和柱形图内容")]
public float BorderLineHeight{get{return _BorderLineHeight;}set{if(value>=0&&value<=10000000)_BorderLineHeight=value;else throw new Exception("超出范围,只能从0到10000000");}}

[Browsable(false)]
/// <summary>
/// 图表名称数组
/// </summary>
	public string[] GroupName{get{return _GroupName;}set{_GroupName=value;}}
/// <summary>
/// 错误显示
/// </summary>
[Category("公共图形选项")][Description("是否发生错误")]
	public  string ErrTxt{get{return _ErrTxt;}set{_ErrTxt=value;}}

#endregion
//--柱形图图画属性-------------------------------
#region 柱形图属性设置


/// <summary>
/// 显示质量
/// </summary>
[Category("柱形图选项")]
[Description("柱形图柱子质量")]
public PillMass Pm{get{return _Pm;}set{_Pm=value;}}

/// <summary>
/// 柱子宽度
/// </summary>
[Category("柱形图选项")]
[Description("柱子宽度")]
public float PillWidth{get{return _PillWidth;}set{if(value>=0&&value<=10000000)_PillWidth=value;else throw new Exception("超出范围,只能从0到10000000");}}
/// <summary>
/// 柱子间距
/// </summary>
[Category("柱形图选项")]
[Description("柱子间距")]
public float PillSpace{get{return _PillSpace;}set{if(value>=0&&value<=10000000)_PillSpace=value;else throw new Exception("超出范围,只能从0到10000000");}}


#endregion

//--饼图图画属性-------------------------------
#region 饼图属性设置

/// <summary>
/// 扇形长度
/// </summary>
[Category("饼图选项")]
[Description("扇形长度")]
public int PieWidth{get{return _PieWidth;}set{if(value>=0&&value<=10000000){_PieWidth=value;_Sf.Width=_PieWidth;}else throw new Exception("超出范围,只能从0到10000000");}}
/// <summary>
/// 扇形宽度
/// </summary>
[Category("饼图选项")]
[Description("扇形宽度")]
public int PieHeight{get{return _PieHeight;}set{if(value>=0&&value<=10000000){_PieHeight=value;_Sf.Height=_PieHeight;}else throw new Exception("超出范围,只能从0到10000000");}}
/// <summary>
/// 饼图厚度
/// </summary>
[Category("饼图选项")]
[Description("饼图厚度")]
public int CakePly{get{return _CakePly;}set{if(value>=0&&value<=Int32.MaxValue){_CakePly=value;}else throw new Exception("超出范围,只能从0到2147483647");}}


/// <summary>
/// 小数到几小数点
/// </summary>
[Category("饼图选项")]
[Description("精确到小数点后位数")]
public int ExactitudeBit{get{return _ExactitudeBit;}set{if(value>=0&&value<=10){_ExactitudeBit=value;}else throw new Exception("超出范围,只能从0到10");}}



#endregion
//--曲线图图画属性-------------------------------
#region 曲线图属性设置



/// <summary>
/// 曲线宽度
/// </summary>
[Category("折线选项")]
[Description("折线粗细")]
public int CurveWidth{get{return _CurveWidth;}set{if(value>=0&&value<=10000){_CurveWidth=value;}else throw new Exception("超出范围,只能从0到10000");}}

/// <summary>
/// 曲线点大小
/// </summary>
[Category("折线选项")]
[Description("点大小")]
public int CurveSize{get{return _CurveSize;}set{if(value>=0&&value<=10000){_CurveSize=value;}else throw new Exception("超出范围,只能从0到10000");}}


/// <summary>
/// 曲线点间距
/// </summary>
[Category("折线选项")]
[Description("点间距")]
public int CurveSpace{get{return _CurveSpace;}set{if(value>=0&&value<=Int32.MaxValue){_CurveSpace=value;}else throw new Exception("超出范围,只能从0到2147483647");}}


/// <summary>
/// 是是否显示详细数据
/// </summary>
[Category("折线选项")]
[Description("是否显示详细数据内容")]
public bool IsCurveContent{get{return _IsCurveContent;}set{_IsCurveContent=value;}}

#endregion



//整个对象的调用
internal MemoryStream RenderWebImage()
{
	   // Every path through this method returns a stream: a drawn chart, a "no type" picture, or
	   // an error picture from the catch block.
	   MemoryStream Ms;
  		string es;
	try{

		// Each chart type gets a new drawing object, which receives this control and reads its
		// properties and data to build the stream.
		switch(_IClass)
		{
		case ImgClass.Pillar:
			WIg=new WebImgPillar();
			Ms=WIg.GetStream(this);
			break;
		case ImgClass.Cake:
			 WIg=new WebImgCake();
			Ms=WIg.GetStream(this);
			break;
		case ImgClass.Curve:
			 WIg=new WebImgCurve();
			Ms=WIg.GetStream(this);
			break;


		// Reached only when IClass holds a value outside the three listed types.
		default:
			Ms=GetError(_IFormat,"没有选择图形类型!");
			break;
		}
		//自动保存图片
		if(_AutoCreate && _SavePath!="" && _SaveFile!="")
			File.WriteAllBytes(Path.Combine(_SavePath,_SaveFile),Ms.ToArray());
		// Before this return, when AutoCreate is on and both SavePath and SaveFile are non-empty,
		// the bytes were written to the combined path. A write failure lands in the catch block.
		return Ms;
	}
	catch(Exception ex)
	{
		// A non-empty ErrTxt takes precedence over the exception message, so a custom text hides
		// the real cause in the picture.
		es="";
		if(_ErrTxt!="")
		{
			es=_ErrTxt;
		}
		else
		{
		    es=ex.Message;
		}
		Ms=GetError(_IFormat,es);
		return Ms;
	
	}



}
	//---静态函数数据字典和Class中静态函数
	/// <summary>
	/// 获得左表格数据
	/// 系数：就是需要生成的结果数列
	/// </summary>
	/// <param name="MaxData">获得基本数据</param>
	/// <param name="cont">系数，需要返回的数据数量</param>
	/// <returns></returns>
	public static float[] LeftLabeData(float MaxData,int cont)
	{
		// Produces evenly spaced values ending at MaxData; MaxData 100 and cont 4 give 25, 50, 75,
		// 100. When cont is 0 the array is empty, and a negative cont throws.
		float[] Num=new float[cont];
		for(int i=0;i<Num.Length;i++)
		{
			// MaxData is a float, so the division is floating point even though cont is an int.
			Num[i]=MaxData/cont*(i+1);
		}
		
		return Num;
	}

	/// <summary>
	/// 获得对应颜色
	/// </summary>
	/// <param name="i"></param>
	/// <returns></returns>
	public static Color[] GetColor(int i)
	{


		// Creates a throwaway cake drawer only to reach its colour generator for i entries.
		return new WebImgCake().GetColorRnd(i);
	}

	/// <summary>
	/// 获得数据集的数量
	/// </summary>
	/// <param name="He"></param>
	/// <returns></returns>
	public static int GetImgNum(NoSortHashtable He)
	{
		// Returns -1 rather than 0 for null, so callers can tell missing data apart from an empty
		// table.
		if(He!=null){return He.Count;}else{return -1;}
	}
	/// <summary>
	/// 获得多维数据的数量
	/// </summary>
	/// <param name="He"></param>
	/// <returns></returns>
	public static int GetImgNum(System.Collections.ArrayList He)
	{
		// An empty list throws on He[0], and a first element that is not a NoSortHashtable throws
		// on the cast; a null first element gives -1.
		if(He!=null){return GetImgNum((NoSortHashtable)He[0]);}else{return -1;}
	}



	/// <summary>
	/// 枚举类型返回
	/// </summary>
	/// <param name="IFt"></param>
	/// <returns></returns>
	public static System.Drawing.Imaging.ImageFormat GetImg(ImgFormat IFt)
	{
		// Maps the control's own format enum to the System.Drawing one, and anything unmatched
		// falls back to Bmp.
		System.Drawing.Imaging.ImageFormat iFormat;
		switch(IFt)
		{
			case ImgFormat.Bmp:
			iFormat=System.Drawing.Imaging.ImageFormat.Bmp;
			break;
			case ImgFormat.Gif:
			iFormat=System.Drawing.Imaging.ImageFormat.Gif;
			break;
			case ImgFormat.Jpeg:
			iFormat=System.Drawing.Imaging.ImageFormat.Jpeg;
			break;
			case ImgFormat.Png:
			iFormat=System.Drawing.Imaging.ImageFormat.Png;
			break;
			default:
			iFormat=System.Drawing.Imaging.ImageFormat.Bmp; 
			break;
		}
		return iFormat;
	}

	/// <summary>
	/// Returns a contrasting colour: Red unless the input already equals Color.Red, then Black.
	/// Color equality also compares how the colour was created, so an ARGB-built red still gets Red
	/// back.
	/// </summary>
	public static Color GetFuColor(Color cr)
	{
		if(cr!=Color.Red){return Color.Red;}else{return Color.Black;}
	}
	


	/// <summary>
	/// 得到错误Stream
	/// </summary>
	/// <param name="IFormat"></param>
	/// <param name="str"></param>
	/// <returns></returns>
    internal static MemoryStream GetError(ImgFormat IFormat,string str)
	{
		//实例化对象
		Bitmap bmp = new Bitmap(800,50);
		// Draws the message in bold red at (0,10) on an 800 by 50 white canvas; an empty message
		// yields a blank white image.
		Graphics g = Graphics.FromImage(bmp);
		//定义一个brush
		g.Clear(Color.White);
		Brush b1= new SolidBrush(Color.Red);
		//用指定的笔 和 宽高 绘制
		if(str!="")
		{
			using(Font f=new Font("宋体",10,FontStyle.Bold))
				g.DrawString(str,f,b1,new System.Drawing.Point(0,10));
		}
		// After Save the stream position sits at its end, so callers must rewind before reading;
		// ToArray, as used in RenderWebImage, does not depend on position.
		MemoryStream ms1 = new MemoryStream();
		bmp.Save(ms1,GetImg(IFormat));

		bmp.Dispose();
		g.Dispose();
		b1.Dispose();
		return ms1;
	}

	/// <summary>
	/// Placeholder for charts without data: a fixed green message on a 300 by 100 white canvas,
	/// saved in the requested format.
	/// </summary>
	public static MemoryStream GetNULL(ImgFormat IFormat)
	{
		//实例化对象
		Bitmap bmp = new Bitmap(300,100);
		Graphics g = Graphics.FromImage(bmp);
		//定义一个brush
		g.Clear(Color.White);
		Brush b1= new SolidBrush(Color.Green);
		//用指定的笔 和 宽高 绘制
		using(Font f=new Font("宋体",10,FontStyle.Bold))
			g.DrawString("无任何数据!",f,b1,new System.Drawing.Point(0,10));
	 
		// As in GetError, the returned stream is left positioned after the written image.
		MemoryStream ms1 = new MemoryStream();
		bmp.Save(ms1,GetImg(IFormat));

		bmp.Dispose();
		g.Dispose();
		b1.Dispose();
		return ms1;
	
	}




}
}
