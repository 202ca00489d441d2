/// <summary>
/// One executive of a company.
/// </summary>
public class Executives
{
    public int _CompanyID;
    public string _ExecutiveName;
    public string _Designation;
    public int _StdCode;
    public string _BoardLine;
    public string _DirectLine;
    public string _Fax;
    public string _Email;
}
