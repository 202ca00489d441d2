/*
 * Provides a menu page with four hyperlinks. Three click handlers each redirect to one of the
 * category pages: add, edit or delete. Response.Redirect(string) ends the current response, so
 * nothing placed after a redirect in these handlers would run.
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
/// Summary description for MenuPage2
/// </summary>
[CompilerGlobalScopeAttribute()]
public class MenuPage2 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.SiteMapPath SiteMapPath1;

    protected global::System.Web.UI.WebControls.HyperLink HyperLink1;

    protected global::System.Web.UI.WebControls.HyperLink HyperLink2;

    protected global::System.Web.UI.WebControls.HyperLink HyperLink3;

    protected global::System.Web.UI.WebControls.HyperLink HyperLink4;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
    }

    protected void LinkButton1_Click(object sender, EventArgs e) {
        // Sends the browser to the page that adds a category.
        Response.Redirect("AddCategory.aspx");
    }

    protected void LinkButton2_Click(object sender, EventArgs e) {
        // Sends the browser to the page that edits categories.
        Response.Redirect("EditCategories.aspx");
    }

    protected void LinkButton3_Click(object sender, EventArgs e) {
        // Sends the browser to the page that deletes categories.
        Response.Redirect("DeleteCategories.aspx");
    }

    /// <summary>
    /// Casts the request's profile to DefaultProfile, and the cast throws InvalidCastException if
    /// the type differs.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Returns the HttpApplication instance serving the request.
    /// </summary>
    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
}
