// Stand-in for SharePoint Portal Server's user-profile API (Microsoft.SharePoint.Portal.dll): only
// the members that PM2003WS calls. Quick links are kept in site.xml of the site folder, as
// <QuickLink Account="..." Title="..." Url="..." /> elements.
using System;
using System.Web;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Portal.Topology;

namespace Microsoft.SharePoint.Portal.Topology
{
	public class PortalSite
	{
		internal string Root;
	}

	public class PortalSiteCollection
	{
		/// <summary>The portal at that URL: the stand-in serves one, from the request's site folder.</summary>
		public PortalSite this[Uri url]
		{
			get
			{
				PortalSite site = new PortalSite();
				site.Root = HttpContext.Current.Request.PhysicalApplicationPath;
				return site;
			}
		}
	}

	public class TopologyManager
	{
		public PortalSiteCollection PortalSites
		{
			get { return new PortalSiteCollection(); }
		}
	}
}

namespace Microsoft.SharePoint.Portal
{
	public class PortalContext
	{
		internal PortalSite Site;
	}

	public class PortalApplication
	{
		public static PortalContext GetContext(PortalSite site)
		{
			PortalContext context = new PortalContext();
			context.Site = site;
			return context;
		}
	}
}

namespace Microsoft.SharePoint.Portal.UserProfiles
{
	public enum QuickLinkGroupType
	{
		General
	}

	public enum Privacy
	{
		Public
	}

	public class UserProfileManager
	{
		private readonly PortalContext context;

		public UserProfileManager(PortalContext context)
		{
			this.context = context;
		}

		/// <summary>The profile of one of the site's users; an unknown account throws.</summary>
		public UserProfile GetUserProfile(string account)
		{
			SPWeb web = new SPWeb(context.Site.Root, account);
			if (web.User == null)
				throw new ArgumentException("No user profile for " + account);
			return new UserProfile(web);
		}
	}

	public class UserProfile
	{
		private readonly SPWeb web;

		internal UserProfile(SPWeb web)
		{
			this.web = web;
		}

		public QuickLinkManager QuickLinks
		{
			get { return new QuickLinkManager(web); }
		}
	}

	public class QuickLinkManager
	{
		private readonly SPWeb web;

		internal QuickLinkManager(SPWeb web)
		{
			this.web = web;
		}

		public void Add(string title, string url, QuickLinkGroupType group, string groupTitle, Privacy privacy)
		{
			lock (SPWeb.Lock)
			{
				XmlElement link = web.Site.CreateElement("QuickLink");
				link.SetAttribute("Account", web.User.GetAttribute("Name"));
				link.SetAttribute("Title", title);
				link.SetAttribute("Url", url);
				web.Site.DocumentElement.AppendChild(link);
				web.Save();
			}
		}
	}
}
