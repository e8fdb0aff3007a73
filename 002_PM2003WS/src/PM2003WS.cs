/*
 * An ASMX web service that lets remote clients work with SharePoint documents: check in, check
 * out, upload, test whether a file exists, create folders, query the caller's permissions, and add
 * a quick link to a portal user profile. Every method except AddQuickLink gets the site from the
 * current request through SPControl.GetContextWeb and then acts on that web's files, folders or
 * lists. Calls share no state beyond the designer components container. Most failures are caught
 * and returned as false, or as -1 from GetUserPermission.
 */
using System;
using System.Web;
using System.Web.Services;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Portal;
using Microsoft.SharePoint.Portal.Topology;
using Microsoft.SharePoint.Portal.UserProfiles;

namespace PM2003WS
{
	public class PM2003WS : System.Web.Services.WebService
	{
		public PM2003WS()
		{
			InitializeComponent();
		}
		 
		#region Web Services
		#region
		private void InitializeComponent()
		{
		}
		#endregion
		
		protected override void Dispose(bool disposing)
		{
			if(disposing  &&  components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}		
		#endregion

		#region
		private System.ComponentModel.IContainer components = null;
		#endregion
		
		

		[WebMethod]
		public bool CheckInDocument(string inFile, string comment)
		{
            SPWeb web = SPControl.GetContextWeb(Context);
			SPFile file = web.GetFile(inFile);
			// Returns false both for a missing file and for a file that is not checked out, so
			// true means only that CheckIn completed.
			if (file.Exists)
			{
				if (file.CheckOutStatus ==
					SPFile.SPCheckOutStatus.None)
				{
					return false;
				} 
				else 
				{
					try
					{
						file.CheckIn(comment);
						return true;
					} 
					catch (Exception) 
					{
						return false;
					}
				}
			}   
			else 
			{                
				return false;
			} 
        }

		[WebMethod]
		public bool CheckOutDocument(string outFile)
		{
			SPWeb web = SPControl.GetContextWeb(Context);
			SPFile file = web.GetFile(outFile);
			if (file.Exists)
			{
				// A checkout is tried only when no one holds the file; a file already checked out
				// yields false without calling CheckOut.
				if (file.CheckOutStatus == SPFile.SPCheckOutStatus.None)
				{
					try
					{
						file.CheckOut();
						return true;
					}
					catch (Exception)
					{
						return false;
					}	
				} 
				else 
				{
					return false;
				}

			}  
			else 
			{                
				return false;
			} 
		}

		[WebMethod]
		public bool UploadDocument(string fileName, byte[] fileContents , 
			string targetFolder, int nMethod)
		{
			if (fileContents == null)
			{
				return false;
			}


			try
			{
				SPWeb web = SPControl.GetContextWeb(Context);
				//identify the destination folder 
				SPFolder folder = web.GetFolder(targetFolder);
				// When nMethod is 1, any existing file is deleted before adding. Other values rely
				// on the overwrite flag passed to Add.
				if (nMethod == 1)
				{
					// Builds the server-relative path of the target, for example folder Url "Docs"
					// and name "a.doc" give "Docs/a.doc".
					string fileSpec = folder.Url + "/" + fileName;
					folder.Files.Delete(fileSpec);
				}
				
				folder.Files.Add(fileName ,fileContents , true);
				return true;
			}
			catch (Exception)
			{
				return false;
			}				
		}

		[WebMethod]
		public bool GetPermissonOfList(string sListName)
		{
			bool bResult = false;
			try
			{
                SPWeb web = SPControl.GetContextWeb(Context);
				SPList list =  web.Lists[sListName];
				SPPermissionCollection permissions = list.Permissions;
				web.CurrentUser.Update();
				// Tests only the AddListItems right on the named list. Any failure, such as an
				// unknown list name, gives false.
				bResult = permissions.DoesUserHavePermissions(SPRights.AddListItems);
			}
			catch
			{
				bResult = false;
			}
			return bResult;
		}

		[WebMethod]
		public int GetUserPermission()
		{
			// Result codes are -1 for neither right, 1 for ManageLists, and 2 for AddListItems
			// without ManageLists. ManageLists is checked first, so a user with both rights gets
			// 1.
			int nPermission = -1;

			try
			{
                SPWeb web = SPControl.GetContextWeb(Context);			
				SPPermissionCollection permissions = web.Permissions;
				web.CurrentUser.Update();	
				bool bResult = permissions.DoesUserHavePermissions(SPRights.ManageLists);
				if (bResult)
				{
					nPermission = 1;
				}
				else
				{
					bResult = permissions.DoesUserHavePermissions(SPRights.AddListItems);
					if (bResult)
						nPermission = 2;
				}
			}
			catch
			{
				return nPermission;
			}
			return nPermission;
		}


		[WebMethod]
		public bool HasFileExist(string sFileName , string sTargetFolder)
		{
			string sLookFor = sFileName.ToLower();
			try
			{
                SPWeb web = SPControl.GetContextWeb(Context);			
				SPFolder folder = web.GetFolder(sTargetFolder);
				SPFileCollection fileCollection = folder.Files;
				foreach (SPFile file in fileCollection)
				{
					// Both names are lower-cased, so the match ignores case; the folder's files
					// are scanned in order until the first match.
					if (file.Name.ToLower().CompareTo(sLookFor) == 0)
					{
						return true;
					}
				}
			}
			catch
			{
				return false;
			}
			return false;
		}

		[WebMethod]
		public bool CreateMyFolder(string sListName, string sFolderName)
		{
			try
			{
                SPWeb web = SPControl.GetContextWeb(Context);			
				// sListName is treated as a folder path within the web. A failure in either try
				// block returns false.
				SPFolderCollection subFolders = web.GetFolder(sListName).SubFolders;
				try
				{
					subFolders.Add(sFolderName);					
				}
				catch
				{
					return false;
				}			

			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds a quick link to sFileUrl, titled with the file's name, to the profile of account
		/// sAccount on the portal at sSite.
		/// </summary>
		[WebMethod]
		public bool AddQuickLink(string sAccount, string sFileUrl, string sSite)
		{
			try
			{
				PortalSite portal = new TopologyManager().PortalSites[new Uri(sSite)];
				UserProfileManager profileManager = new UserProfileManager(PortalApplication.GetContext(portal));
				UserProfile profile = profileManager.GetUserProfile(sAccount);
				// The title is the text after the last slash, for example "Docs/Plan.doc" gives
				// "Plan.doc". If there is no slash, LastIndexOf returns -1 and the whole string is
				// kept.
				string sTitle = sFileUrl.Substring(sFileUrl.LastIndexOf('/') + 1);
				profile.QuickLinks.Add(sTitle, sFileUrl, QuickLinkGroupType.General, null, Privacy.Public);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
