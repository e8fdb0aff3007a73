// Runs PMLink2003 as its users do, for the client's tests: "Driver.exe JOBFILE STEP..." calls
// SetFolder's Main, which takes JOBFILE as its argument, and a timer on the UI thread plays the
// user: it prints each message box and UploadErr list, and does the next step when its window is
// on top. A step is "Window:action:argument..."; "SetFolder:hold:NAME" keeps a job file open for
// writing, as an editor does.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Plays a queue of step strings against the client's windows. Main queues the arguments after the
/// job file, starts a 100 ms UI timer and runs SetFolder's Main by reflection. Each Tick takes the
/// last visible form, reports message boxes and UploadErr lists without using a step, and runs the
/// next step only when its prefix names that form's type.
/// </summary>
static class Driver
{
	static Queue steps;
	static string jobFolder;
	static FileStream held;

	static object Field(object owner, string name)
	{
		// A wrong name makes GetField return null, and then this line throws.
		return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
	}

	static void Click(Form form, string button)
	{
		// BeginInvoke puts the click off until Tick has returned, so a handler that opens a modal
		// dialog does not run inside this tick.
		form.BeginInvoke(new MethodInvoker(((Button)Field(form, button)).PerformClick));
	}

	static string Tree(TreeNodeCollection nodes)
	{
		string paths = "";
		foreach (TreeNode node in nodes)
			paths += "|" + node.FullPath + Tree(node.Nodes);
		return paths;
	}

	[STAThread]
	static void Main(string[] args)
	{
		steps = new Queue(args);
		steps.Dequeue();
		// Keeps the trailing backslash. With none, LastIndexOf gives -1 and the folder is empty,
		// so held names resolve against the working directory.
		jobFolder = args[0].Substring(0, args[0].LastIndexOf('\\') + 1);
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += Tick;
		timer.Start();
		typeof(PMLink2003.SetFolder).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
		Console.WriteLine("exit");
	}

	static void Tick(object sender, EventArgs e)
	{
		Form form = null;
		foreach (Form open in Application.OpenForms)
			if (open.Visible)
				form = open;
		if (form == null)
			return;
		string name = form.GetType().Name;
		if (name == "MessageBoxForm")
		{
			Console.WriteLine("MessageBox: " + Field(form, "msgbox_text"));
			form.Close();
			return;
		}
		if (name == "UploadErr")
		{
			foreach (object item in ((ListBox)Field(form, "ErrFileLst")).Items)
				Console.WriteLine("UploadErr: " + item);
			Click(form, "IDOK");
			return;
		}
		// A step waits unchanged until its window is the one found.
		if (steps.Count == 0 || !((string)steps.Peek()).StartsWith(name + ":"))
			return;
		string[] step = ((string)steps.Dequeue()).Split(':');
		switch (name + ":" + step[1])
		{
			case "UserInfo:login":
				((TextBox)Field(form, "textUserName")).Text = step[2];
				((TextBox)Field(form, "textPassword")).Text = step[3];
				((CheckBox)Field(form, "ckSaveLogIn")).Checked = step.Length > 4;
				Click(form, "IDOK");
				break;
			case "SetFolder:dump":
				ComboBox lists = (ComboBox)Field(form, "cmbList");
				string items = "";
				foreach (object item in lists.Items)
					items += "|" + item;
				Console.WriteLine("Lists: " + items + " Tree: " + Tree(((TreeView)Field(form, "treeFolder")).Nodes) + " CreateList: " + ((Button)Field(form, "btnCreateLst")).Enabled);
				break;
			case "SetFolder:select":
				((ComboBox)Field(form, "cmbList")).SelectedIndex = int.Parse(step[2]);
				break;
			case "SetFolder:node":
				TreeView tree = (TreeView)Field(form, "treeFolder");
				tree.SelectedNode = tree.Nodes[0];
				for (int i = 2; i < step.Length; i++)
					foreach (TreeNode node in tree.SelectedNode.Nodes)
						if (node.Text == step[i])
							tree.SelectedNode = node;
				break;
			case "SetFolder:hold":
				// FileShare.Read lets the client read the file but not write it while held stays
				// open.
				held = new FileStream(jobFolder + step[2], FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
				break;
			case "SetFolder:checkout":
				((RadioButton)Field(form, "rdCheckOut")).Checked = true;
				break;
			case "SetName:name":
				((TextBox)Field(form, "textName")).Text = step[2];
				((RadioButton)Field(form, "ListPic")).Checked = step[3] == "pic";
				Click(form, "FDOK");
				break;
			case "UploadSet:answer":
				Console.WriteLine("UploadSet: " + Field(form, "m_sFileName") + " apply-all shown: " + ((CheckBox)Field(form, "ckApplyAll")).Visible);
				((RadioButton)Field(form, new string[] { "rdOverwrite", "rdDelete", "rdSkip" }[int.Parse(step[2])])).Checked = true;
				((CheckBox)Field(form, "ckApplyAll")).Checked = step.Length > 3;
				Click(form, "IDOK");
				break;
			default:
				Click(form, step[1]);
				break;
		}
	}
}
