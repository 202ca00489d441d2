/*
 * Shows one company record and its executives, chosen by the CompanyID query-string value. On the
 * first load only, the category and state drop-downs are filled from DALCategory tables. On every
 * request one connection is opened. The executive rows are bound to GridView1 first, and then the
 * company row's columns are copied into the text boxes. That order matters because the connection
 * allows only one open reader at a time. The drop-down lists must already hold items before their
 * SelectedValue is set from the company row.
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
/// BrowseDetails 的摘要描述
/// </summary>
[CompilerGlobalScopeAttribute()]
public class BrowseDetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.SiteMapPath SiteMapPath1;

    protected global::System.Web.UI.WebControls.Label lblcategory;

    protected global::System.Web.UI.WebControls.DropDownList ddlcategory;

    protected global::System.Web.UI.WebControls.Label lblcmpnyname;

    protected global::System.Web.UI.WebControls.TextBox txtcompanyname;

    protected global::System.Web.UI.WebControls.Label lblprofile;

    protected global::System.Web.UI.WebControls.TextBox txtprofile;

    protected global::System.Web.UI.WebControls.Label lbladdress1;

    protected global::System.Web.UI.WebControls.TextBox txtaddressline1;

    protected global::System.Web.UI.WebControls.Label lblarea;

    protected global::System.Web.UI.WebControls.TextBox txtarea;

    protected global::System.Web.UI.WebControls.TextBox txtaddressline2;

    protected global::System.Web.UI.WebControls.Label lblcity;

    protected global::System.Web.UI.WebControls.TextBox txtcitydist;

    protected global::System.Web.UI.WebControls.Label lblState;

    protected global::System.Web.UI.WebControls.DropDownList ddlstate;

    protected global::System.Web.UI.WebControls.Label lblcountry;

    protected global::System.Web.UI.WebControls.TextBox txtcountry;

    protected global::System.Web.UI.WebControls.Label lblpincode;

    protected global::System.Web.UI.WebControls.TextBox txtpincode;

    protected global::System.Web.UI.WebControls.Label lbltelno1;

    protected global::System.Web.UI.WebControls.TextBox txtstdcode;

    protected global::System.Web.UI.WebControls.TextBox txttelno1;

    protected global::System.Web.UI.WebControls.Label lbltelno2;

    protected global::System.Web.UI.WebControls.TextBox txttelno2;

    protected global::System.Web.UI.WebControls.Label lblfax;

    protected global::System.Web.UI.WebControls.TextBox txtfaxno;

    protected global::System.Web.UI.WebControls.Label Label4;

    protected global::System.Web.UI.WebControls.TextBox txtEmailID;

    protected global::System.Web.UI.WebControls.Label lblwebsite;

    protected global::System.Web.UI.WebControls.TextBox txtwebsite;

    protected global::System.Web.UI.WebControls.Label lblkeyword;

    protected global::System.Web.UI.WebControls.TextBox txtkeyword;

    protected global::System.Web.UI.WebControls.GridView GridView1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Read at construction from the "connstr" entry. A missing entry throws
    /// NullReferenceException.
    /// </summary>
    private string StrConnection = System.Configuration.ConfigurationManager.ConnectionStrings["connstr"].ConnectionString;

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
        // Both tables are fetched on every request, but they are bound only when IsPostBack is
        // false.
        System.Data.DataTable dtcategory = DALCategory.fillcategoryddl();
        System.Data.DataTable dt = DALCategory.fillstates();
        // On postbacks the lists keep the items restored from view state, so rebinding is skipped.
        if ((this.IsPostBack == false)) {
            this.ddlcategory.DataSource = dtcategory;
            this.ddlcategory.DataTextField = "CategoryName";
            this.ddlcategory.DataValueField = "CategoryID";
            this.ddlcategory.DataBind();
            this.ddlstate.DataSource = dt;
            this.ddlstate.DataTextField = "statename";
            this.ddlstate.DataValueField = "stateid";
            this.ddlstate.DataBind();
        }
        // Null when the parameter is absent. Convert.ToInt32(null) returns 0, so both queries then
        // look for CompanyID=0, and non-numeric text throws FormatException.
        string id = this.Request.QueryString["CompanyID"];
        using (System.Data.SqlClient.SqlConnection objsqlcon = new System.Data.SqlClient.SqlConnection()) {
            objsqlcon.ConnectionString = StrConnection;
            objsqlcon.Open();
            // The integer's text is what gets concatenated. Example: "12" yields "...where
            // CompanyID=12".
            string strSql = ("Select * from PowerInfoBankCompany where CompanyID=" + Convert.ToInt32(id));
            string strquery = ("Select ExecutiveName,Designation,StdCode,BoardLine,DirectLine,Fax,Email from ExecutiveDetails where CompanyID=" + Convert.ToInt32(id));
            System.Data.SqlClient.SqlCommand objexeccmd = new System.Data.SqlClient.SqlCommand(strquery, objsqlcon);
            System.Data.SqlClient.SqlCommand objsqlcmd = new System.Data.SqlClient.SqlCommand(strSql, objsqlcon);
            System.Data.SqlClient.SqlDataReader objexecreader = objexeccmd.ExecuteReader();
            this.GridView1.DataSource = objexecreader;
            this.GridView1.DataBind();
            // Closed before the second reader is opened, since a SqlConnection without MARS
            // permits only one open reader.
            objexecreader.Close();
            System.Data.SqlClient.SqlDataReader objdatareader = objsqlcmd.ExecuteReader();
            // If no row matches, the fields keep their previous values. If several rows match, the
            // last one wins.
            while (objdatareader.Read()) {
                // Setting SelectedValue to a value that is not in the list throws
                // ArgumentOutOfRangeException.
                this.ddlcategory.SelectedValue = objdatareader["CategoryID"].ToString();
                // Column names such as "Nme" and "prof" must match the table. DBNull values become
                // empty strings through ToString.
                this.txtcompanyname.Text = objdatareader["Nme"].ToString();
                this.txtprofile.Text = objdatareader["prof"].ToString();
                this.txtaddressline1.Text = objdatareader["Address1"].ToString();
                this.txtaddressline2.Text = objdatareader["Address2"].ToString();
                this.txtarea.Text = objdatareader["Area"].ToString();
                this.txtcitydist.Text = objdatareader["CityDist"].ToString();
                // The "Stat" column is matched against the stateid values bound to ddlstate.
                this.ddlstate.SelectedValue = objdatareader["Stat"].ToString();
                this.txtcountry.Text = objdatareader["country"].ToString();
                this.txtpincode.Text = objdatareader["pin"].ToString();
                this.txtstdcode.Text = objdatareader["StdCode"].ToString();
                this.txttelno1.Text = objdatareader["Telno1"].ToString();
                this.txttelno2.Text = objdatareader["Telno2"].ToString();
                this.txtfaxno.Text = objdatareader["fax"].ToString();
                this.txtEmailID.Text = objdatareader["EmailID"].ToString();
                this.txtwebsite.Text = objdatareader["Website"].ToString();
                this.txtkeyword.Text = objdatareader["Keywords"].ToString();
            }
            objdatareader.Close();
            objsqlcon.Close();
        }
    }
}
