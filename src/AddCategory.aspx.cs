/*
 * Shows a proposed ID for a new category and saves a category name that the user types in. On
 * every request, postbacks included, Page_Load sets the ID box to one more than
 * DALCategory.GetCategoryID returns. btnsave_Click passes the trimmed name to BALCategory.insert.
 * A zero result shows a message; any other result clears the name box and moves the ID box up by
 * one.
 */
using System;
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
/// AddCategory 的摘要描述
/// </summary>
[CompilerGlobalScopeAttribute()]
public class AddCategory : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.SiteMapPath SiteMapPath1;

    protected global::System.Web.UI.WebControls.Label lblcategoryID;

    protected global::System.Web.UI.WebControls.TextBox txtcategoryid;

    protected global::System.Web.UI.WebControls.Label lblcategoryname;

    protected global::System.Web.UI.WebControls.TextBox txtcategoryname;

    protected global::System.Web.UI.WebControls.Button btnsave;

    protected global::System.Web.UI.WebControls.Label lblmessage;

    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        int category;
        // Runs before btnsave_Click on a postback, so the click always starts from the freshly
        // computed ID. Example: if 7 is returned, the box shows 8.
        category = DALCategory.GetCategoryID();
        txtcategoryid.Text = Convert.ToString(category + 1);
    }

    protected void btnsave_Click(object sender, EventArgs e) {
        string categoryname = txtcategoryname.Text.Trim();
        int result = BALCategory.insert(categoryname);
        // Zero is treated as a rejected name, and the typed name stays in the box.
        if ((result == 0)) {
            lblmessage.Text = "\'.com .ru not allowed\'";
        }
        else {
            txtcategoryname.Text = " ";
            // Convert.ToInt32 throws FormatException if the box does not hold an integer. With
            // Page_Load having set 8 on this postback, a successful save leaves 9.
            txtcategoryid.Text = (Convert.ToInt32(txtcategoryid.Text) + 1).ToString();
            lblmessage.Text = "";
        }
    }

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
}
