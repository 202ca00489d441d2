/*
 * Deletes categories that the user ticks in GridView1 and reports delete results in Label1.
 * btndelete_Click walks the rows, reads each checked row's data key and runs SqlDataSource1.Delete
 * once per row, with the CategoryID parameter set to that key. RowCreated adds client-side hover
 * handlers that swap CSS class names on data rows.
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
/// DeleteCategory 的摘要描述
/// </summary>
[CompilerGlobalScopeAttribute()]
public class DeleteCategory : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    protected global::System.Web.UI.WebControls.SiteMapPath SiteMapPath1;

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.Button btndel2;

    protected global::System.Web.UI.WebControls.GridView GridView1;

    protected global::System.Web.UI.WebControls.Button btndelete;

    protected global::System.Web.UI.WebControls.Label Label1;

    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
    }

    protected void GridView1_RowDeleted(object sender, GridViewDeletedEventArgs e) {
        // A null Exception means the delete succeeded.
        if ((e.Exception == null)) {
            this.Label1.Text = "Row deleted successfully.";
        }
        else {
            this.Label1.Text = "An error occurred while attempting to delete the row.";
            // Marks the error as handled so it does not propagate, and the page renders with the
            // message instead.
            e.ExceptionHandled = true;
        }
    }

    protected void btndelete_Click(object sender, EventArgs e) {
        foreach (GridViewRow rows in this.GridView1.Rows) {
            // FindControl returns null if a row has no control named "chkRows", and reading
            // Checked then throws NullReferenceException.
            CheckBox chkRows = ((CheckBox)(rows.FindControl("chkRows")));
            if ((chkRows.Checked == true)) {
                // DataKeys lines up with RowIndex and needs the grid's DataKeyNames to be set.
                // Example: a key of 5 becomes the string "5".
                int selectedRowValue = Convert.ToInt32(GridView1.DataKeys[rows.RowIndex].Value);
                // The same parameter object is reused for every checked row, so each Delete call
                // sees only the current row's ID.
                SqlDataSource1.DeleteParameters["CategoryID"].DefaultValue = selectedRowValue.ToString();
                SqlDataSource1.Delete();
            }
        }
    }

    protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e) {
        // Header, footer and pager rows are skipped, so only data rows change class on hover.
        if ((e.Row.RowType == DataControlRowType.DataRow)) {
            e.Row.Attributes.Add("onmouseover", "this.className='highlight'");
            e.Row.Attributes.Add("onmouseout", "this.className='normal'");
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
