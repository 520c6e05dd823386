/*
 * Lets the user pick a named connection string from the executable's configuration file,
 * optionally edit, save or delete it, and returns the result in connection_string. Loading binds
 * the combo to a table built from the config file, and selecting an entry parses it into the
 * server, catalog, user, password and type controls. A shared validation handler gates the OK and
 * save buttons on those fields. OK and save rebuild a string from the controls, and save, add and
 * delete write straight back to the config file and then refresh the cached section.
 */
using System;
using System.Windows.Forms;
using System.Configuration;

namespace DBUpdater
{
    public partial class frm_open_db_dialog : Form
    {

        /// <summary>
        /// Holds the selected entry's raw string, then the string rebuilt from the controls once OK
        /// is clicked; the caller reads it after the dialog closes.
        /// </summary>
        public string connection_string = "";
        public frm_open_db_dialog()
        {
            InitializeComponent();            
            LoadData();            
        }

        private void LoadData()
        {
            try
            {
                // Display and value members are set before DataSource so the combo binds to the
                // Name and ConnectionString columns of the table built below.
                cb_name.DisplayMember = "Name";
                cb_name.ValueMember = "ConnectionString";
                cb_name.DataSource = get_connection_strings_list();
                // Selecting index 0 raises SelectedIndexChanged, which fills the text boxes; their
                // TextChanged handlers then decide whether OK is enabled.
                if (cb_name.Items.Count > 0)
                    cb_name.SelectedIndex = 0;
                // Only the exact, case-sensitive string "true" unlocks editing; a missing setting
                // reads as null and leaves the fields disabled.
                if (ConfigurationManager.AppSettings["can_edit_connections_at_open"]  == "true" )
                {
                    btnDeleteConn.Enabled = txt_server.Enabled = txt_catalog.Enabled = txt_user.Enabled = txt_pass.Enabled = rbOracle.Enabled = rbSqlserver.Enabled = true;
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            cb_name.Focus();
            
        }

       public System.Data.DataTable get_connection_strings_list()
        {
            System.Data.DataTable dt = new System.Data.DataTable("ConnectionStrings");
            System.Data.DataColumn dc = new System.Data.DataColumn("ConnectionString", typeof(System.String));
            dt.Columns.Add(dc);
            dc = new System.Data.DataColumn("Name", typeof(System.String));
            dt.Columns.Add(dc);
            try
            {
                // Reads the config file from disk on every call rather than the cached
                // ConfigurationManager.ConnectionStrings, so entries just saved or dropped appear.
                foreach (ConnectionStringSettings connection in ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings)
                {
                    // Keeps only entries whose text contains SQLSERVER or ORACLE in any case;
                    // strings built by GetCurrentConnectionString pass because they carry
                    // Type=sqlserver or Type=oracle.
                    if ((connection.ConnectionString.ToUpper().Contains("SQLSERVER") || connection.ConnectionString.ToUpper().Contains("ORACLE")))
                    {
                        System.Data.DataRow drow = dt.NewRow();
                        drow["ConnectionString"] = connection.ConnectionString;
                        drow["Name"] = connection.Name; ;
                        dt.Rows.Add(drow);
                    }

                }

            }
            catch {
                // On any failure the caller still gets the two-column table, just empty, so the
                // combo binding stays valid.
                dt.Rows.Clear();
            }
            
            return dt;

        }

        private void cb_catalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while the combo has no bound item, for example during
            // rebinding.
            if (cb_name.SelectedValue == null)
                return;
            connection_string = cb_name.SelectedValue.ToString();
            System.Data.Common.DbConnectionStringBuilder connectionStringBuilder = new System.Data.Common.DbConnectionStringBuilder();
            connectionStringBuilder.ConnectionString = connection_string;
            // Only the catalog is cleared; server, user and password keep their previous text when
            // the new string lacks those keys.
            txt_catalog.Text = "";
            if (connectionStringBuilder.ContainsKey("Data Source"))
                txt_server.Text = connectionStringBuilder["Data Source"].ToString();
            if (connectionStringBuilder.ContainsKey("Initial Catalog"))
                txt_catalog.Text = connectionStringBuilder["Initial Catalog"].ToString();
            if (connectionStringBuilder.ContainsKey("Uid"))
                txt_user.Text = connectionStringBuilder["Uid"].ToString();
            // The builder matches keys case-insensitively, and when both forms are present the
            // later check wins, so "User id" overrides "Uid" and "Password" overrides "Pwd".
            if (connectionStringBuilder.ContainsKey("User id"))
                txt_user.Text = connectionStringBuilder["User id"].ToString();
            if (connectionStringBuilder.ContainsKey("Pwd"))
                txt_pass.Text = connectionStringBuilder["Pwd"].ToString();
            if (connectionStringBuilder.ContainsKey("Password"))
                txt_pass.Text = connectionStringBuilder["Password"].ToString();
            if (connectionStringBuilder.ContainsKey("Type"))
            {
                // Only the lowercase value "oracle" selects Oracle, and any other Type value
                // selects SqlServer; without a Type key the radio buttons stay as they were.
                if (connectionStringBuilder["Type"].ToString() == "oracle")
                    rbOracle.Checked = true;
                else
                    rbSqlserver.Checked = true;

            }

        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Rebuilds from the controls so edits made after selection are returned; the button's
            // DialogResult then closes the form.
            connection_string = GetCurrentConnectionString();
        }

        

        private void rbSqlserver_CheckedChanged(object sender, EventArgs e)
        {
            // Runs when rbSqlserver is checked or unchecked, so it also covers switching to
            // Oracle. Only the exact value "false" disables the catalog, so a missing setting
            // leaves it enabled under SqlServer.
            if (ConfigurationManager.AppSettings["can_edit_connections_at_open"] == "false"
                || rbOracle.Checked)
                txt_catalog.Enabled = false;
            else
                txt_catalog.Enabled = true;
            // Revalidates because the catalog is required only for SqlServer.
            txt_TextChanged(sender, e);
        }

        private void txt_server_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by all four text boxes: typing clears the chosen name, so a later save falls
            // back to the catalog text as the name unless a name is typed again.
            cb_name.Text = "";
        }

