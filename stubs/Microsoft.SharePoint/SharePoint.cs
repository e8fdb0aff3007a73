// Stand-in for the SharePoint object model (Microsoft.SharePoint.dll): only the members that the
// services call, working on a site kept in a folder. See the README for the folder's layout.
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Xml;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Microsoft.SharePoint.Portal")]

namespace Microsoft.SharePoint
{
	[Flags]
	public enum SPRights
	{
		AddListItems = 2,
		ManageLists = 2048
	}

	/// <summary>
	/// The site of the stand-in: site.xml in the site folder holds the users, the lists and the
	/// check-outs; each list's folders and files are folders and files under the site folder.
	/// </summary>
	public class SPWeb
	{
		internal static readonly object Lock = new object();
		internal readonly string Root;
		internal readonly string UserName;
		internal readonly XmlDocument Site = new XmlDocument();

		internal SPWeb(string root, string userName)
		{
			Root = root;
			UserName = userName;
			Site.Load(Path.Combine(root, "site.xml"));
		}

		internal void Save()
		{
			Site.Save(Path.Combine(Root, "site.xml"));
		}

		internal string Disk(string url)
		{
			return Path.Combine(Root, url.Trim('/'));
		}

		/// <summary>The user's element; a name may carry a domain ("DOMAIN\user").</summary>
		internal XmlElement User
		{
			get
			{
				string shortName = UserName.Substring(UserName.LastIndexOf('\\') + 1);
				foreach (XmlElement user in Site.DocumentElement.SelectNodes("User"))
					if (user.GetAttribute("Name") == UserName || user.GetAttribute("Name") == shortName)
						return user;
				return null;
			}
		}

		internal static SPRights Parse(string rights)
		{
			return rights == "" ? 0 : (SPRights)Enum.Parse(typeof(SPRights), rights);
		}

		public SPPermissionCollection Permissions
		{
			get { return new SPPermissionCollection(Parse(User.GetAttribute("Rights"))); }
		}

		public SPUser CurrentUser
		{
			get { return new SPUser(); }
		}

		public SPListCollection Lists
		{
			get { return new SPListCollection(this); }
		}

		public SPFile GetFile(string url)
		{
			return new SPFile(this, url.Trim('/'));
		}

		public SPFolder GetFolder(string url)
		{
			return new SPFolder(this, url.Trim('/'));
		}
	}

	public class SPUser
	{
		public void Update()
		{
		}
	}

	public class SPPermissionCollection
	{
		private readonly SPRights rights;

		internal SPPermissionCollection(SPRights rights)
		{
			this.rights = rights;
		}

		public bool DoesUserHavePermissions(SPRights wanted)
		{
			return (rights & wanted) == wanted;
		}
	}

	public class SPListCollection
	{
		private readonly SPWeb web;

		internal SPListCollection(SPWeb web)
		{
			this.web = web;
		}

		/// <summary>The list with that title; an unknown title throws.</summary>
		public SPList this[string title]
		{
			get
			{
				foreach (XmlElement list in web.Site.DocumentElement.SelectNodes("List"))
					if (list.GetAttribute("Title") == title)
						return new SPList(web, list);
				throw new ArgumentException("List does not exist: " + title);
			}
		}
	}

	public class SPList
	{
		private readonly SPWeb web;
		internal readonly XmlElement Element;

		internal SPList(SPWeb web, XmlElement element)
		{
			this.web = web;
			Element = element;
		}

		/// <summary>The user's rights on this list: ListRights where List names it, else those on the site.</summary>
		public SPPermissionCollection Permissions
		{
			get
			{
				XmlElement user = web.User;
				if (user.GetAttribute("List") == Element.GetAttribute("Title"))
					return new SPPermissionCollection(SPWeb.Parse(user.GetAttribute("ListRights")));
				return web.Permissions;
			}
		}
	}

	public class SPFile
	{
		public enum SPCheckOutStatus
		{
			None,
			LongTerm
		}

		private readonly SPWeb web;
		private readonly string url;

		internal SPFile(SPWeb web, string url)
		{
			this.web = web;
			this.url = url;
		}

		public bool Exists
		{
			get { return File.Exists(web.Disk(url)); }
		}

		public string Name
		{
			get { return url.Substring(url.LastIndexOf('/') + 1); }
		}

		private XmlElement CheckOutElement
		{
			get
			{
				foreach (XmlElement entry in web.Site.DocumentElement.SelectNodes("CheckOut"))
					if (entry.GetAttribute("Url") == url)
						return entry;
				return null;
			}
		}

