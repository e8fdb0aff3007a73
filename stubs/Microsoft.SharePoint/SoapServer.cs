// Stand-in for what the SharePoint host serves beside the object model: IIS's sign-in (Basic, as
// an IHttpModule) and SharePoint's own Lists.asmx and SiteData.asmx, on the site folder.
using System;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services;
using System.Xml;
using Microsoft.SharePoint.WebControls;

namespace Microsoft.SharePoint.SoapServer
{
	/// <summary>Lets a request through only with Basic credentials of one of the site's users.</summary>
	public class BasicAuthModule : IHttpModule
	{
		public void Init(HttpApplication application)
		{
			application.AuthenticateRequest += Authenticate;
		}

		public void Dispose()
		{
		}

		private void Authenticate(object sender, EventArgs e)
		{
			HttpApplication application = (HttpApplication)sender;
			HttpContext context = application.Context;
			string header = context.Request.Headers["Authorization"];
			if (header != null && header.StartsWith("Basic "))
			{
				string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(new char[] { ':' }, 2);
				XmlElement user = new SPWeb(context.Request.PhysicalApplicationPath, pair[0]).User;
				if (user != null && pair.Length == 2 && user.GetAttribute("Password") == pair[1])
				{
					context.User = new GenericPrincipal(new GenericIdentity(pair[0], "Basic"), new string[0]);
					return;
				}
			}
			context.Response.StatusCode = 401;
			context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"SharePoint\"");
			application.CompleteRequest();
		}
	}

	[WebService(Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
	public class Lists : WebService
	{
		private static XmlNode Describe(XmlDocument result, XmlElement list)
		{
			XmlElement node = result.CreateElement("List");
			node.SetAttribute("Title", list.GetAttribute("Title"));
			node.SetAttribute("ServerTemplate", list.GetAttribute("Template"));
			node.SetAttribute("RootFolder", "/" + list.GetAttribute("Url"));
			return node;
		}

		[WebMethod]
		public XmlNode GetListCollection()
		{
			SPWeb web = SPControl.GetContextWeb(Context);
			XmlDocument result = new XmlDocument();
			XmlElement lists = result.CreateElement("Lists");
			foreach (XmlElement list in web.Site.DocumentElement.SelectNodes("List"))
				lists.AppendChild(Describe(result, list));
			return lists;
		}

		/// <summary>The list with that title; an unknown title throws.</summary>
		[WebMethod]
		public XmlNode GetList(string listName)
		{
			return Describe(new XmlDocument(), SPControl.GetContextWeb(Context).Lists[listName].Element);
		}

		/// <summary>Adds a list whose URL name is its title without spaces and signs; a taken title or URL throws.</summary>
		[WebMethod]
		public XmlNode AddList(string listName, string description, int templateID)
		{
			lock (SPWeb.Lock)
			{
				SPWeb web = SPControl.GetContextWeb(Context);
				string url = Regex.Replace(listName, "[^A-Za-z0-9_]", "");
				foreach (XmlElement other in web.Site.DocumentElement.SelectNodes("List"))
					if (other.GetAttribute("Title") == listName || other.GetAttribute("Url") == url)
						throw new SPException("The list exists already: " + listName);
				if (url == "" || !web.Permissions.DoesUserHavePermissions(SPRights.ManageLists))
					throw new SPException("Cannot create the list: " + listName);
				XmlElement list = web.Site.CreateElement("List");
				list.SetAttribute("Title", listName);
				list.SetAttribute("Url", url);
				list.SetAttribute("Template", templateID.ToString());
				web.Site.DocumentElement.AppendChild(list);
				Directory.CreateDirectory(web.Disk(url));
				web.Save();
				return Describe(new XmlDocument(), list);
			}
		}
	}

	public class _sFPUrl
	{
		public string Url;
		public bool IsFolder;
	}

	[WebService(Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
	public class SiteData : WebService
	{
		/// <summary>The folders and files in a folder, each with its site-relative URL; a missing folder throws.</summary>
		[WebMethod]
		public uint EnumerateFolder(string strFolderUrl, out _sFPUrl[] vUrls)
		{
			SPWeb web = SPControl.GetContextWeb(Context);
			string url = strFolderUrl.Trim('/');
			string[] folders = Directory.GetDirectories(web.Disk(url));
			string[] files = Directory.GetFiles(web.Disk(url));
			vUrls = new _sFPUrl[folders.Length + files.Length];
			for (int i = 0; i < vUrls.Length; i++)
			{
				vUrls[i] = new _sFPUrl();
				vUrls[i].IsFolder = i < folders.Length;
				vUrls[i].Url = url + "/" + Path.GetFileName(i < folders.Length ? folders[i] : files[i - folders.Length]);
			}
			return 0;
		}
	}
}
