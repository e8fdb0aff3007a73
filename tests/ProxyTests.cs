/*
 * Each test makes a proxy as alice or bob and pairs every Begin call, given no callback or state,
 * with its End, which waits for the reply. It then checks the site's files or site.xml on disk.
 */
using System.IO;
using System.Xml;
using Xunit;

/// <summary>PMLinkWS.PM2003WS's asynchronous calls and AddQuickLink, against PM2003WS.asmx on the stand-in.</summary>
[Collection("site")]
public class ProxyTests
{
	private readonly SiteFixture site;

	public ProxyTests(SiteFixture site)
	{
		this.site = site;
	}

	[Fact]
	public void BeginEndUploadCheckOutAndCheckIn()
	{
		PMLinkWS.PM2003WS alice = site.Proxy("PM2003WS.asmx", "alice");
		Assert.True(alice.EndUploadDocument(alice.BeginUploadDocument("proxy.txt", SiteFixture.Bytes("proxy"), "TeamDocs", 0, null, null)));
		Assert.Equal("proxy", File.ReadAllText(site.Disk("TeamDocs/proxy.txt")));
		Assert.Equal("true", alice.EndCheckOutDocument(alice.BeginCheckOutDocument("TeamDocs/proxy.txt", null, null)));
		Assert.Equal("alice", site.CheckedOutTo("TeamDocs/proxy.txt"));
		Assert.Equal("true", alice.EndCheckInDocument(alice.BeginCheckInDocument("TeamDocs/proxy.txt", "", null, null)));
		Assert.Null(site.CheckedOutTo("TeamDocs/proxy.txt"));
	}

	[Fact]
	public void BeginEndGetUserPermissionAndHasFileExist()
	{
		PMLinkWS.PM2003WS bob = site.Proxy("PM2003WS.asmx", "bob");
		Assert.Equal(2, bob.EndGetUserPermission(bob.BeginGetUserPermission(null, null)));
		// The mixed-case name still matches the site's plan.txt.
		Assert.True(bob.EndHasFileExist(bob.BeginHasFileExist("Plan.Txt", "TeamDocs/Plans", null, null)));
		Assert.False(bob.EndHasFileExist(bob.BeginHasFileExist("missing.txt", "TeamDocs/Plans", null, null)));
	}

	[Fact]
	public void AddQuickLinkAddsALinkTitledWithTheFileNameToTheAccount()
	{
		PMLinkWS.PM2003WS alice = site.Proxy("PM2003WS.asmx", "alice");
		string file = site.Url + "/TeamDocs/Plans/plan.txt";
		// The domain prefix is dropped, and the link is stored with Account bob.
		Assert.True(alice.EndAddQuickLink(alice.BeginAddQuickLink("DOMAIN\\bob", file, site.Url, null, null)));
		Assert.True(alice.AddQuickLink("alice", file, site.Url));
		// An unknown account returns false and adds no link, which keeps the count below at two.
		Assert.False(alice.EndAddQuickLink(alice.BeginAddQuickLink("nobody", file, site.Url, null, null)));
		XmlNodeList links = site.SiteXml().SelectNodes("/Site/QuickLink[@Title='plan.txt']");
		// Two holds only if the copied site starts with no link titled plan.txt. Links come back
		// in document order, bob's first.
		Assert.Equal(2, links.Count);
		Assert.Equal("bob", ((XmlElement)links[0]).GetAttribute("Account"));
		Assert.Equal(file, ((XmlElement)links[1]).GetAttribute("Url"));
	}
}
