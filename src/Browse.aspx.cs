/*
 * Lists every row of companydetailsview in GridView1 on each request and keeps the first cell of a
 * row the user selects. Page_Load opens a connection from the "connstr" setting, binds a data
 * reader directly to the grid and closes the connection afterwards.
 */
using System;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;


/// <summary>
/// Summary description for Browse
/// </summary>
[CompilerGlobalScopeAttribute()]
public class Browse : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.SiteMapPath SiteMapPath1;

    protected global::System.Web.UI.WebControls.GridView GridView1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Read when the page object is constructed. If no "connstr" entry exists, the indexer yields
    /// null and reading ConnectionString throws NullReferenceException.
    /// </summary>
    private string strconnection = System.Configuration.ConfigurationManager.ConnectionStrings["connstr"].ConnectionString;

    /// <summary>
    /// Set only by the selection handler, and it lasts only for the current request because each
    /// request gets a new page instance.
    /// </summary>
    private string rowid = "";

    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e) {
        string strSql = "SELECT * from companydetailsview";
        System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection();
        con.ConnectionString = strconnection;
        con.Open();
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
        cmd.Connection = con;
        cmd.CommandType = System.Data.CommandType.Text;
        cmd.CommandText = strSql;
        System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader();
        this.GridView1.DataSource = reader;
        // DataBind reads the reader to its end while the connection is still open, so it must come
        // before Close.
        this.GridView1.DataBind();
        con.Close();
    }

    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e) {
        GridViewRow row = this.GridView1.SelectedRow;
        // Cells[0].Text is the displayed text of the first column of the selected row.
        rowid = row.Cells[0].Text;
    }
}
