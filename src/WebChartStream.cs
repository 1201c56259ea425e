/*
 * Serves chart images held in application state. For each request whose file name is listed in
 * HandlerFileNameList, it takes the WebChart stored under a key built from the id query value,
 * renders it and removes the entry. It then writes the bytes with a matching image content type
 * and ends the request.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Web;

namespace BrasaRio.WebControl
{
/// <summary>
/// WebChartStream : 输出图片的HttpModule,在web.config的system.web/httpModules中注册
/// </summary>
public class WebChartStream : IHttpModule
{
	private static int _Icount;//图片地址计数器
	private static ArrayList _HandlerFileNameList=ArrayList.Synchronized(new ArrayList());//图片地址名集

	/// <summary>
	/// 已输出的图片地址名
	/// </summary>
	public static ArrayList HandlerFileNameList{get{return _HandlerFileNameList;}}

	/// <summary>
	/// 获得下一个图片地址编号
	/// </summary>
	public static int GetIcount()
	{
		// Interlocked keeps numbers distinct across concurrent callers, and the first call returns
		// 1.
		return Interlocked.Increment(ref _Icount);
	}

	public void Init(HttpApplication context)
	{
		context.BeginRequest+=new EventHandler(OnBeginRequest);
	}

	public void Dispose()
	{
	}

	//按id输出Application中的图形
	private void OnBeginRequest(object sender,EventArgs e)
	{
		HttpApplication app=(HttpApplication)sender;
		// Requests for any file name not in the list pass through untouched.
		if(!_HandlerFileNameList.Contains(Path.GetFileName(app.Request.FilePath)))
			return;
		string key="C#H#R#"+app.Request.QueryString["id"];
		WebChart chart=app.Application[key] as WebChart;
		if(chart==null)
			return;
		byte[] image=chart.RenderWebImage().ToArray();
		// Removal makes each id serve once, and a repeat request finds null and falls through.
		app.Application.Remove(key);
		app.Response.ContentType="image/"+chart.IFormat.ToString().ToLower();
		app.Response.BinaryWrite(image);
		app.CompleteRequest();
	}
}
}
