/*
 * Console program that takes a site URL, user name, password and folder, uploads a small
 * example.txt into that folder, and then calls each service method, directly or through its
 * Begin/End pair, printing every result. Fewer than four arguments throw IndexOutOfRangeException.
 */
using System;
using System.Net;
using System.Text;

/// <summary>
/// Makes each call of the PMLinkWS.PM2003WS proxy against a site and prints what comes back.
/// Usage: Example.exe SITE_URL USER PASSWORD FOLDER
/// </summary>
class Example
{
	static void Main(string[] args)
	{
		PMLinkWS.PM2003WS proxy = new PMLinkWS.PM2003WS(args[0]);
		proxy.Credentials = new NetworkCredential(args[1], args[2]);
		string sFile = args[3] + "/example.txt";
		// DateTime.Now makes the contents differ on each run.
		byte[] contents = Encoding.UTF8.GetBytes("Uploaded by the PMLinkWS example at " + DateTime.Now);

		Console.WriteLine("UploadDocument: " + proxy.UploadDocument("example.txt", contents, args[3], 0));
		// With null for the callback and the state, End blocks until the reply arrives.
		Console.WriteLine("EndUploadDocument: " + proxy.EndUploadDocument(proxy.BeginUploadDocument("example.txt", contents, args[3], 0, null, null)));
		// This name differs from the uploaded one only in case; the next line asks about a name
		// that was never uploaded.
		Console.WriteLine("EndHasFileExist: " + proxy.EndHasFileExist(proxy.BeginHasFileExist("EXAMPLE.TXT", args[3], null, null)));
		Console.WriteLine("EndHasFileExist (missing.txt): " + proxy.EndHasFileExist(proxy.BeginHasFileExist("missing.txt", args[3], null, null)));
		Console.WriteLine("CheckOutDocument: " + proxy.CheckOutDocument(sFile));
		Console.WriteLine("EndCheckOutDocument (again): " + proxy.EndCheckOutDocument(proxy.BeginCheckOutDocument(sFile, null, null)));
		Console.WriteLine("CheckInDocument: " + proxy.CheckInDocument(sFile, "example"));
		Console.WriteLine("EndCheckInDocument (again): " + proxy.EndCheckInDocument(proxy.BeginCheckInDocument(sFile, "example", null, null)));
		Console.WriteLine("EndGetUserPermission: " + proxy.EndGetUserPermission(proxy.BeginGetUserPermission(null, null)));
		Console.WriteLine("EndAddQuickLink: " + proxy.EndAddQuickLink(proxy.BeginAddQuickLink(args[1], args[0] + "/" + sFile, args[0], null, null)));
	}
}