		public SPCheckOutStatus CheckOutStatus
		{
			get { return CheckOutElement == null ? SPCheckOutStatus.None : SPCheckOutStatus.LongTerm; }
		}

		public void CheckOut()
		{
			lock (SPWeb.Lock)
			{
				if (!Exists || CheckOutElement != null)
					throw new SPException("The file is checked out or missing: " + url);
				XmlElement entry = web.Site.CreateElement("CheckOut");
				entry.SetAttribute("Url", url);
				entry.SetAttribute("User", web.User.GetAttribute("Name"));
				web.Site.DocumentElement.AppendChild(entry);
				web.Save();
			}
		}

		/// <summary>Only the user who checked the file out can check it in.</summary>
		public void CheckIn(string comment)
		{
			lock (SPWeb.Lock)
			{
				XmlElement entry = CheckOutElement;
				if (entry == null || entry.GetAttribute("User") != web.User.GetAttribute("Name"))
					throw new SPException("The file is not checked out to you: " + url);
				entry.ParentNode.RemoveChild(entry);
				web.Save();
			}
		}

		internal void Delete()
		{
			lock (SPWeb.Lock)
			{
				File.Delete(web.Disk(url));
				XmlElement entry = CheckOutElement;
				if (entry != null)
				{
					entry.ParentNode.RemoveChild(entry);
					web.Save();
				}
			}
		}
	}

	public class SPFolder
	{
		private readonly SPWeb web;
		private readonly string url;

		internal SPFolder(SPWeb web, string url)
		{
			this.web = web;
			this.url = url;
		}

		public string Url
		{
			get { return url; }
		}

		public SPFileCollection Files
		{
			get { return new SPFileCollection(web, this); }
		}

		public SPFolderCollection SubFolders
		{
			get { return new SPFolderCollection(web, this); }
		}
	}

	public class SPFileCollection : IEnumerable
	{
		private readonly SPWeb web;
		private readonly SPFolder folder;

		internal SPFileCollection(SPWeb web, SPFolder folder)
		{
			this.web = web;
			this.folder = folder;
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList files = new ArrayList();
			foreach (string path in Directory.GetFiles(web.Disk(folder.Url)))
				files.Add(web.GetFile(folder.Url + "/" + Path.GetFileName(path)));
			return files.GetEnumerator();
		}

		public SPFile Add(string name, byte[] contents, bool overwrite)
		{
			SPFile file = web.GetFile(folder.Url + "/" + name);
			if (!Directory.Exists(web.Disk(folder.Url)) || (file.Exists && !overwrite))
				throw new SPException("Cannot add the file: " + name);
			File.WriteAllBytes(web.Disk(folder.Url + "/" + name), contents);
			return file;
		}

		/// <summary>Deletes the file at a site-relative URL; a missing file throws.</summary>
		public void Delete(string url)
		{
			SPFile file = web.GetFile(url);
			if (!file.Exists)
				throw new SPException("The file does not exist: " + url);
			file.Delete();
		}
	}

	public class SPFolderCollection
	{
		private readonly SPWeb web;
		private readonly SPFolder folder;

		internal SPFolderCollection(SPWeb web, SPFolder folder)
		{
			this.web = web;
			this.folder = folder;
		}

		/// <summary>
		/// Adds a folder at a site-relative URL ("TeamDocs/Plans/Q1"), or, for a bare name, under
		/// this folder. A folder that is there, or whose parent is missing, throws.
		/// </summary>
		public SPFolder Add(string url)
		{
			url = url.Contains("/") ? url.Trim('/') : folder.Url + "/" + url;
			string path = web.Disk(url);
			if (Directory.Exists(path) || File.Exists(path) || !Directory.Exists(Path.GetDirectoryName(path)))
				throw new SPException("Cannot create the folder: " + url);
			Directory.CreateDirectory(path);
			return web.GetFolder(url);
		}
	}

	public class SPException : Exception
	{
		public SPException(string message) : base(message)
		{
		}
	}
}

namespace Microsoft.SharePoint.WebControls
{
	public class SPControl
	{
		/// <summary>The site that the request is served from, seen as the signed-in user.</summary>
		public static SPWeb GetContextWeb(HttpContext context)
		{
			return new SPWeb(context.Request.PhysicalApplicationPath, context.User.Identity.Name);
		}
	}
}