        private void btnSaveConn_Click(object sender, EventArgs e)
        {
            string strName = null;
            string strConnString = GetCurrentConnectionString();

            if (!cb_name.Text.Trim().Equals(string.Empty))            
                strName = cb_name.Text;
            else
                strName = txt_catalog.Text;

            // This reads the config file itself: Mono's RefreshSection does not renew the cached
            // section after a write.
            if (ConfigContainsKey(strName) == true)
            {
                // modify it!
                ModifyConnectionString(strName, strConnString);
            }
            else
            {
                // add it!
                AddConnectionString(strName, strConnString);
            }
        }

        private void btnDeleteConn_Click(object sender, EventArgs e)
        {
            // remove the connection string from the config file
            string strName = cb_name.Text;
            // Deletes by the combo text, so a typed name that is not in the file removes nothing.
            DropConnectionString(strName);            
            // Clearing the fields raises TextChanged, which disables OK and save until a new entry
            // is selected.
            cb_name.Text = txt_server.Text = txt_catalog.Text = txt_user.Text = txt_pass.Text = string.Empty;            
            LoadData();
        }

        private string GetCurrentConnectionString()
        {
            // produce a connection string from the controls' contents
            System.Data.Common.DbConnectionStringBuilder connectionStringBuilder = new System.Data.Common.DbConnectionStringBuilder();
            // Oracle strings omit the catalog. The SqlServer form adds its keys in order, for
            // example Type sqlserver, Data Source srv, Initial Catalog db, Uid u, Pwd p and
            // Provider SQLOLEDB, joined as key=value pairs separated by semicolons.
            if (rbOracle.Checked)
            {
                connectionStringBuilder.Add("Type", "oracle");
                connectionStringBuilder.Add("Data Source", txt_server.Text);
                connectionStringBuilder.Add("User id", txt_user.Text);
                connectionStringBuilder.Add("Password", txt_pass.Text);
                connectionStringBuilder.Add("Integrated Security", "no");
            }
            else
            {
                connectionStringBuilder.Add("Type", "sqlserver");
                connectionStringBuilder.Add("Data Source", txt_server.Text);
                connectionStringBuilder.Add("Initial Catalog", txt_catalog.Text);
                connectionStringBuilder.Add("Uid", txt_user.Text);
                connectionStringBuilder.Add("Pwd", txt_pass.Text);
                connectionStringBuilder.Add("Provider", "SQLOLEDB");
            }
            return connectionStringBuilder.ToString();
        }

        private Boolean ConfigContainsKey(string name)
        {
            foreach (ConnectionStringSettings con in ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings)
            {
                // Name comparison is ordinal and case-sensitive.
                if (con.Name == name)
                    return true;
            }

            return false;
        }

        private void ModifyConnectionString(string name, string connString)
        {
            // Modify the connection string section.
            System.Configuration.Configuration config =
                    ConfigurationManager.OpenExeConfiguration(
                    ConfigurationUserLevel.None);
            ConnectionStringsSection section = config.ConnectionStrings;
            // The name is known to exist because this is called only after ConfigContainsKey
            // returns true.
            ConnectionStringSettings conElem = section.ConnectionStrings[name];
            conElem.ConnectionString = connString;
            // Modified mode writes back only the changed elements. The refresh that follows makes
            // ConfigurationManager reread the section on its next access.
            config.Save(ConfigurationSaveMode.Modified);

            // Force a reload of a changed section.
            ConfigurationManager.RefreshSection("connectionStrings");
        }

        private void AddConnectionString(string name, string connString)
        {
            // Modify the connection string section.
            System.Configuration.Configuration config =
                    ConfigurationManager.OpenExeConfiguration(
                    ConfigurationUserLevel.None);
            ConnectionStringsSection section = config.ConnectionStrings;

            // Create a connection string element
            ConnectionStringSettings conElem = new ConnectionStringSettings(name, connString);
            
            // Add the element
            section.ConnectionStrings.Add(conElem);

            config.Save(ConfigurationSaveMode.Modified);

            // Force a reload of a changed section.
            ConfigurationManager.RefreshSection("connectionStrings");
        }

        private void DropConnectionString(string name)
        {
            // Modify the connection string section.
            System.Configuration.Configuration config =
                    ConfigurationManager.OpenExeConfiguration(
                    ConfigurationUserLevel.None);
            ConnectionStringsSection section = config.ConnectionStrings;
            // Delete the element
            section.ConnectionStrings.Remove(name);
            
            config.Save(ConfigurationSaveMode.Modified);

            // Force a reload of a changed section.
            ConfigurationManager.RefreshSection("connectionStrings");
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
           // OK and save are enabled only when the fields hold non-blank text; the catalog is
           // wanted only while SqlServer is selected.
           if (txt_server.Text.Trim().Equals(string.Empty) 
                || (rbSqlserver.Checked && txt_catalog.Text.Trim().Equals(string.Empty)) 
                || txt_user.Text.Trim().Equals(string.Empty) 
                || txt_pass.Text.Trim().Equals(string.Empty))
            {
                // Whitespace-only text counts as blank; for example, a server of "  " keeps both
                // buttons disabled.
                btn_ok.Enabled = false;
                btnSaveConn.Enabled = false;
            }
            else
            {
                btn_ok.Enabled = true;
                btnSaveConn.Enabled = true;
            }
        
        }




       
    }
}
