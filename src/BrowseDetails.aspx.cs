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
        System.Data.DataTable C = DALCategory.fillcategoryddl();
        System.Data.DataTable dt = DALCategory.fillstates();
        if ((this.IsPostBack == false)) {
            this.ddlcategory.DataSource = C;
            this.ddlcategory.DataTextField = "CategoryName";
            this.ddlcategory.DataValueField = "CategoryID";
            this.ddlcategory.DataBind();
            this.ddlstate.DataSource = dt;
            this.ddlstate.DataTextField = "statename";
            this.ddlstate.DataValueField = "stateid";
            this.ddlstate.DataBind();
        }
        string id = this.Request.QueryString["CompanyID"];
        using (System.Data.SqlClient.SqlConnection objsqlcon = new System.Data.SqlClient.SqlConnection()) {
            objsqlcon.ConnectionString = StrConnection;
            objsqlcon.Open();
            string strSql = ("Select * from PowerInfoBankCompany where CompanyID=" + Convert.ToInt32(id));
            string strquery = ("Select ExecutiveName,Designation,StdCode,BoardLine,DirectLine,Fax,Email from ExecutiveDetails where CompanyID=" + Convert.ToInt32(id));
            System.Data.SqlClient.SqlCommand obj = new System.Data.SqlClient.SqlCommand(strquery, objsqlcon);
            System.Data.SqlClient.SqlCommand objsqlcmd = new System.Data.SqlClient.SqlCommand(strSql, objsqlcon);
            System.Data.SqlClient.SqlDataReader oobj = obj.ExecuteReader();
            this.GridView1.DataSource = oobj;
            this.GridView1.DataBind();
            oobj.Close();
            System.Data.SqlClient.SqlDataReader objdatarader;
            objdatarader = objsqlcmd.ExecuteReader();
            while (objdatarader.Read()) {
                int a = Convert.ToInt32(objdatarader["CategoryID"].ToString());
                this.ddlcategory.SelectedValue = a.ToString();
                string b = objdatarader["Nme"].ToString();
                this.txtcompanyname.Text = b;
                b = objdatarader["prof"].ToString();
                this.txtprofile.Text = b;
                b = objdatarader["Address1"].ToString();
                this.txtaddressline1.Text = b;
                b = objdatarader["Address2"].ToString();
                this.txtaddressline2.Text = b;
                b = objdatarader["Area"].ToString();
                this.txtarea.Text = b;
                b = objdatarader["CityDist"].ToString();
                this.txtcitydist.Text = b;
                a = Convert.ToInt32(objdatarader["Stat"].ToString());
                this.ddlstate.SelectedValue = a.ToString();
                b = objdatarader["country"].ToString();
                this.txtcountry.Text = b;
                b = objdatarader["pin"].ToString();
                this.txtpincode.Text = b;
                b = objdatarader["StdCode"].ToString();
                this.txtstdcode.Text = b;
                b = objdatarader["Telno1"].ToString();
                this.txttelno1.Text = b;
                b = objdatarader["Telno2"].ToString();
                this.txttelno2.Text = b;
                b = objdatarader["fax"].ToString();
                this.txtfaxno.Text = b;
                b = objdatarader["EmailID"].ToString();
                this.txtEmailID.Text = b;
                b = objdatarader["Website"].ToString();
                this.txtwebsite.Text = b;
                b = objdatarader["Keywords"].ToString();
                this.txtkeyword.Text = b;
            }
            objdatarader.Close();
            objsqlcon.Close();
        }
    }
}
