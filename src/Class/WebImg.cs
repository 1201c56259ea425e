/*
 * Abstract base for chart generators. It holds the chart settings, fonts, colors and spacing as
 * protected fields, which a subclass fills from the chart parameters and then uses for layout and
 * drawing. Data arrives either as one NoSortHashtable of label-value pairs or as an ArrayList of
 * such tables for grouped charts, and each constructor fills one of the two and leaves the other
 * empty. Subclasses implement IsFill, GetImgParameter and GetStream. The public helpers scan the
 * tables for largest magnitudes, text lengths, counts and sums, and make random colors used to
 * size and paint the image.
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
    /// 图形抽象类
    /// </summary>
    public abstract class WebImg
    {
        #region  变量

        /// <summary>
        /// 存放图形列对象类 HashTable类
        /// </summary>
        protected NoSortHashtable _ImageData;
        /// <summary>
        /// 存放多个图形对象类 HashTable类
        /// </summary>
        protected ArrayList _ImageDataGroup;

        /// <summary>
        /// Settings below are copied in by a subclass's GetImgParameter before layout, so they hold
        /// nothing useful until that runs.
        /// </summary>
        protected ImgClass _IClass;
        protected float _IWidth;
        protected float _IHeight;
        protected ImgFormat _IFormat;
        protected string _SavePath;
        protected string _SaveFile;
        protected bool _AutoCreate;
        protected string _Title;
        protected bool _TitleShow;
        protected string _Foot;
        protected bool _FootShow;
        /// <summary>
        /// 显示类型
        /// </summary>
        protected DisplayStyle _Dstyle;
        /// <summary>
        /// 背景色
        /// </summary>
        protected Color _BackColor;
        /// <summary>
        /// 图形色
        /// </summary>
        protected Color _ImgColor;
        /// <summary>
        /// 集合颜色
        /// </summary>
        protected Color[] _ColorGroup;
        /// <summary>
        /// 字体颜色
        /// </summary>
        protected Color _FontColor;
        /// <summary>
        /// 标题字体
        /// </summary>
        protected Font _TitleFont;
        /// <summary>
        /// 脚注字体
        /// </summary>
        protected Font _FootFont;
        /// <summary>
        /// 一般字体
        /// </summary>
        protected Font _UsuallyFont;
        /// <summary>
        /// 数据字体
        /// </summary>
        protected Font _ValueFont;
        #endregion

        #region  构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public WebImg()
        {
            // Both collections start empty rather than null, so the Count-based helpers work on
            // whichever one a style does not use.
            _ImageData = new NoSortHashtable();
            _ImageDataGroup = new ArrayList();
        }
        /// <summary>
        /// 构造一
        /// </summary>
        /// <param name="ImageData">列对象集合</param>
        public WebImg(NoSortHashtable ImageData)
        {
            // Keeps the caller's table itself, not a copy; the group list starts empty.
            _ImageData = ImageData;
            _ImageDataGroup = new ArrayList();
        }
        /// <summary>
        /// 构造二
        /// </summary>
        /// <param name="ImageDataGroup">集合的列对象集合</param>
        public WebImg(ArrayList ImageDataGroup)
        {
            // Each element of the given list is later cast to NoSortHashtable by the helpers, so
            // every element must be one.
            _ImageData = new NoSortHashtable();
            _ImageDataGroup = ImageDataGroup;
        }
        #endregion

        #region 抽象类的方法

        /// <summary>
        /// 根据IMG类别参数分配的参数 填充图形的参数
        /// </summary>
        /// <param name="Wt">参数类</param>
        /// <returns>填充好的Do类</returns>
        public abstract DoImgBase GetImgParameter(WebChart Wt);
        /// <summary>
        /// 是否满足画一个图形所需要填充的参数
        /// </summary>
        /// <param name="Wt">参数类</param>
        /// <returns>bool类型，满足需要返回true，不满足返回false</returns>
        public abstract bool IsFill(WebChart Wt);
        /// <summary>
        /// 生成图形并且转换为流输出图形
        /// </summary>
        /// <param name="Wt">参数类</param>
        /// <returns>MemoryStream类型的变量，用于图形的输出</returns>
        public abstract MemoryStream GetStream(WebChart Wt);
        #endregion

        #region 公用类

        /// <summary>
        /// 计算集合中列对象值的绝对值的最大值
        /// </summary>
        /// <param name="He">集合</param>
        /// <returns>绝对值最大值</returns>
        public float GetMaxData(NoSortHashtable He)
        {
            // An empty table yields 0.
            if (He.Count <= 0)
                return 0f;
            // Starts at 0, so an all-zero table also yields 0.
            float max = 0f;
            for (int i = 0; i < He.Count; i++)
            {
                // Compares magnitudes, so sign is ignored: values 3, -8, 5 give 8. Each value goes
                // through Convert.ToSingle and must be numeric or a convertible string.
                if (max < Math.Abs(Convert.ToSingle(He.GetValue(i))))
                    max = Math.Abs(Convert.ToSingle(He.GetValue(i)));
            }
            return max;
        }
        /// <summary>
        /// 计算多集合中第一次出现的摸一个版集合中列对象值的绝对值的最大值
        /// </summary>
        /// <param name="ALt">多集合</param>
        /// <returns>绝对值最大值</returns>
        public float GetMaxData(ArrayList ALt)
        {
            // Takes the largest magnitude over every group, not just one: groups {2, -9} and {4}
            // give 9. An empty list gives 0.
            float max = 0f;
            for (int i = 0; i < ALt.Count; i++)
            {
                NoSortHashtable He = (NoSortHashtable)ALt[i];
                float multitudeMax = GetMaxData(He);
                if (max < multitudeMax)
                    max = multitudeMax;
            }
            return max;
        }
        /// <summary>
        /// 计算集合列对象的长度最大值
        /// </summary>
        /// <param name="He">集合</param>
        /// <returns>长度最大值</returns>
        public int GetMaxWidth(NoSortHashtable He)
        {
            if (He.Count <= 0)
                return 0;
            int max = 0;
            for (int i = 0; i < He.Count; i++)
            {
                // Measures the length of each value's ToString text, so 12.5 counts as 4
                // characters and -3 as 2.
                if (max < He.GetValue(i).ToString().Length)
                    max = He.GetValue(i).ToString().Length;
            }
            return max;
        }
        /// <summary>
        /// 计算多集合中第一次出现的摸一个版集合中列对象的长度最大值
        /// </summary>
        /// <param name="ALt">多集合</param>
        /// <returns>长度最大值</returns>
        public int GetMaxWidth(ArrayList ALt)
        {
            int max = 0;
            for (int i = 0; i < ALt.Count; i++)
            {
                NoSortHashtable He = (NoSortHashtable)ALt[i];
                int multitudeMax = GetMaxWidth(He);
                if (max < multitudeMax)
                    max = multitudeMax;
            }
            return max;
        }
        /// <summary>
        /// 计算列对象集合的键名的长度最大值
        /// </summary>
        /// <param name="He">列对象集合</param>
        /// <returns>最大长度</returns>
        public int GetMaxWidthK(NoSortHashtable He)
        {
            if (He.Count <= 0)
                return 0;
            int max = 0;
            for (int i = 0; i < He.Count; i++)
            {
                // Same scan as GetMaxWidth, but over key text from GetKey, in insertion order.
                if (max < He.GetKey(i).ToString().Length)
                    max = He.GetKey(i).ToString().Length;
            }
            return max;
        }

        /// <summary>
        ///  计算多集合中第一次出现的摸一个版集合中列对象的键名长度最大值
        /// </summary>
        /// <param name="ALt">列对象的集合的集合</param>
        /// <returns>最大长度值</returns>
        public int GetMaxWidthK(ArrayList ALt)
        {
            // Largest key length over all groups; an empty list gives 0.
            int max = 0;
            for (int i = 0; i < ALt.Count; i++)
            {
                NoSortHashtable He = (NoSortHashtable)ALt[i];
                int multitudeMax = GetMaxWidthK(He);
                if (max < multitudeMax)
                    max = multitudeMax;
            }
            return max;
        }
        /// <summary>
        /// 返回位数最大的浮点类型的值
        /// </summary>
        /// <param name="ft">值数组</param>
        /// <returns>位数最大的值</returns>
        public string GetMaxNum(float[] ft)
        {
            // An empty array gives an empty string, not a number.
            if (ft.Length <= 0)
                return string.Empty;
            int max = 0;
            int sumi = 0;
            for (int i = 0; i < ft.Length; i++)
            {
                // Strict comparison keeps the first of equally long texts: 5, 120, -40 returns
                // "120", since "-40" is also three characters but comes later.
                if (max < ft[i].ToString().Length)
                {
                    max = ft[i].ToString().Length;
                    sumi = i;
                }
            }
            // Returned as text so a caller can measure the widest axis label directly.
            return ft[sumi].ToString();
        }

        /// <summary>
        /// 获取指定个数的汉字
        /// </summary>
        /// <param name="ii">指定个数</param>
        /// <returns>含有指定个数汉字的字符串</returns>
        public string GetString(int ii)
        {
            // Repeats one fixed full-width character ii times, letting callers measure a
            // worst-case label width; ii of 0 or less gives an empty string.
            string strReturn = "";
            for (int i = 0; i < ii; i++)
            {
                strReturn += "国";
            }
            return strReturn;
        }

        /// <summary>
        /// 返回最大集合个数
        /// </summary>
        /// <param name="lt">集合集合</param>
        /// <returns>查大的集合个数</returns>
        public int GetMaxLength(ArrayList lt)
        {
            // Largest entry count among the groups; an empty list gives 0.
            int max = 0;
            for (int i = 0; i < lt.Count; i++)
            {
                NoSortHashtable he = (NoSortHashtable)(lt[i]);
                if (max < he.Count)
                    max = he.Count;
            }
            return max;
        }
        /// <summary>
        /// 返回列对象的总数
        /// </summary>
        /// <param name="lt">集合集合</param>
        /// <returns>返回列对象的总数</returns>
        public int GetMaxNum(ArrayList lt)
        {
            // Total entries across all groups, counted one by one: groups of 3 and 2 give 5.
            int max = 0;
            for (int i = 0; i < lt.Count; i++)
            {
                NoSortHashtable he = (NoSortHashtable)(lt[i]);
                for (int j = 0; j < he.Count; j++)
                {
                    max++;
                }
            }
            return max;
        }
        /// <summary>
        /// 获取指定个数随机颜色
        /// </summary>
        /// <param name="ii">指定值</param>
        /// <returns>颜色集合</returns>
        public Color[] GetColorRnd(int ii)
        {
            // A new time-seeded Random on each call; Next(0, 255) excludes 255, so each channel
            // falls in 0 to 254.
            Color[] colorreturn = new Color[ii];
            Random rnd = new Random();
            for (int i = 0; i < colorreturn.Length; i++)
            {
                colorreturn[i] = Color.FromArgb(rnd.Next(0, 255), rnd.Next(0, 255), rnd.Next(0, 255));
            }
            return colorreturn;
        }
        /// <summary>
        /// Fills ncr in place and returns that same array: overlapping positions copy oldcr, and
        /// the rest get random colors. For ncr of length 4 and oldcr of length 2, positions 0 and 1
        /// are copied and 2 and 3 are random; extra oldcr colors are dropped.
        /// </summary>
        public Color[] GetColorBrushRnd(ref Color[] ncr, Color[] oldcr)
        {
            Random rnd = new Random();
            for (int i = 0; i < ncr.Length; i++)
            {
                if (i < oldcr.Length)
                    ncr[i] = oldcr[i];
                else
                    ncr[i] = Color.FromArgb(rnd.Next(0, 255), rnd.Next(0, 255), rnd.Next(0, 255));
            }
            return ncr;
        }

        /// <summary>
        /// 求集合中列对象的总和
        /// </summary>
        /// <param name="he">列对象集合</param>
        /// <returns>列对象的总和</returns>
        public float GetSum(NoSortHashtable he)
        {
            // Signed sum via Convert.ToSingle; an empty table gives 0.
            float sum = 0f;
            for (int i = 0; i < he.Count; i++)
            {
                sum += Convert.ToSingle(he.GetValue(i));
            }
            return sum;
        }

        /// <summary>
        /// Defaults to sizing the image from content; the subclass overwrites it from the
        /// parameters.
        /// </summary>
        protected bool _AutoSize = true;
        /// <summary>
        /// Fixed pixel gaps used in layout: the small one sits between the baseline and bottom
        /// labels, the middle one pads the sides, and the big one pads the title and foot blocks
        /// and the legend.
        /// </summary>
        protected float Smalljianju = 5f;
        protected float Middlejianju = 10f;
        protected float Bigjianju = 20f;
        #endregion

    }
}
