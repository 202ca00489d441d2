/*
 * Reads the category and state lists into DataTables and inserts categories, companies and
 * executives, each insert returning the new row's identity. Each call opens its own connection
 * from the connstr connection string. Fill lets SqlDataAdapter open and close that connection.
 * Insert builds one parameterized INSERT from alternating column names and values, and reads
 * SCOPE_IDENTITY() in the same batch.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// Data access for the categories, the states, the companies and their executives.
/// </summary>
public class DALCategory
{
    /// <summary>
    /// Read once, on first use of the class; a missing connstr entry makes that first use throw a
    /// TypeInitializationException.
    /// </summary>
    private static string StrConnection = ConfigurationManager.ConnectionStrings["connstr"].ConnectionString;

    private static DataTable Fill(string strSql)
    {
        DataTable dt = new DataTable();
        new SqlDataAdapter(strSql, StrConnection).Fill(dt);
        return dt;
    }

    // Inserts one row from column name/value pairs and returns its new identity.
    private static int Insert(string table, params object[] columns)
    {
        SqlCommand cmd = new SqlCommand();
        string names = "", values = "";
        // columns alternates name and value: for insertcategory("Tools") it is {"CategoryName",
        // "Tools"}, giving names "CategoryName", values "@CategoryName" and a parameter
        // @CategoryName set to "Tools".
        for (int i = 0; i < columns.Length; i += 2)
        {
            names += (i == 0 ? "" : ",") + columns[i];
            values += (i == 0 ? "@" : ",@") + columns[i];
            cmd.Parameters.AddWithValue("@" + columns[i], columns[i + 1]);
        }
        // Only the values are parameters; the table and column names go into the text as given.
        cmd.CommandText = "Insert into " + table + " (" + names + ") values (" + values + "); Select SCOPE_IDENTITY()";
        using (cmd.Connection = new SqlConnection(StrConnection))
        {
            cmd.Connection.Open();
            return Convert.ToInt32(cmd.ExecuteScalar());
        }
    }

    public static DataTable fillcategoryddl()
    {
        return Fill("Select CategoryID, CategoryName from Category");
    }

    public static DataTable fillstates()
    {
        return Fill("Select stateid, statename from States");
    }

    public static int GetCategoryID()
    {
        // MAX over an empty table gives one row holding NULL, which is returned as 0.
        object id = Fill("Select MAX(CategoryID) from Category").Rows[0][0];
        return id == DBNull.Value ? 0 : Convert.ToInt32(id);
    }

    public static int insertcategory(string categoryname)
    {
        return Insert("Category", "CategoryName", categoryname);
    }

    public int insertcompanydetails(CompanyEntity objcmp)
    {
        return Insert("PowerInfoBankCompany", "CategoryID", objcmp._CategoryID, "Nme", objcmp._Name, "prof", objcmp._Profile,
            "Address1", objcmp._Address1, "Address2", objcmp._Address2, "Area", objcmp._Area, "CityDist", objcmp._CityDist,
            "Stat", objcmp._State, "country", objcmp._Country, "pin", objcmp._PinCode, "StdCode", objcmp._StdCode,
            "Telno1", objcmp._TelNo1, "Telno2", objcmp._TelNo2, "fax", objcmp._Fax, "EmailID", objcmp._EmailID,
            "Website", objcmp._Website, "Keywords", objcmp._Keywords);
    }

    public int insertexecutive(Executives objexec)
    {
        return Insert("ExecutiveDetails", "CompanyID", objexec._CompanyID, "ExecutiveName", objexec._ExecutiveName,
            "Designation", objexec._Designation, "StdCode", objexec._StdCode, "BoardLine", objexec._BoardLine,
            "DirectLine", objexec._DirectLine, "Fax", objexec._Fax, "Email", objexec._Email);
    }
}
