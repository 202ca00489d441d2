/*
 * Collects a company record plus a variable number of executive contacts and saves them through
 * DALCategory. The executive grid is backed by a DataTable kept in ViewState["CurrentTable"],
 * which SetInitialRow creates on the first request. AddNewRowToGrid copies the grid's textboxes
 * into that table and appends a row, SetPreviousData writes the table back into the textboxes
 * after a rebind, and ImageButton1_Click removes a row. The table is offset by one from the grid:
 * table row 0 is a placeholder and table row k+1 holds grid row k, which is why saving skips the
 * first table row. Gridview1_RowCreated reads the same table to decide which remove buttons to
 * hide.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;

public partial class PowerInfoBank : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ddlcategory.Focus();
        if (!this.Page.IsPostBack)
        {
            SetInitialRow();
        }

        DataTable dt1 = DALCategory.fillcategoryddl();
        DataTable dt2 = DALCategory.fillstates();
        // The dropdowns are bound only on the initial request. On a postback their items and
        // selection come back from view state, and a DataBind here would reset the category and
        // state that btnsave_Click reads.
        if (!IsPostBack)
        {
            ddlcategory.DataSource = dt1;
            ddlcategory.DataTextField = "CategoryName";
            ddlcategory.DataValueField = "CategoryID";
            ddlcategory.DataBind();

            ddlstate.DataSource = dt2;
            ddlstate.DataTextField = "statename";
            ddlstate.DataValueField = "stateid";
            ddlstate.DataBind();

        }


    }
    /// <summary>
    /// Builds the one-row starting table: a placeholder row with Executiveid 1 and blank values. It
    /// becomes table row 0 and is never filled from the grid or saved.
    /// </summary>
    private void SetInitialRow()
    {

        DataTable dt = new DataTable();
        DataRow dr = null;
        dt.Columns.Add(new System.Data.DataColumn("Executiveid", typeof(int)));
        dt.Columns.Add(new System.Data.DataColumn("Executivename", typeof(string)));
        dt.Columns.Add(new System.Data.DataColumn("Designation", typeof(string)));
        dt.Columns.Add(new System.Data.DataColumn("Stdcode", typeof(string)));
        dt.Columns.Add(new System.Data.DataColumn("Boardline", typeof(string)));
        dt.Columns.Add(new System.Data.DataColumn("Directline", typeof(string)));
        dt.Columns.Add(new System.Data.DataColumn("Fax", typeof(string)));
        dt.Columns.Add(new System.Data.DataColumn("Email", typeof(string)));

        dr = dt.NewRow();

        dr["Executiveid"] = 1;
        dr["Executivename"] = string.Empty;
        dr["Designation"] = string.Empty;
        dr["Stdcode"] = 0;
        dr["Boardline"] = string.Empty;
        dr["Directline"] = string.Empty;
        dr["Fax"] = string.Empty;
        dr["Email"] = string.Empty;


        dt.Rows.Add(dr);

        // Stored before DataBind because Gridview1_RowCreated reads this table while the grid rows
        // are being created.
        ViewState["CurrentTable"] = dt;

        GridView1.DataSource = dt;
        GridView1.DataBind();
    }
    /// <summary>
    /// Copies every grid row's textboxes into the table shifted down by one, then appends one row
    /// so the rebound grid shows an extra line. With three table rows, grid rows 0 and 1 overwrite
    /// table rows 1 and 2, grid row 2 fills a new row with Executiveid 4, and the table grows to
    /// four rows.
    /// </summary>
    private void AddNewRowToGrid()
    {
        int rowIndex = 0;

        if (ViewState["CurrentTable"] != null)
        {
            DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
            DataRow drCurrentRow = null;

            if (dtCurrentTable.Rows.Count > 0)
            {
                // Runs Rows.Count times with i one ahead of rowIndex; the count stays fixed during
                // the loop because the new row is only added after it.
                for (int i = 1; i <= dtCurrentTable.Rows.Count; i++)
                {
                    TextBox txtexecname = (TextBox)GridView1.Rows[rowIndex].Cells[1].FindControl("txtexecname");
                    TextBox txtexecdesignation = (TextBox)GridView1.Rows[rowIndex].Cells[2].FindControl("txtexecdesignation");
                    TextBox txtstdcode = (TextBox)GridView1.Rows[rowIndex].Cells[3].FindControl("txtstdcode");
                    TextBox txtboardline = (TextBox)GridView1.Rows[rowIndex].Cells[4].FindControl("txtboardline");
                    TextBox txtdirectline = (TextBox)GridView1.Rows[rowIndex].Cells[5].FindControl("txtdirectline");
                    TextBox txtfax = (TextBox)GridView1.Rows[rowIndex].Cells[6].FindControl("txtfax");
                    TextBox txtemail = (TextBox)GridView1.Rows[rowIndex].Cells[7].FindControl("txtemail");

                    // Only the final pass, where i equals the row count, gets a detached NewRow;
                    // that is the row appended after the loop.
                    drCurrentRow = i < dtCurrentTable.Rows.Count ? dtCurrentTable.Rows[i] : dtCurrentTable.NewRow();
                    // Ids are rewritten from position on every add, so a gap left by
                    // ImageButton1_Click closes on the next add.
                    drCurrentRow["Executiveid"] = i + 1;
                    drCurrentRow["Executivename"] = txtexecname.Text;
                    drCurrentRow["Designation"] = txtexecdesignation.Text;
                    drCurrentRow["Stdcode"] = txtstdcode.Text;
                    drCurrentRow["Boardline"] = txtboardline.Text;
                    drCurrentRow["Directline"] = txtdirectline.Text;
                    drCurrentRow["Fax"] = txtfax.Text;
                    drCurrentRow["Email"] = txtemail.Text;

                    rowIndex++;
                }

                dtCurrentTable.Rows.Add(drCurrentRow);
                ViewState["CurrentTable"] = dtCurrentTable;


                // After rebinding, SetPreviousData writes the stored values into every grid row
                // except the last, which is left as bound.
                GridView1.DataSource = dtCurrentTable;
                GridView1.DataBind();
            }
        }
        else
        {
            // When the table is missing nothing is added, and the SetPreviousData call below also
            // does nothing because it checks the same key.
            Response.Write("ViewState is null");
        }


        SetPreviousData();
    }
    /// <summary>
    /// Writes table row i into grid row i-1 for i from 1 to Count-1, undoing the offset; the last
    /// grid row has no table row behind it and is left as bound. With four table rows, grid rows 0
    /// to 2 receive table rows 1 to 3.
    /// </summary>
    private void SetPreviousData()
    {
        int rowIndex = 0;
        if (ViewState["CurrentTable"] != null)
        {
            DataTable dt = (DataTable)ViewState["CurrentTable"];
            if (dt.Rows.Count > 0)
            {
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    TextBox txtexecname = (TextBox)GridView1.Rows[rowIndex].Cells[1].FindControl("txtexecname");
                    TextBox txtexecdesignation = (TextBox)GridView1.Rows[rowIndex].Cells[2].FindControl("txtexecdesignation");
                    TextBox txtstdcode = (TextBox)GridView1.Rows[rowIndex].Cells[3].FindControl("txtstdcode");
                    TextBox txtboardline = (TextBox)GridView1.Rows[rowIndex].Cells[4].FindControl("txtboardline");
                    TextBox txtdirectline = (TextBox)GridView1.Rows[rowIndex].Cells[5].FindControl("txtdirectline");
                    TextBox txtfax = (TextBox)GridView1.Rows[rowIndex].Cells[6].FindControl("txtfax");
                    TextBox txtemail = (TextBox)GridView1.Rows[rowIndex].Cells[7].FindControl("txtemail");

                    txtexecname.Text = dt.Rows[i]["Executivename"].ToString();
                    txtexecdesignation.Text = dt.Rows[i]["Designation"].ToString();
                    txtstdcode.Text = dt.Rows[i]["Stdcode"].ToString();
                    txtboardline.Text = dt.Rows[i]["Boardline"].ToString();
                    txtdirectline.Text = dt.Rows[i]["Directline"].ToString();
                    txtfax.Text = dt.Rows[i]["Fax"].ToString();
                    txtemail.Text = dt.Rows[i]["Email"].ToString();

                    rowIndex++;
                }
            }
        }
    }


    /// <summary>
    /// Stops with a message in lblerror when validation fails. Otherwise it first calls
    /// AddNewRowToGrid so text typed in the last grid row reaches the table, then inserts the
    /// company and one executive per captured row.
    /// </summary>
    protected void btnsave_Click(object sender, EventArgs e)
    {
        if (this.Page.IsValid)
        {
            lblerror.Text = "Page is Valid";
        }
        else
        {
            lblerror.Text = "The fields are empty";
            return;
        }
        AddNewRowToGrid();

        CompanyEntity objcmp = new CompanyEntity();
        

        // DropDownList.Text returns the selected value, here the bound CategoryID; Convert.ToInt32
        // throws if it is empty or not numeric.
        objcmp._CategoryID = Convert.ToInt32(ddlcategory.Text.Trim());
        objcmp._Name = txtcompanyname.Text.Trim();
        objcmp._Profile = txtprofile.Text.Trim();
        objcmp._Address1 = txtaddressline1.Text.Trim();
        objcmp._Address2 = txtaddressline2.Text.Trim();
        objcmp._Area = txtarea.Text.Trim();
        objcmp._CityDist = txtcitydist.Text.Trim();
        objcmp._State = ddlstate.Text.Trim();
        objcmp._Country = txtcountry.Text.Trim();
        // TryParse leaves the field at 0 when the text is empty or not a number.
        int.TryParse(txtpincode.Text.Trim(), out objcmp._PinCode);
        // This is the page-level txtstdcode for the company, not the per-row textboxes of the same
        // ID inside the grid.
        int.TryParse(txtstdcode.Text.Trim(), out objcmp._StdCode);
        objcmp._TelNo1 = txttelno1.Text.Trim();
        objcmp._TelNo2 = txttelno2.Text.Trim();
        objcmp._Fax = txtfaxno.Text.Trim();
        objcmp._EmailID = txtEmailID.Text.Trim();
        objcmp._Website = txtwebsite.Text.Trim();
        objcmp._Keywords = txtkeyword.Text.Trim();

        DALCategory objdb = new DALCategory();
        // companyid becomes the company key on every executive inserted below and decides the
        // final message.
        int companyid = objdb.insertcompanydetails(objcmp);

        DataTable dt1 = (DataTable)ViewState["CurrentTable"];
        int count = 1;
        // count only marks the first row: it is 1 for table row 0, the placeholder, which is
        // skipped, and 2 for all later rows.
        foreach (DataRow gdr in dt1.Rows)
        {
            if (count == 1)
            {
             count++;
            }
            else
            {
                Executives execmp = new Executives();
                execmp._CompanyID = companyid;
                execmp._ExecutiveName = gdr["Executivename"].ToString();
                execmp._Designation = gdr["Designation"].ToString();
                // A blank or non-numeric STD code is stored as 0.
                int.TryParse(gdr["Stdcode"].ToString(), out execmp._StdCode);
                execmp._BoardLine = gdr["Boardline"].ToString();
                execmp._DirectLine = gdr["Directline"].ToString();
                execmp._Fax = gdr["Fax"].ToString();
                execmp._Email = gdr["Email"].ToString();

                objdb.insertexecutive(execmp);
            }
        }
        // A companyid of 0 is treated as a failed company insert.
        if (companyid != 0)
        {
            lblmessage.Text = "Successfully Submitted";
        }
        else
        {
            lblmessage.Text = "Check for the Errors";
        }

    }

    /// <summary>
    /// Maps the clicked button's grid row to its table row through the one-row offset, so clicking
    /// grid row 0 removes table row 1. A row is removed only when the table has more than one row
    /// and the clicked row is not the last grid row, which has no table row of its own. The grid is
    /// rebound and refilled in either case.
    /// </summary>
    protected void ImageButton1_Click(object sender, EventArgs e)
    {
        ImageButton lnkRemove = (ImageButton)sender;
        GridViewRow gvrow = (GridViewRow)lnkRemove.NamingContainer;
        int rowID = gvrow.RowIndex + 1;
        if (ViewState["CurrentTable"] != null)
        {

            DataTable dt = (DataTable)ViewState["CurrentTable"];
            if (dt.Rows.Count > 1)
            {
                if (gvrow.RowIndex < dt.Rows.Count - 1)
                {
                    //Remove the Selected Row data
                    dt.Rows.Remove(dt.Rows[rowID]);
                }
            }

            //Store the current data in ViewState for future reference
            ViewState["CurrentTable"] = dt;

            //Re bind the GridView for the updated data
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }

        //Set Previous Data on Postbacks
        SetPreviousData();
    }
    /// <summary>
    /// Fires for every row created during DataBind and when the grid is rebuilt on postback, so
    /// ViewState["CurrentTable"] must already exist. It hides the remove button on the last data
    /// row when the table has several rows, and on the only row when it has one, matching the rows
    /// ImageButton1_Click will not remove.
    /// </summary>
    protected void Gridview1_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataTable dt = (DataTable)ViewState["CurrentTable"];

            ImageButton lb = (ImageButton)e.Row.FindControl("ImageButton1");
            if (lb != null)
            {
                if (dt.Rows.Count > 1)
                {
                    if (e.Row.RowIndex == dt.Rows.Count - 1)
                    {
                        lb.Visible = false;
                    }
                }
                else
                {
                    lb.Visible = false;
                }
            }
        }
    }
    /// <summary>
    /// Captures the current textboxes and appends a blank grid row.
    /// </summary>
    protected void BTNADD_Click(object sender, EventArgs e)
    {
        AddNewRowToGrid();
    }
    /// <summary>
    /// Redirecting to the page itself starts a request that is not a postback, so Page_Load
    /// rebuilds the one-row table and rebinds both dropdowns, discarding everything entered.
    /// </summary>
    protected void btnreset_Click(object sender, EventArgs e)
    {
        Response.Redirect("PowerInfoBank.aspx");
    }
}
