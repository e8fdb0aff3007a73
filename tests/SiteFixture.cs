using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using Xunit;

/// <summary>
/// A copy of stubs/example-site served by the stand-in (stubs/host/start) on a free port, for
/// the whole test run.
/// </summary>
public class SiteFixture : IDisposable
{
	public readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
	public readonly string Site = Path.Combine(Path.GetTempPath(), "pmlink-site-" + Guid.NewGuid().ToString("N"));
	public readonly string Url;
	private readonly Process host;

	public SiteFixture()
	{
		Run("cp", "-r " + Root + "/stubs/example-site " + Site);
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		ProcessStartInfo start = new ProcessStartInfo("setsid", Root + "/stubs/host/start " + Site + " " + port);
		start.UseShellExecute = false;
		start.RedirectStandardOutput = true;
		host = Process.Start(start);
		Url = host.StandardOutput.ReadLine();
	}

	public void Dispose()
	{
		Run("kill", "-TERM -- -" + host.Id);
		Run("rm", "-rf " + Site);
	}

	public static void Run(string command, string arguments)
	{
		Process.Start(command, arguments).WaitForExit();
	}

	public string Disk(string url)
	{
		return Path.Combine(Site, url);
	}

	public XmlDocument SiteXml()
	{
		XmlDocument site = new XmlDocument();
		site.Load(Disk("site.xml"));
		return site;
	}

	/// <summary>The user who has the file checked out, or null.</summary>
	public string CheckedOutTo(string url)
	{
		XmlElement entry = (XmlElement)SiteXml().SelectSingleNode("/Site/CheckOut[@Url='" + url + "']");
		return entry == null ? null : entry.GetAttribute("User");
	}

	/// <summary>The PM2003WS proxy, pointed at one of the two services, as a user of the example site.</summary>
	public PMLinkWS.PM2003WS Proxy(string asmx, string user)
	{
		PMLinkWS.PM2003WS proxy = new PMLinkWS.PM2003WS(Url);
		proxy.Url = proxy.Url.Replace("PM2003WS.asmx", asmx);
		proxy.Credentials = new NetworkCredential(user, user + "-pw");
		return proxy;
	}

	public static byte[] Bytes(string text)
	{
		return Encoding.UTF8.GetBytes(text);
	}
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture>
{
}
