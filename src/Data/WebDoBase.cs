using System.Drawing;

namespace BrasaRio.WebControl.Data
{
    /// <summary>
    /// 基础实体类
    /// </summary>
    public abstract class DoImgBase
    {
        /// <summary>
        /// 图片的宽度
        /// </summary>
        private float _IWidth;
        /// <summary>
        /// 图片的高度
        /// </summary>
        private float _IHeight;
        /// <summary>
        /// 题头的宽
        /// </summary>
        private float _TWidth;
        /// <summary>
        /// 题头的高
        /// </summary>
        private float _THeight;
        /// <summary>
        /// 列对象的绝对值的最大值
        /// </summary>
        private float _HighMax;
        /// <summary>
        /// 签注的宽
        /// </summary>
        private float _FWidth;
        /// <summary>
        /// 签注的高
        /// </summary>
        private float _FHeight;
        /// <summary>
        /// 矩形的高
        /// </summary>
        private float _BodyHeight;

        /// <summary>
        /// 图片的宽度
        /// </summary>

        public float IWidth
        {
            // Final image width in pixels; GetStream rounds it to an int for the bitmap.
            get { return _IWidth; }
            set { _IWidth = value; }
        }
        /// <summary>
        /// 图片的高度
        /// </summary>
        public float IHeight
        {
            get { return _IHeight; }
            set { _IHeight = value; }
        }
        /// <summary>
        /// 题头的宽
        /// </summary>
        public float TWidth
        {
            get { return _TWidth; }
            set { _TWidth = value; }
        }
        /// <summary>
        /// 题头的高
        /// </summary>
        public float THeight
        {
            // Title height including its gap; also used as the top offset of the plot area.
            get { return _THeight; }
            set { _THeight = value; }
        }
        /// <summary>
        /// 列对象的绝对值的最大值
        /// </summary>
        public float HighMax
        {
            // Largest absolute data value; the top gridline represents this value.
            get { return _HighMax; }
            set { _HighMax = value; }
        }
        /// <summary>
        /// 签注的宽
        /// </summary>
        public float FWidth
        {
            get { return _FWidth; }
            set { _FWidth = value; }
        }
        /// <summary>
        /// 签注的高
        /// </summary>
        public float FHeight
        {
            // Footer height including its gap; the footer is drawn this far above the bottom edge.
            get { return _FHeight; }
            set { _FHeight = value; }
        }
        /// <summary>
        /// 矩形的高
        /// </summary>
        public float BodyHeight
        {
            // Plot height: gridline rows plus one row and a gap for category names.
            get { return _BodyHeight; }
            set { _BodyHeight = value; }
        }
    }


    /// <summary>
    /// 柱状图的实体类
    /// </summary>
    class DoImgPillar : DoImgBase
    {

        /// <summary>
        /// Width of the scale column; bars and gridlines start at this x.
        /// </summary>
        private float _LeftWidth;
        /// <summary>
        /// Pixels per data unit, row height divided by value per row.
        /// </summary>
        private float _HeightRate;
        /// <summary>
        /// Scale values from WebChart.LeftLabeData; the last one is drawn at the top, and zero is
        /// drawn separately.
        /// </summary>
        private float[] _LeftData;
        /// <summary>
        /// Legend height for grouped charts, one text line per series.
        /// </summary>
        private float _ExpansionHeight;
        private float _DataWidth;

        /// <summary>
        /// 左侧文字的最大长度
        /// </summary>
        public float LeftWidth
        {
            get { return _LeftWidth; }
            set { _LeftWidth = value; }
        }
        /// <summary>
        /// 像素比列
        /// </summary>
        public float HeightRate
        {
            get { return _HeightRate; }
            set { _HeightRate = value; }
        }
        /// <summary>
        /// 左侧对象数组
        /// </summary>
        public float[] LeftData
        {
            get { return _LeftData; }
            set { _LeftData = value; }
        }
        /// <summary>
        /// 扩展高
        /// </summary>
        public float ExpansionHeight
        {
            get { return _ExpansionHeight; }
            set { _ExpansionHeight = value; }
        }
        /// <summary>
        /// 数据所决定的校正宽度
        /// </summary>
        public float DataWidth
        {
            get { return _DataWidth; }
            set { _DataWidth = value; }
        }
    }

    /// <summary>
    /// 饼型图实体类
    /// </summary>
    public class DoImgCake : DoImgBase
    {
        /// <summary>
        /// 列对象值求和
        /// </summary>
        private float _SumValue;
        /// <summary>
        /// 饼状图矩形区域数组
        /// </summary>
        private Rectangle[] _Pierect;
        /// <summary>
        /// 饼状图起始点数组
        /// </summary>
        private int[] _StartAngle;
        /// <summary>
        /// 扇形总值
        /// </summary>
        private int[] _SweepAngle;
        /// <summary>
        /// 颜色数组
        /// </summary>
        private Color[] _ColorGroup;
        /// <summary>
        /// Key宽的最大值
        /// </summary>
        private SizeF _KeyMax;

        /// <summary>
        /// 列对象值求和
        /// </summary>
        public float SumValue
        {
            get { return _SumValue; }
            set { _SumValue = value; }
        }
        /// <summary>
        /// 饼状图矩形区域数组
        /// </summary>
        public Rectangle[] Pierect
        {
            get { return _Pierect; }
            set { _Pierect = value; }
        }
        /// <summary>
        /// 饼状图起始点数组
        /// </summary>
        public int[] StartAngle
        {
            // Start angles in whole degrees, one per slice.
            get { return _StartAngle; }
            set { _StartAngle = value; }
        }
        /// <summary>
        /// 扇形总值
        /// </summary>
        public int[] SweepAngle
        {
            // Sweep angles in whole degrees, one per slice, parallel to StartAngle.
            get { return _SweepAngle; }
            set { _SweepAngle = value; }
        }
        /// <summary>
        /// 颜色数组
        /// </summary>
        public Color[] ColorGroup
        {
            get { return _ColorGroup; }
            set { _ColorGroup = value; }
        }
        /// <summary>
        /// Key宽的最大值
        /// </summary>
        public SizeF KeyMax
        {
            get { return _KeyMax; }
            set { _KeyMax = value; }
        }
    }
}
