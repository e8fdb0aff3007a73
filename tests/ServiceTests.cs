/*
 * Each theory runs once for Service.asmx and once for PM2003WS.asmx against the one site copy
 * shared by the run. Every name a test writes carries the .asmx name as a prefix, so the two runs
 * never touch the same file or folder. Checks go through the proxy's synchronous calls and then
 * read the result back from disk or site.xml.
 */
using System.IO;
using Xunit;

/// <summary>The seven calls of 001's Service.asmx and 002's PM2003WS.asmx, through SOAP on the stand-in.</summary>
[Collection("site")]
public class ServiceTests
{
	private readonly SiteFixture site;

	public ServiceTests(SiteFixture site)
	{
		this.site = site;
	}

	private string Upload(string asmx, string name)
	{
		// The name serves as both file name and contents: Upload("Service.asmx", "upload.txt")
		// stores TeamDocs/Plans/Service.asmxupload.txt holding upload.txt and returns that path.
		Assert.True(site.Proxy(asmx, "alice").UploadDocument(asmx + name, SiteFixture.Bytes(name), "TeamDocs/Plans", 0));
		return "TeamDocs/Plans/" + asmx + name;
	}

	[Theory, InlineData("Service.asmx"), InlineData("PM2003WS.asmx")]
	public void UploadDocumentStoresAndReplacesButNotWithoutContents(string asmx)
	{
		PMLinkWS.PM2003WS alice = site.Proxy(asmx, "alice");
		string url = Upload(asmx, "upload.txt");
		Assert.Equal("upload.txt", File.ReadAllText(site.Disk(url)));
		// Mode 1 replaces an existing file, and, as the checks below show, it fails without
		// creating anything when the name is new. Mode 0 both creates and replaces.
		Assert.True(alice.UploadDocument(asmx + "upload.txt", SiteFixture.Bytes("second"), "TeamDocs/Plans", 1));
		Assert.Equal("second", File.ReadAllText(site.Disk(url)));
		Assert.True(alice.UploadDocument(asmx + "upload.txt", SiteFixture.Bytes("third"), "TeamDocs/Plans", 0));
		Assert.Equal("third", File.ReadAllText(site.Disk(url)));

		Assert.False(alice.UploadDocument(asmx + "new.txt", SiteFixture.Bytes("x"), "TeamDocs/Plans", 1));
		Assert.False(File.Exists(site.Disk("TeamDocs/Plans/" + asmx + "new.txt")));
		// Null contents fail and leave no file behind.
		Assert.False(alice.UploadDocument(asmx + "null.txt", null, "TeamDocs/Plans", 0));
		Assert.False(File.Exists(site.Disk("TeamDocs/Plans/" + asmx + "null.txt")));
		Assert.False(alice.UploadDocument(asmx + "x.txt", SiteFixture.Bytes("x"), "TeamDocs/NoSuchFolder", 0));
	}

	[Theory, InlineData("Service.asmx"), InlineData("PM2003WS.asmx")]
	public void CheckOutDocumentChecksOutAFileOnce(string asmx)
	{
		string url = Upload(asmx, "checkout.txt");
		Assert.Equal("true", site.Proxy(asmx, "alice").CheckOutDocument(url));
		Assert.Equal("alice", site.CheckedOutTo(url));
		// A second check-out fails for anyone, the holder included, and the holder is kept.
		Assert.Equal("false", site.Proxy(asmx, "bob").CheckOutDocument(url));
		Assert.Equal("false", site.Proxy(asmx, "alice").CheckOutDocument(url));
		Assert.Equal("alice", site.CheckedOutTo(url));
		Assert.Equal("false", site.Proxy(asmx, "alice").CheckOutDocument("TeamDocs/Plans/missing.txt"));
	}

	[Theory, InlineData("Service.asmx"), InlineData("PM2003WS.asmx")]
	public void CheckInDocumentChecksInOnlyAFileCheckedOutToTheCaller(string asmx)
	{
		PMLinkWS.PM2003WS alice = site.Proxy(asmx, "alice");
		string url = Upload(asmx, "checkin.txt");
		// A file that is not checked out cannot be checked in.
		Assert.Equal("false", alice.CheckInDocument(url, ""));
		Assert.Equal("true", alice.CheckOutDocument(url));
		// Only the holder may check in; bob's attempt fails and leaves alice as holder.
		Assert.Equal("false", site.Proxy(asmx, "bob").CheckInDocument(url, ""));
		Assert.Equal("alice", site.CheckedOutTo(url));
		Assert.Equal("true", alice.CheckInDocument(url, "done"));
		Assert.Null(site.CheckedOutTo(url));
		Assert.Equal("false", alice.CheckInDocument("TeamDocs/Plans/missing.txt", ""));
	}

	[Theory, InlineData("Service.asmx"), InlineData("PM2003WS.asmx")]
	public void GetPermissonOfListTellsWhetherTheCallerMayAddItems(string asmx)
	{
		Assert.True(site.Proxy(asmx, "alice").GetPermissonOfList("Pictures"));
		// Lists are named by their display titles, such as Team Docs, not by folder paths such as
		// TeamDocs.
		Assert.True(site.Proxy(asmx, "bob").GetPermissonOfList("Team Docs"));
		Assert.False(site.Proxy(asmx, "bob").GetPermissonOfList("Pictures"));
		Assert.False(site.Proxy(asmx, "carol").GetPermissonOfList("Team Docs"));
		Assert.False(site.Proxy(asmx, "alice").GetPermissonOfList("No Such List"));
	}

	[Theory, InlineData("Service.asmx"), InlineData("PM2003WS.asmx")]
	public void GetUserPermissionGivesTheCallersLevel(string asmx)
	{
		Assert.Equal(1, site.Proxy(asmx, "alice").GetUserPermission());
		Assert.Equal(2, site.Proxy(asmx, "bob").GetUserPermission());
		Assert.Equal(-1, site.Proxy(asmx, "carol").GetUserPermission());
	}

	[Theory, InlineData("Service.asmx"), InlineData("PM2003WS.asmx")]
	public void HasFileExistFindsANameInAnyCase(string asmx)
	{
		PMLinkWS.PM2003WS bob = site.Proxy(asmx, "bob");
		Assert.True(bob.HasFileExist("PLAN.TXT", "TeamDocs/Plans"));
		Assert.False(bob.HasFileExist("plan.doc", "TeamDocs/Plans"));
		// Only the named folder is searched, not its subfolders.
		Assert.False(bob.HasFileExist("plan.txt", "TeamDocs"));
		Assert.False(bob.HasFileExist("plan.txt", "TeamDocs/NoSuchFolder"));
	}

	[Theory, InlineData("Service.asmx"), InlineData("PM2003WS.asmx")]
	public void CreateMyFolderCreatesANewFolderOnly(string asmx)
	{
		PMLinkWS.PM2003WS alice = site.Proxy(asmx, "alice");
		// The second argument is the full path of the new folder, here named after the service so
		// that each run makes its own.
		Assert.True(alice.CreateMyFolder("TeamDocs", "TeamDocs/Plans/" + asmx));
		Assert.True(Directory.Exists(site.Disk("TeamDocs/Plans/" + asmx)));
		Assert.False(alice.CreateMyFolder("TeamDocs", "TeamDocs/Plans/" + asmx));
		// A missing parent makes the call fail, and no parent is created along the way.
		Assert.False(alice.CreateMyFolder("TeamDocs", "TeamDocs/NoSuchFolder/" + asmx));
		Assert.False(Directory.Exists(site.Disk("TeamDocs/NoSuchFolder")));
	}
}
