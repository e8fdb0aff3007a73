/*
 * End-to-end tests that run the desktop client as a child process under Mono, scripted by the
 * steps handed to Driver.exe. Each test compares the client's standard output with the expected
 * text; that output holds message boxes, dialog events, upload errors and the final exit. Tests
 * also inspect the settings file and the site's files. Each test prepares its own job folder
 * first: SignIn writes the saved sign-in, FileList writes the file list and local files, and
 * OnServer seeds the server. Only then does Run start the client.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

/// <summary>
/// PMLink2003 started on a job folder as its users start it (Driver.exe plays the user, under the
/// display of the test run), against the stand-in.
/// </summary>
[Collection("site")]
public class ClientTests
{
	private readonly SiteFixture site;
	/// <summary>
	/// A fresh folder for each test, since xUnit constructs the class anew for each one.
	/// </summary>
	private readonly string job = Path.Combine(Path.GetTempPath(), "pmlink-job-" + Guid.NewGuid().ToString("N"));
	private readonly string bin = AppDomain.CurrentDomain.BaseDirectory;

	public ClientTests(SiteFixture site)
	{
		this.site = site;
		Directory.CreateDirectory(job);
		File.WriteAllText(Path.Combine(job, "job.txt"), "job");
		// These go into the client's working directory and are rewritten before every test.
		File.WriteAllText(Path.Combine(bin, "Pm.ini"), "[ProductInfo]\r\nProductName=PM\r\nProductOriVersion=1.0\r\n");
		File.WriteAllText(Path.Combine(bin, "Encrypt.txt"), "SOFTWARE\\Renvoria\\PM\\1.0\\PMLinkSP2003\\=alice-pw\n");
	}

	private void FileList(int count, params string[] names)
	{
		// Count is written as given, independent of the names: FileList(1, "newa.txt") writes
		// Count=1 and file0=<job>\newa.txt, each line ending in CRLF.
		string ini = "[FileList]\r\nCount=" + count + "\r\n";
		for (int i = 0; i < names.Length; i++)
			ini += "file" + i + "=" + job + "\\" + names[i] + "\r\n";
		File.WriteAllText(Path.Combine(job, "FileList.ini"), ini);
		// Only names starting with "new" get a local file, holding "local " plus the name; other
		// names, such as missing.txt, stay absent and fail to upload.
		foreach (string name in names)
			if (name.StartsWith("new"))
				File.WriteAllText(Path.Combine(job, name), "local " + name);
	}

	private void SignIn(string user)
	{
		// Saves a sign-in with no password and bSaveLogin=0; the test that passes an empty user
		// name scripts the sign-in dialog next.
		File.WriteAllText(Path.Combine(job, "PMLinkSP2003.ini"), "[SharePoint]\r\nUsername=" + user + "\r\nSite=" + site.Url + "\r\nDomain=\r\nbSaveLogin=0\r\n");
	}

	private string Ini()
	{
		return File.ReadAllText(Path.Combine(job, "PMLinkSP2003.ini"));
	}

	private void OnServer(string name, string user)
	{
		// Places a copy whose contents are "server" in TeamDocs/Plans and, when a user is given,
		// checks it out to that user.
		Assert.True(site.Proxy("PM2003WS.asmx", "alice").UploadDocument(name, SiteFixture.Bytes("server"), "TeamDocs/Plans", 0));
		if (user != null)
			Assert.Equal("true", site.Proxy("PM2003WS.asmx", user).CheckOutDocument("TeamDocs/Plans/" + name));
	}

	private string Run(params string[] steps)
	{
		// Each step becomes one quoted argument: steps A and B give Driver.exe "<job>\job.txt" "A"
		// "B".
		ProcessStartInfo start = new ProcessStartInfo("mono", "Driver.exe \"" + job + "\\job.txt\" \"" + string.Join("\" \"", steps) + "\"");
		start.WorkingDirectory = bin;
		start.UseShellExecute = false;
		start.RedirectStandardOutput = true;
		// MONO_IOMAP=all lets Mono resolve the Windows-style backslashed paths used here.
		start.EnvironmentVariables["MONO_IOMAP"] = "all";
		Process client = Process.Start(start);
		// Reading asynchronously keeps the child from blocking on a full output pipe; if output
		// has not ended after 90 seconds, the child is killed and the assertion below fails.
		System.Threading.Tasks.Task<string> read = client.StandardOutput.ReadToEndAsync();
		string output = read.Wait(90000) ? read.Result : null;
		if (output == null)
			client.Kill();
		Assert.True(output != null && client.WaitForExit(10000), "PMLink2003 did not end");
		return output;
	}

	[Fact]
	public void MissingFileListOrACountOfZeroShowsTheErrorAndEnds()
	{
		// A missing FileList.ini and one with Count=0 give the same message before the client
		// exits.
		string message = "MessageBox: Cannot read the file list: " + job + "\\FileList.ini\nexit\n";
		Assert.Equal(message, Run("SetFolder:IDCANCEL"));
		FileList(0);
		Assert.Equal(message, Run("SetFolder:IDCANCEL"));
	}

	[Fact]
	public void SavedSignInShowsTheLibrariesAndFoldersAndRecordsTheSite()
	{
		SignIn("alice");
		FileList(1, "newcancel.txt");
		// The two underscore folders and the libraries' Forms folders must not appear in the
		// folder tree.
		Directory.CreateDirectory(site.Disk("TeamDocs/_w"));
		Directory.CreateDirectory(site.Disk("TeamDocs/_t"));
		string output = Run("SetFolder:dump", "SetFolder:select:1", "SetFolder:dump", "SetFolder:IDCANCEL");
		Assert.Contains("Lists: |Team Docs|Pictures", output);
		Assert.DoesNotContain("Tasks", output);
		Assert.Contains(" Tree: |Team Docs|Team Docs/Plans", output);
		Assert.DoesNotContain("/Forms", output);
		Assert.DoesNotContain("/_", output);
		Assert.Contains(" Tree: |Pictures CreateList: True", output);
		// The site is recorded under [sites] even though the dialog was cancelled and nothing was
		// uploaded.
		Assert.Contains("[sites]\r\nSite0=" + site.Url + "\r\nCount=1", Ini());
		Assert.False(File.Exists(site.Disk("TeamDocs/newcancel.txt")));
	}

	[Fact]
	public void SignInDialogRefusesAWrongPasswordAndSavesTheSignIn()
	{
		SignIn("");
		FileList(1, "newa.txt");
		// After the message, the wrong password leaves the dialog open, so the next step signs in
		// again in the same dialog and saves.
		string output = Run("UserInfo:login:bob:wrong", "UserInfo:login:bob:bob-pw:save", "SetFolder:dump", "SetFolder:IDCANCEL");
		Assert.StartsWith("MessageBox: Cannot sign in to " + site.Url + " with this user name and password.\nLists: |Team Docs", output);
		Assert.DoesNotContain("|Pictures", output);
		Assert.Contains("CreateList: False", output);
		Assert.Contains("Username=bob\r\n", Ini());
		Assert.Contains("bSaveLogin=1\r\n", Ini());
	}

	[Fact]
	public void CancelInTheSignInDialogEndsTheProgram()
	{
		SignIn("bob");
		FileList(1, "newa.txt");
		Assert.Equal("exit\n", Run("UserInfo:IDCANCEL"));
	}

	[Fact]
	public void CreateFolderAddsItUnderTheSelectedFolderAndRefusesReservedTakenAndLongNames()
	{
		SignIn("alice");
		FileList(1, "newa.txt");
		// The first folder, made before any node step, lands in TeamDocs. "_W" is refused as
		// reserved, and "plans" is refused as existing although the site's folder is named Plans.
		// Forms is allowed under Plans, and a 240-character name is refused for the 260-character
		// URL limit.
		string output = Run("SetFolder:btnCreateFolder", "SetName:name:Drafts:doc",
			"SetFolder:node", "SetFolder:btnCreateFolder", "SetName:name:_W:doc",
			"SetFolder:node", "SetFolder:btnCreateFolder", "SetName:name:plans:doc",
			"SetFolder:node:Plans", "SetFolder:btnCreateFolder", "SetName:name:Forms:doc",
			"SetFolder:node:Plans", "SetFolder:btnCreateFolder", "SetName:name:" + new string('x', 240) + ":doc",
			"SetFolder:dump", "SetFolder:IDCANCEL");
		Assert.True(Directory.Exists(site.Disk("TeamDocs/Drafts")));
		Assert.True(Directory.Exists(site.Disk("TeamDocs/Plans/Forms")));
		Assert.Contains("|Team Docs/Drafts", output);
		Assert.Contains("MessageBox: \"_W\" is a reserved name", output);
		Assert.Contains("MessageBox: A folder named \"plans\" exists already.\n", output);
		Assert.Contains("MessageBox: The URL would be longer than 260 characters.\n", output);
		Assert.False(Directory.Exists(site.Disk("TeamDocs/Plans/" + new string('x', 240))));
	}

	[Fact]
	public void CreateLibraryAddsItFirstAndRefusesATakenTitle()
	{
		SignIn("alice");
		FileList(1, "newa.txt");
		string output = Run("SetFolder:btnCreateLst", "SetName:name:Specs:doc", "SetFolder:dump",
			"SetFolder:btnCreateLst", "SetName:name:Photos:pic",
			"SetFolder:btnCreateLst", "SetName:name:Pictures:pic", "SetFolder:IDCANCEL");
		// The new library is listed first and selected; the doc and pic kinds map to templates 101
		// and 109.
		Assert.Contains("Lists: |Specs|Team Docs|Pictures Tree: |Specs CreateList: True", output);
		Assert.Contains("MessageBox: A library named \"Pictures\" exists already.\n", output);
		XmlDocument xml = site.SiteXml();
		Assert.Equal("101", ((XmlElement)xml.SelectSingleNode("/Site/List[@Title='Specs']")).GetAttribute("Template"));
		Assert.Equal("109", ((XmlElement)xml.SelectSingleNode("/Site/List[@Title='Photos']")).GetAttribute("Template"));
		Assert.Single(xml.SelectNodes("/Site/List[@Title='Pictures']"));
	}

	[Fact]
	public void UploadOverwritesForAllChecksInAndListsFailures()
	{
		SignIn("alice");
		OnServer("new7a.txt", "alice");
		OnServer("new7b.txt", null);
		// A 127-character name: 3 + 120 + 4.
		string tooLong = "new" + new string('y', 120) + ".txt";
		FileList(5, "new7a.txt", "new7b.txt", "missing.txt", tooLong, "new7c.txt");
		// One answer of 0 with apply-all also covers new7b, so only one UploadSet line appears;
		// new7a, checked out beforehand to the signed-in user, ends up checked in.
		string output = Run("SetFolder:node:Plans", "SetFolder:hold:new7c.txt", "SetFolder:IDOK", "UploadSet:answer:0:all");
		Assert.Equal("UploadSet: new7a.txt apply-all shown: True\nUploadErr: " + job + "\\missing.txt\nUploadErr: " + job + "\\" + tooLong + "\nexit\n", output);
		Assert.False(File.Exists(site.Disk("TeamDocs/Plans/" + tooLong)));
		Assert.Equal("local new7a.txt", File.ReadAllText(site.Disk("TeamDocs/Plans/new7a.txt")));
		Assert.Equal("local new7b.txt", File.ReadAllText(site.Disk("TeamDocs/Plans/new7b.txt")));
		Assert.Equal("local new7c.txt", File.ReadAllText(site.Disk("TeamDocs/Plans/new7c.txt")));
		Assert.Null(site.CheckedOutTo("TeamDocs/Plans/new7a.txt"));
	}

	[Fact]
	public void UploadDeletesOrSkipsTheRestAsChosenAndChecksOut()
	{
		SignIn("alice");
		OnServer("new8d.txt", null);
		OnServer("new8s.txt", null);
		FileList(4, "new8n.txt", "new8d.txt", "new8s.txt", "new8z.txt");
		// With check-out chosen, new8n is new and new8d is deleted and then replaced. Answering 2
		// at new8s skips it and new8z, so both appear as upload errors.
		string output = Run("SetFolder:node:Plans", "SetFolder:checkout", "SetFolder:IDOK", "UploadSet:answer:1", "UploadSet:answer:2");
		Assert.Equal("UploadSet: new8d.txt apply-all shown: True\nUploadSet: new8s.txt apply-all shown: True\nUploadErr: " + job + "\\new8s.txt\nUploadErr: " + job + "\\new8z.txt\nexit\n", output);
		Assert.Equal("local new8n.txt", File.ReadAllText(site.Disk("TeamDocs/Plans/new8n.txt")));
		Assert.Equal("local new8d.txt", File.ReadAllText(site.Disk("TeamDocs/Plans/new8d.txt")));
		Assert.Equal("server", File.ReadAllText(site.Disk("TeamDocs/Plans/new8s.txt")));
		Assert.False(File.Exists(site.Disk("TeamDocs/Plans/new8z.txt")));
		Assert.Equal("alice", site.CheckedOutTo("TeamDocs/Plans/new8n.txt"));
		Assert.Equal("alice", site.CheckedOutTo("TeamDocs/Plans/new8d.txt"));
	}
}
