using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DBUpdater.Tests
{
    /// <summary>
    /// Reaches the program's own handlers and fields, and answers the modal dialogs they open.
    /// </summary>
    static class Kit
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static Kit()
        {
            // LoadDictionary reads types.xml beside the running executable, here the test host.
            File.Copy("types.xml", Path.Combine(Application.StartupPath, "types.xml"), true);
        }

        /// <summary>A fresh copy of the sample catalogs and patch.</summary>
        public static string Catalogs()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dbu_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles("catalogs"))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            return dir;
        }

        public static string SqlConn(string dir) { return "Type=sqlserver;Data Source=" + dir + ";Initial Catalog=Shop;Uid=sa;Pwd=sa;Provider=SQLOLEDB"; }
        public static string OraConn(string dir) { return "Type=oracle;Data Source=" + dir + ";User id=ShopOra;Password=shop;Integrated Security=no"; }
        public static string Patch(string dir) { return Path.Combine(dir, "Shop_patch.xml"); }
        public static string Journal(string dir, string catalog) { string p = Path.Combine(dir, catalog + ".sql"); return File.Exists(p) ? File.ReadAllText(p) : ""; }

        /// <summary>The main window as the program starts it, then pointed at a private catalog copy.</summary>
        public static frmMain Main(string dir, bool oracle = false)
        {
            frmMain form = new frmMain();
            Call(form, "CreateSchema", Patch(dir), oracle ? OraConn(dir) : SqlConn(dir));
            return form;
        }

        /// <summary>
        /// The main window on a copy of the sample patch whose rows of one kind lack a field, so
        /// patching them fails (filling the XML tree may fail on them too, and says so).
        /// </summary>
        public static frmMain Broken(string dir, string kind, string field, bool oracle = false)
        {
            Patched(dir, patch => patch.Tables[kind].Columns.Remove(field));
            frmMain form = null;
            Answer(() => form = Main(dir, oracle));
            return form;
        }

        /// <summary>Changes the copy of the sample patch by edit.</summary>
        public static void Patched(string dir, Action<DataSet> edit)
        {
            DataSet patch = new DataSet();
            patch.ReadXml(Patch(dir));
            edit(patch);
            patch.WriteXml(Patch(dir), XmlWriteMode.WriteSchema);
        }

        public static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            FieldInfo field = type.GetField(name, Any);
            if (field != null) return (T)field.GetValue(target is Type ? null : target);
            return (T)type.GetProperty(name, Any).GetValue(target is Type ? null : target, null);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            foreach (MethodInfo method in type.GetMethods(Any))
                if (method.Name == name && method.GetParameters().Length == args.Length)
                {
                    try { return method.Invoke(target is Type ? null : target, args); }
                    catch (TargetInvocationException ex) { throw ex.InnerException; }
                }
            throw new MissingMethodException(type.Name, name);
        }

        /// <summary>Runs a menu or toolbar handler of the main window.</summary>
        public static void Click(frmMain form, string handler) { Call(form, handler, null, EventArgs.Empty); }

        /// <summary>Runs a context menu handler on a node, as a right click on it chooses the node.</summary>
        public static void OnNode(frmMain form, bool xml, string key, string handler)
        {
            typeof(frmMain).GetField("_selectedDbNode", Any).SetValue(form, Node(Tree(form, xml), key));
            Click(form, handler);
        }

        public static TreeView Tree(frmMain form, bool xml) { return Get<TreeView>(form, xml ? "tvXmlSchema" : "tvDbSchema"); }

        public static TreeNode Node(TreeView tree, string key) { TreeNode[] nodes = tree.Nodes.Find(key, true); return nodes.Length > 0 ? nodes[0] : null; }

        public static SchemaManager Manager { get { return frmMain.SchemaManagerInstance; } }

        /// <summary>The text of a message box.</summary>
        public static string Message(Form box) { return Get<string>(box, "msgbox_text"); }

        /// <summary>Answers a file dialog with the path, as a user types it and clicks Open or Save.</summary>
        public static DialogResult ChooseFile(Form dialog, string path)
        {
            Button ok = null;
            foreach (Control control in dialog.Controls)
            {
                if (control is ComboBox && control.Text == "") control.Text = path;
                if (control is Button && (control.Text == "Open" || control.Text == "Save")) ok = (Button)control;
            }
            ok.PerformClick();
            return DialogResult.None;
        }

        /// <summary>
        /// Runs act while every modal dialog that opens is handed to answer, which may set its
        /// controls and returns the result that closes it. Gives back the captions of the dialogs.
        /// </summary>
        public static List<string> Answer(Action act, Func<Form, DialogResult> answer = null)
        {
            List<string> captions = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            Exception failure = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in new ArrayList(Application.OpenForms))
                    if (form.Modal && form.Visible && form.DialogResult == DialogResult.None)
                    {
                        // A result set before the dialog's loop starts is reset, so this may run twice.
                        if (answered.Add(form)) captions.Add(form.Text);
                        DialogResult result;
                        try { result = answer == null ? DialogResult.OK : answer(form); }
                        catch (Exception ex) { failure = failure ?? ex; result = DialogResult.Cancel; }
                        if (result != DialogResult.None) form.DialogResult = result;
                    }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            // An answer that failed closed its dialog with Cancel; its error fails the test.
            if (failure != null) throw failure;
            return captions;
        }
    }
}
