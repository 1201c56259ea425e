<%@ Page Language="C#" %>
<%@ Register TagPrefix="wc" Namespace="BrasaRio.WebControl" Assembly="BrasaRio.WebControl" %>
<%@ Import Namespace="BrasaRio.WebControl.Class" %>
<script runat="server">
NoSortHashtable Table(string[] keys, params float[] values)
{
	NoSortHashtable table = new NoSortHashtable();
	for (int i = 0; i < keys.Length; i++)
		table.Add(keys[i], values[i]);
	return table;
}

void Page_Load(object sender, EventArgs e)
{
	string[] months = { "一月", "二月", "三月", "四月" };
	Sales.ImageData = Table(months, 120, -40, 85, 60);

	string[] regions = { "北方", "南方", "西部" };
	Regions.ImageDataGroup = new ArrayList { Table(regions, 30, 45, 20), Table(regions, 35, 50, 25) };
	Regions.GroupName = new string[] { "2025", "2026" };

	Share.ImageData = Table(new string[] { "手机", "电脑", "平板" }, 50, 30, 20);

	Visits.ImageDataGroup = new ArrayList { Table(months, 10, 25, -5, 30), Table(months, 15, 10, 20, 5) };
	Visits.GroupName = new string[] { "网站", "应用" };
}
</script>
<html>
<head><title>WebChart</title></head>
<body>
<wc:WebChart id="Sales" runat="server" IClass="Pillar" IFormat="Png" Title="月度利润" />
<wc:WebChart id="Regions" runat="server" IClass="Pillar" Dstyle="Many" IFormat="Png" Title="地区销量" />
<wc:WebChart id="Share" runat="server" IClass="Cake" IFormat="Png" Title="设备占比" />
<wc:WebChart id="Visits" runat="server" IClass="Curve" IFormat="Png" Title="访问量" />
</body>
</html>
