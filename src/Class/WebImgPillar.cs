/*
 * Draws a bar chart into an image stream, either one series or several groups side by side.
 * GetImgParameter copies every setting from the chart parameters into the shared protected fields,
 * measures text on a throwaway graphics surface, and returns a DoImgPillar with the image size,
 * title and foot sizes, axis labels and a pixels-per-unit rate. GetStream must run it before
 * drawing, because the fields it sets (and the widened bar gap) drive every coordinate. Drawing
 * then goes title, left axis labels, foot, gridlines, bars with values and labels, group
 * separators and names, a color legend for grouped data, and finally encoding into a MemoryStream.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Collections;
using BrasaRio.WebControl.Data;
using System.IO;

namespace BrasaRio.WebControl.Class
{
    /// <summary>
    /// 柱状图类
    /// </summary>
    public class WebImgPillar : WebImg
    {
        #region 构造函数
        /// <summary>
        /// Any data given here is replaced by GetImgParameter, which takes the collection for the
        /// chosen display style from the chart parameters.
        /// </summary>
        public WebImgPillar()
        { }
        public WebImgPillar(NoSortHashtable ImageData)
            : base(ImageData)
        { }
        public WebImgPillar(ArrayList ImageDataGroup)
            : base(ImageDataGroup)
        { }
        #endregion
        #region 变量
        /// <summary>
        /// Number of grid rows; used both as a count of horizontal lines and as the divisor that
        /// turns the largest value into a per-row step.
        /// </summary>
        protected float _BorderRow;
        /// <summary>
        /// Pixel height of one grid row.
        /// </summary>
        protected float _BorderLineHeight;
        /// <summary>
        /// Pixel width of each bar.
        /// </summary>
        protected float _PillWidth;
        /// <summary>
        /// Pixel gap placed before each bar; GetImgParameter may enlarge it to fit key labels.
        /// </summary>
        protected float _PillSpace;
        protected Color _LineColor;
        protected Color _ImgBackColor;
        /// <summary>
        /// Chooses the bar fill: solid for Common, and a diagonal gradient to _ImgBackColor for
        /// Middle and every other value.
        /// </summary>
        protected PillMass _Pm;
        /// <summary>
        /// One name per group in grouped mode, indexed by group position; GetStream reads one entry
        /// for each group.
        /// </summary>
        string[] _GroupName;
        #endregion

        #region 抽象类实现
        public override DoImgBase GetImgParameter(WebChart Wt)
        {
            #region 参数填充
            // Only the collection for the chosen style is replaced; any other style leaves both
            // fields as they were.
            _Dstyle = Wt.Dstyle;
            switch (_Dstyle)
            {
                case DisplayStyle.One:
                    _ImageData = Wt.ImageData;
                    WebChart.GetImgNum(Wt.ImageData);
                    break;
                case DisplayStyle.Many:
                    _ImageDataGroup = Wt.ImageDataGroup;
                    WebChart.GetImgNum(Wt.ImageDataGroup);
                    break;
            }
            _ColorGroup = Wt.ColorGroup;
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
            //独特性填充
            _ImgColor = Wt.ImgColor;
            _ImgBackColor = Wt.ImgBackColor;
            _BackColor = Wt.BackColor;
            _TitleShow = Wt.TitleShow;
            _FootShow = Wt.FootShow;
            _FontColor = Wt.FontColor;
            _LineColor = Wt.LineColor;
            _BorderRow = Wt.BorderRow;
            _BorderLineHeight = Wt.BorderLineHeight;
            _PillWidth = Wt.PillWidth;
            _PillSpace = Wt.PillSpace;
            _Pm = Wt.Pm;
            _GroupName = Wt.GroupName;
            //字体选择
            _TitleFont = Wt.TitleFont;
            _FootFont = Wt.FootFont;
            _UsuallyFont = Wt.UsuallyFont;
            _ValueFont = Wt.ValueFont;
            #endregion
            #region 柱状图计算
            // Layout results handed to GetStream; all its sizes start at 0.
            DoImgPillar doImgSum = new DoImgPillar();
            //当前图像的Img的宽和高
            float _IWidthSum = 0f;
            float _IHeightSum = 0f;

            SizeF sltsize = new SizeF();
            // A 1x1 bitmap exists only to obtain a Graphics for MeasureString; both are disposed
            // before returning.
            Bitmap bm = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(bm);
            #region 差位图
            switch (_Dstyle)
            {
                case DisplayStyle.One:
                    //列对象中绝对值最大数
                    doImgSum.HighMax = GetMaxData(_ImageData);
                    //集合中最大的列对象键名
                    string maxkwidth = GetString(GetMaxWidthK(_ImageData));
                    //集合中最大的列对象键名的长度
                    float MaxKWidth = g.MeasureString(maxkwidth, _ValueFont).Width;
                    if (MaxKWidth > _PillWidth + _PillSpace)
                    {
                        _PillSpace = MaxKWidth - _PillWidth;
                    }
                    // Plot width in single mode: one bar plus gap per entry.
                    _IWidthSum += (_PillWidth + _PillSpace) * _ImageData.Count;
                    break;
                case DisplayStyle.Many:
                    doImgSum.HighMax = GetMaxData(_ImageDataGroup);
                    // Every entry gets a bar plus gap, and each group adds two bar widths of
                    // separation: 2 groups of 3 with bar 20 and gap 10 give 30*6 + 20*2*2 = 260.
                    _IWidthSum += (_PillWidth + _PillSpace) * GetMaxNum(_ImageDataGroup) + _PillWidth * 2 * _ImageDataGroup.Count;
                    // Reserves one text line per entry of the largest group for the legend drawn
                    // below the chart: line height 15 and a largest group of 4 reserve 60.
                    sltsize = g.MeasureString("测试", _UsuallyFont);
                    int glbs = GetMaxLength(_ImageDataGroup);
                    if (doImgSum.ExpansionHeight < sltsize.Height * glbs)
                    {
                        doImgSum.ExpansionHeight = sltsize.Height * glbs;
                    }
                    _IHeightSum += doImgSum.ExpansionHeight;
                    break;
            }

            #endregion
            //计算左侧对象
            doImgSum.LeftData = WebChart.LeftLabeData(doImgSum.HighMax, Convert.ToInt32(_BorderRow));
            //判断是否加入title的二维规划
            if (_Title != string.Empty && _TitleShow == true)
            {
                // Title height plus Bigjianju is reserved at the top. THeight also becomes the y
                // offset where the grid starts, so with no title the grid begins at the top edge.
                sltsize = g.MeasureString(_Title, _TitleFont);
                doImgSum.TWidth = sltsize.Width;
                doImgSum.THeight = sltsize.Height + Bigjianju;
                _IHeightSum += doImgSum.THeight;
            }
            if (_Foot != string.Empty && _FootShow == true)
            {
                // Foot height plus Bigjianju is reserved at the bottom; FWidth is later used to
                // right-align the foot.
                sltsize = g.MeasureString(_Foot, _FootFont);
                doImgSum.FWidth = sltsize.Width;
                doImgSum.FHeight = sltsize.Height + Bigjianju;
                _IHeightSum += doImgSum.FHeight;
            }
            // The longest formatted axis value sets the label column width, and the grid starts at
            // that x.
            string strle = GetMaxNum(doImgSum.LeftData);
            sltsize = g.MeasureString(strle, _UsuallyFont);
            doImgSum.LeftWidth = sltsize.Width;
            // Adds the label column, one more gap and Middlejianju to the plot width.
            _IWidthSum += sltsize.Width + _PillSpace + Middlejianju;
            // A wider title replaces the whole width rather than adding to it: a title width of
            // 300 with gap 10 gives 320.
            if (doImgSum.TWidth > _IWidthSum)
                _IWidthSum = doImgSum.TWidth + _PillSpace + Middlejianju;
            if (doImgSum.FWidth > _IWidthSum)
                _IWidthSum = doImgSum.FWidth + _PillSpace + Middlejianju;
            // One extra row of height leaves room for the bottom labels: row 30, 5 rows and
            // Bigjianju 20 give 30*6 + 20 = 200.
            doImgSum.BodyHeight = _BorderLineHeight * (_BorderRow + 1f) + Bigjianju;
            _IHeightSum += doImgSum.BodyHeight;
            if (_AutoSize == false)
            {
                // With auto size off, the caller's size is used as is, whether or not the content
                // fits.
                doImgSum.IWidth = _IWidth;
                doImgSum.IHeight = _IHeight;
            }
            else
            {
                doImgSum.IWidth = _IWidthSum;
                doImgSum.IHeight = _IHeightSum;
            }
            // Pixels per data unit, equal to row height divided by units per row: row 30, max 100
            // and 5 rows give 30 / 20 = 1.5. A zero max gives an infinite rate, which is why
            // GetStream stops on a zero max before drawing.
            doImgSum.HeightRate = _BorderLineHeight / (doImgSum.HighMax / _BorderRow);

            g.Dispose();
            bm.Dispose();
            return doImgSum;
            #endregion
        }
        /// <summary>
        /// 判断数据是否足够
        /// </summary>
        public override bool IsFill(WebChart Wt)
        {
            // Only checks that the collection for the style is non-null, so an empty one passes;
            // any other style returns false.
            bool isboo = false;
            switch (Wt.Dstyle)
            {
                case DisplayStyle.One:
                    if (Wt.ImageData != null)
                        isboo = true;
                    break;
                case DisplayStyle.Many:
                    if (Wt.ImageDataGroup != null)
                        isboo = true;
                    break;
            }
            return isboo;
        }
        /// <summary>
        /// 画图函数
        /// </summary>
        /// <param name="Wt">参数</param>
        /// <returns>返回memory图形流</returns>
        public override MemoryStream GetStream(WebChart Wt)
        {

            // Missing data yields WebChart.GetNULL's stream for the requested format instead of a
            // chart.
            if (IsFill(Wt) == false)
                return WebChart.GetNULL(Wt.IFormat);
            DoImgPillar doImgSum = (DoImgPillar)GetImgParameter(Wt);
            if (doImgSum == null)
                return WebChart.GetNULL(_IFormat);
            //图片列对象中的最大值
            float maxi = 0f;
            // Recomputes the largest magnitude from the parameters; all zeros return the empty
            // image so the infinite rate is never used.
            switch (Wt.Dstyle)
            {
                case DisplayStyle.One:
                    maxi = GetMaxData(Wt.ImageData);
                    break;
                case DisplayStyle.Many:
                    maxi = GetMaxData(Wt.ImageDataGroup);
                    break;
            }
            if (maxi == 0)
                return WebChart.GetNULL(_IFormat);
            // Image size is rounded to whole pixels by Convert.ToInt32.
            Bitmap graph = new Bitmap(Convert.ToInt32(doImgSum.IWidth), Convert.ToInt32(doImgSum.IHeight));
            Graphics g = Graphics.FromImage(graph);
            g.Clear(_BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            SolidBrush brush = new SolidBrush(_FontColor);
            //写标题
            if (_Title != string.Empty && _TitleShow == true)
            {
                // Draws the title first in light gray, offset 2 pixels right and down, then again
                // in the font color on top as a shadow.
                SolidBrush brushtile = new SolidBrush(Color.Gainsboro);
                g.DrawString(_Title, _TitleFont, brushtile, new PointF(doImgSum.IWidth / 2f - doImgSum.TWidth / 2f + 2, 7f));
                g.DrawString(_Title, _TitleFont, brush, new PointF(doImgSum.IWidth / 2f - doImgSum.TWidth / 2f, 5f));
                brushtile.Dispose();
            }
            if (doImgSum.LeftData != null)
            {

                //循环创建左侧文字,起始为0时候的值为最低一级的值
                for (int i = 0; i < doImgSum.LeftData.Length; i++)
                {
                    // Reverses the index so the last LeftData value sits on the top gridline. Each
                    // label is right-aligned to LeftWidth and centered vertically on y = THeight +
                    // i * row height.
                    int cishu = doImgSum.LeftData.Length - 1 - i;
                    SizeF strsize = g.MeasureString(doImgSum.LeftData[cishu].ToString(), _UsuallyFont);
                    g.DrawString(doImgSum.LeftData[cishu].ToString(), _UsuallyFont, brush, new PointF(doImgSum.LeftWidth - strsize.Width, doImgSum.THeight + i * _BorderLineHeight - strsize.Height / 2));
                }
                SizeF strsizw = g.MeasureString("0", _UsuallyFont);
                // The zero label goes one row below the last LeftData label.
                g.DrawString("0", _UsuallyFont, brush, new PointF(doImgSum.LeftWidth - strsizw.Width, doImgSum.THeight + doImgSum.LeftData.Length * _BorderLineHeight - strsizw.Height / 2));
            }
            //迎来显示信息脚
            if (_Foot != string.Empty && _FootShow == true)
            {
                // The foot sits at the bottom right, Middlejianju in from the edge.
                g.DrawString(_Foot, _FootFont, brush, new PointF(doImgSum.IWidth - doImgSum.FWidth - Middlejianju, doImgSum.IHeight - doImgSum.FHeight));
            }
            Pen pensolid = new Pen(_LineColor);
            Point doposit = new Point(0, 0);
            // Uses the same width formula as GetImgParameter, so the grid spans exactly the bars.
            float plotWidth = 0f;
            switch (Wt.Dstyle)
            {
                case DisplayStyle.One:
                    plotWidth = (_PillWidth + _PillSpace) * _ImageData.Count;
                    break;
                case DisplayStyle.Many:
                    plotWidth = (_PillWidth + _PillSpace) * GetMaxNum(_ImageDataGroup) + _PillWidth * 2 * _ImageDataGroup.Count;
                    break;
            }
            // Draws the top edge and inner horizontal lines for rows 0 to _BorderRow - 1.
            for (int i = 0; i < _BorderRow; i++)
            {
                doposit = new Point(Convert.ToInt32(doImgSum.LeftWidth), Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * i));
                g.DrawLine(pensolid, doposit, new Point(Convert.ToInt32(doImgSum.LeftWidth + plotWidth), Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * i)));
            }
            // Baseline at row _BorderRow, which every bar rests on.
            g.DrawLine(pensolid, new Point(Convert.ToInt32(doImgSum.LeftWidth), Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * _BorderRow)), new Point(Convert.ToInt32(doImgSum.LeftWidth + plotWidth), Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * _BorderRow)));
            // Left and right borders of the plot area.
            g.DrawLine(pensolid, new Point(Convert.ToInt32(doImgSum.LeftWidth), Convert.ToInt32(doImgSum.THeight)), new Point(Convert.ToInt32(doImgSum.LeftWidth), Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * _BorderRow)));
            g.DrawLine(pensolid, new Point(Convert.ToInt32(doImgSum.LeftWidth + plotWidth), Convert.ToInt32(doImgSum.THeight)), new Point(Convert.ToInt32(doImgSum.LeftWidth + plotWidth), Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * _BorderRow)));

            Brush brushpillar = null;

            // Sized to the largest group; in single-series mode the group list is empty, giving 0.
            int colorcont = GetMaxLength(_ImageDataGroup);
            // Colors are indexed by a bar's position within its group, so the same position in
            // every group shares a color, matching the legend.
            Color[] ColorGou = new Color[colorcont];
            switch (_Dstyle)
            {
                case DisplayStyle.One:
                    // Bar x is LeftWidth + gap*(i+1) + width*i, so a gap precedes every bar:
                    // LeftWidth 40, gap 10, width 20 and i = 2 give 110. Height is the value's
                    // magnitude times the rate, and y is the baseline minus that height, so
                    // negative values also rise upward.
                    Rectangle[] Rcrr = new Rectangle[_ImageData.Count];
                    for (int i = 0; i < Rcrr.Length; i++)
                    {
                        SizeF slt = new SizeF(_PillWidth, Math.Abs(Convert.ToSingle(_ImageData.GetValue(i))) * doImgSum.HeightRate);

                        Rcrr[i].X = Convert.ToInt32(doImgSum.LeftWidth + _PillSpace * (i + 1) + _PillWidth * i);
                        Rcrr[i].Y = Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * _BorderRow - slt.Height);
                        if (slt.Width < 0)
                            slt.Width = 1f;
                        // A minimum height of 1 pixel keeps zero values visible.
                        if (slt.Height < 1f)
                            slt.Height = 1f;
                        Rcrr[i].Width = Convert.ToInt32(slt.Width);
                        Rcrr[i].Height = Convert.ToInt32(slt.Height);

                    }
                    for (int i = 0; i < Rcrr.Length; i++)
                    {

                        switch (_Pm)
                        {
                            case PillMass.Common:
                                // Negative values use the color WebChart.GetFuColor derives from
                                // the bar color, so sign shows only through color.
                                if (Convert.ToSingle(_ImageData.GetValue(i)) < 0)
                                    brushpillar = new SolidBrush(WebChart.GetFuColor(_ImgColor));
                                else
                                    brushpillar = new SolidBrush(_ImgColor);
                                break;
                            case PillMass.Middle:
                                // The gradient runs diagonally across this bar's own rectangle,
                                // from the bar color to _ImgBackColor.
                                if (Convert.ToSingle(_ImageData.GetValue(i)) < 0)
                                    brushpillar = new LinearGradientBrush(Rcrr[i], WebChart.GetFuColor(_ImgColor), _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                                else
                                    brushpillar = new LinearGradientBrush(Rcrr[i], _ImgColor, _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                                break;
                            default:
                                #region 背景颜色为渐变色
                                if (Convert.ToSingle(_ImageData.GetValue(i)) < 0)
                                    brushpillar = new LinearGradientBrush(Rcrr[i], WebChart.GetFuColor(_ImgColor), _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                                else
                                    brushpillar = new LinearGradientBrush(Rcrr[i], _ImgColor, _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                                #endregion
                                break;
                        }


                        // Outline, then fill, with a new brush per bar that is disposed right
                        // after use.
                        using (Pen border = new Pen(brush)) g.DrawRectangle(border, Rcrr[i]);
                        g.FillRectangle(brushpillar, Rcrr[i]);
                        brushpillar.Dispose();
                        SizeF strsize = g.MeasureString(_ImageData.GetValue(i).ToString(), _ValueFont);
                        // The value text sits just above the bar's top-left corner.
                        g.DrawString(_ImageData.GetValue(i).ToString(), _ValueFont, brush, new PointF(Rcrr[i].X, Rcrr[i].Y - strsize.Height));

                        //写底部文字
                        string keyName = _ImageData.GetKey(i).ToString();
                        SizeF keySize = g.MeasureString(keyName, _ValueFont);
                        float keyX = 0;
                        #region 实现当长度大于列对象的宽度时候写文字的方式
                        // Both branches put the label's center under the bar's center: bar at 110,
                        // width 20 and a label of width 30 give 105.
                        if (keySize.Width < _PillWidth)
                        {
                            keyX = Rcrr[i].X + (_PillWidth - keySize.Width) / 2f;
                        }
                        else
                        {
                            keyX = Rcrr[i].X - (keySize.Width - _PillWidth) / 2f;
                        }
                        #endregion
                        // Labels go Smalljianju below the baseline.
                        g.DrawString(keyName, _ValueFont, brush, new PointF(keyX, doImgSum.THeight + _BorderLineHeight * _BorderRow + Smalljianju));

                    }
                    break;
                case DisplayStyle.Many:
                    // One rectangle per entry across all groups; cntg is a running index over
                    // every bar.
                    int Countos = GetMaxNum(_ImageDataGroup);
                    SizeF delsize = new SizeF(0f, 0f);
                    Rectangle[] Rcrs = new Rectangle[Countos];
                    int cntg = 0;
                    for (int i = 0; i < _ImageDataGroup.Count; i++)
                    {
                        NoSortHashtable cshet = (NoSortHashtable)_ImageDataGroup[i];
                        for (int j = 0; j < cshet.Count; j++)
                        {
                            SizeF slt = new SizeF(_PillWidth, Math.Abs(Convert.ToSingle(cshet.GetValue(j))) * doImgSum.HeightRate);
                            // Adds two bar widths per group up to and including the current one,
                            // so even the first group is offset: LeftWidth 40, gap 10, width 20,
                            // group 1 and cntg 3 give 40 + 40 + 60 + 80 = 220.
                            Rcrs[cntg].X = Convert.ToInt32(doImgSum.LeftWidth + _PillSpace * (cntg + 1) + _PillWidth * cntg + _PillWidth * 2 * (i + 1));
                            Rcrs[cntg].Y = Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * _BorderRow - slt.Height);
                            Rcrs[cntg].Width = Convert.ToInt32(slt.Width);
                            Rcrs[cntg].Height = Convert.ToInt32(slt.Height);
                            // Sizes that round to 0 are raised to 1 pixel.
                            if (Rcrs[cntg].Width == 0)
                                Rcrs[cntg].Width = 1;
                            if (Rcrs[cntg].Height == 0)
                                Rcrs[cntg].Height = 1;

                            cntg++;
                        }
                    }

                    //给列对象选择颜色
                    if (_ColorGroup != null)
                    {
                        if (_ColorGroup.Length == colorcont)
                            ColorGou = _ColorGroup;
                        else
                        {
                            GetColorBrushRnd(ref ColorGou, _ColorGroup);
                        }
                    }
                    else
                    {
                        // Without supplied colors, one random color is made per bar in total,
                        // though only positions within a group are read.
                        ColorGou = GetColorRnd(cntg);
                    }

                    // Resets the counter so the drawing pass meets the rectangles in the same
                    // order they were built.
                    cntg = 0;//计数器
                    for (int i = 0; i < _ImageDataGroup.Count; i++)
                    {
                        NoSortHashtable cshet = (NoSortHashtable)_ImageDataGroup[i];
                        for (int j = 0; j < cshet.Count; j++)
                        {
                            switch (_Pm)
                            {
                                case PillMass.Common:
                                    if (Convert.ToSingle(cshet.GetValue(j)) < 0)
                                        brushpillar = new SolidBrush(WebChart.GetFuColor(ColorGou[j]));
                                    else
                                        brushpillar = new SolidBrush(ColorGou[j]);
                                    break;
                                case PillMass.Middle:
                                    if (Convert.ToSingle(cshet.GetValue(j)) < 0)
                                        brushpillar = new LinearGradientBrush(Rcrs[cntg], WebChart.GetFuColor(ColorGou[j]), _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                                    else
                                        brushpillar = new LinearGradientBrush(Rcrs[cntg], ColorGou[j], _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                                    break;
                                default:
                                    #region 背景颜色为渐变色
                                    if (Convert.ToSingle(cshet.GetValue(j)) < 0)
                                        brushpillar = new LinearGradientBrush(Rcrs[cntg], WebChart.GetFuColor(ColorGou[j]), _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                                    else
                                        brushpillar = new LinearGradientBrush(Rcrs[cntg], ColorGou[j], _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                                    #endregion
                                    break;
                            }


                            using (Pen border = new Pen(brush)) g.DrawRectangle(border, Rcrs[cntg]);
                            g.FillRectangle(brushpillar, Rcrs[cntg]);
                            brushpillar.Dispose();
                            SizeF strsize = g.MeasureString(cshet.GetValue(j).ToString(), _ValueFont);
                            g.DrawString(cshet.GetValue(j).ToString(), _ValueFont, brush, new PointF(Rcrs[cntg].X, Rcrs[cntg].Y - strsize.Height));
                            cntg++;
                        }
                        // A dash-dot separator is drawn before every group after the first. Its x
                        // is the current group's bar-plus-gap span times i, plus two bar widths
                        // per earlier group, plus one more bar and gap.
                        Pen clnie = new Pen(_LineColor, 1f);
                        if (i > 0 && i < _ImageDataGroup.Count)
                        {
                            clnie.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                            g.DrawLine(clnie, new Point(Convert.ToInt32(doImgSum.LeftWidth + (_PillSpace + _PillWidth) * cshet.Count * i + _PillWidth * 2 * i + (_PillWidth + _PillSpace)), Convert.ToInt32(doImgSum.THeight)), new Point(Convert.ToInt32(doImgSum.LeftWidth + (_PillSpace + _PillWidth) * cshet.Count * i + _PillWidth * 2 * i + (_PillWidth + _PillSpace)), Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * _BorderRow)));
                        }
                        #region 在底部写入分销的文本
                        // The group name is centered under the group's span and placed at the same
                        // height as the single-mode labels.
                        delsize = g.MeasureString(_GroupName[i], _ValueFont);
                        PointF delpint = new PointF(doImgSum.LeftWidth + (_PillSpace + _PillWidth) * cshet.Count * i + _PillWidth * 2 * i, doImgSum.THeight + _BorderLineHeight * _BorderRow + Smalljianju);
                        delpint.X += (_PillWidth + _PillSpace) * cshet.Count / 2f - delsize.Width / 2f;
                        g.DrawString(_GroupName[i].ToString(), _ValueFont, brush, delpint);
                        #endregion
                        clnie.Dispose();


                    }
                    break;
            }
            //循环最低图形分类说明



            #region 写集合组图形描述,暂时只支持二维柱状图
            if (_Dstyle == DisplayStyle.Many)
            {
                // The legend uses the first group's keys and the position colors, with one line
                // per key below the chart in the space reserved by ExpansionHeight.
                NoSortHashtable firstGroup = (NoSortHashtable)_ImageDataGroup[0];
                //写第几列集合的键说明
                for (int i = 0; i < firstGroup.Count; i++)
                {
                    //key说明文字
                    string nameki = firstGroup.GetKey(i).ToString();
                    SizeF namekisize = g.MeasureString(nameki, _UsuallyFont);
                    // A square swatch whose side is the font size, 2 * Bigjianju below the
                    // baseline and one key-text height lower per line.
                    Rectangle Rcrug = new Rectangle(Convert.ToInt32(doImgSum.LeftWidth), Convert.ToInt32(doImgSum.THeight + _BorderLineHeight * _BorderRow + Bigjianju * 2 + namekisize.Height * i), Convert.ToInt32(_UsuallyFont.Size), Convert.ToInt32(_UsuallyFont.Size));
                    switch (_Pm)
                    {
                        case PillMass.Common:
                            brushpillar = new SolidBrush(ColorGou[i]);
                            break;
                        case PillMass.Middle:
                            brushpillar = new LinearGradientBrush(Rcrug, ColorGou[i], _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                            break;
                        default:
                            #region 背景颜色为渐变色
                            brushpillar = new LinearGradientBrush(Rcrug, ColorGou[i], _ImgBackColor, LinearGradientMode.ForwardDiagonal);
                            #endregion
                            break;
                    }
                    using (Pen border = new Pen(brush)) g.DrawRectangle(border, Rcrug);
                    g.FillRectangle(brushpillar, Rcrug);
                    brushpillar.Dispose();
                    // The text starts Bigjianju to the right of the swatch's left edge.
                    g.DrawString(nameki, _UsuallyFont, brush, new PointF(Rcrug.X + Bigjianju, doImgSum.THeight + _BorderLineHeight * _BorderRow + Bigjianju * 2 + namekisize.Height * i));

                }
            }
            #endregion
            #region 输出图片流

            // The image is encoded in the format WebChart.GetImg maps from _IFormat. Save leaves
            // the stream position after the written data, so a reader must rewind it or use
            // ToArray.
            MemoryStream ms = new MemoryStream();
            graph.Save(ms, WebChart.GetImg(_IFormat));
            graph.Dispose();
            g.Dispose();
            brush.Dispose();
            pensolid.Dispose();
            return ms;

            #endregion

        }
        #endregion
    }
}
