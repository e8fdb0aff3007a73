using System;
using System.Web.Services;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

/// <summary>
/// Exposes SharePoint file and permission operations as web methods, each returning a status value
/// instead of throwing to the caller.
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]

public class Service : System.Web.Services.WebService
{
    public Service()
    {
    }

    [WebMethod]
    public bool CheckInDocument(string inFile, string comment)
    {
        // The site is taken from the current request context, so paths and names are resolved
        // against the site the call was addressed to.
        SPWeb web = SPControl.GetContextWeb(Context);
        SPFile Afile = web.GetFile(inFile);

        if (Afile.Exists == true)
        {
            // Check-in is tried only when the file is currently checked out; a missing file or a
            // file not checked out returns false without calling CheckIn.
            if (Afile.CheckOutStatus != SPFile.SPCheckOutStatus.None)
            {
                try
                {
                    // Any exception from CheckIn is caught and reported as false.
                    Afile.CheckIn(comment);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
                return false;


        }
        else
            return false;

    }

    [WebMethod]
    public bool CheckOutDocument(string outFile)
    {
        SPWeb web = SPControl.GetContextWeb(Context);
        SPFile Afile = web.GetFile(outFile);

        if (Afile.Exists == true)
        {
            // The reverse of check-in: check-out is tried only when the file is not already
            // checked out, otherwise false is returned.
            if (Afile.CheckOutStatus == SPFile.SPCheckOutStatus.None)
            {
                try
                {
                    Afile.CheckOut();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
                return false;
        }
        else
            return false;
    }

    [WebMethod]
    public bool UploadDocument(string fileName, byte[] fileContents, string targetFolder,int nMethod)
    {
        if (fileContents == null)
            return false;
        try
        {
            SPWeb web = SPControl.GetContextWeb(Context);
            SPFolder folder = web.GetFolder(targetFolder);

            // Only the value 1 deletes the existing file at folder.Url + "/" + fileName first; any
            // other value goes straight to Add.
            if (nMethod == 1) // Delete old file before upload the new one
            {
                string file;

                file = folder.Url + "/" + fileName;
                folder.Files.Delete(file);
            }

            // The third argument asks Add to overwrite a file of the same name, so the upload can
            // replace a file even when nMethod is not 1.
            folder.Files.Add(fileName, fileContents,true);
            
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
        Boolean result;

        result = false;

        try
        {
             SPWeb web = SPControl.GetContextWeb(Context);
             // An unknown list name makes the indexer throw, which the catch turns into false.
             SPList list = web.Lists[sListName];
             SPPermissionCollection pc = list.Permissions;

             web.CurrentUser.Update();

             // True only when the calling user may add items to the named list.
             result = pc.DoesUserHavePermissions(SPRights.AddListItems);
        }
        catch
        {
            result = false;

        }

        return result;
    }

    [WebMethod]
    public int GetUserPermission()
    { 
        int result;
        bool bAdmin;
        bool bContributor;

        // Codes: 1 when the user can manage lists on the site, 2 when not but can add items, and
        // -1 otherwise or when any step throws. For example, a user with add rights but not manage
        // rights gets 2.
        result = -1;

        try
        {
            SPWeb web = SPControl.GetContextWeb(Context);

            SPPermissionCollection pc = web.Permissions;

            web.CurrentUser.Update();

            bAdmin = pc.DoesUserHavePermissions(SPRights.ManageLists);
            
            if (bAdmin == true)
                result = 1;
            else
            {
                bContributor = pc.DoesUserHavePermissions(SPRights.AddListItems);
                
                 if (bContributor == true)
                    result = 2;
            }
           
        }
        catch
        {
            return result;
        }

        return result;
    }

    [WebMethod]
    public bool HasFileExist(string sFileName, string sTargetFolder)
    
    {
        string lookfor;

        // The lowercasing happens before the try, so a null file name throws out of the method
        // instead of returning false.
        lookfor = sFileName.ToLower();

        try
        {
            SPWeb web = SPControl.GetContextWeb(Context);
            SPFolder folder = web.GetFolder(sTargetFolder);

            foreach (SPFile file in folder.Files)
            {
                    
                 // Both names are lowercased before comparing, so "Report.DOC" matches
                 // "report.doc"; the first match returns true.
                 if (file.Name.ToLower().CompareTo(lookfor)==0)
                        return true;
            }

            return false;
        }
        catch 
        {
            return false;
        }

    }
    [WebMethod] 
    public bool CreateMyFolder(string sListName, string sFolderName)
    {

        try
        {
            SPWeb web = SPControl.GetContextWeb(Context);

            // sListName is resolved as a folder URL on the site, and the new folder is created
            // among its subfolders.
            SPFolderCollection sc = web.GetFolder(sListName).SubFolders;

            try
            {
                // A failed Add returns false from the inner catch, while the outer catch covers
                // failures in resolving the folder.
                sc.Add(sFolderName);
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

}
