/// <summary>
/// A company as the PowerInfoBank form enters it.
/// </summary>
public class CompanyEntity
{
    /// <summary>
    /// Each field is stored by DALCategory.insertcompanydetails in a PowerInfoBankCompany column,
    /// some under other names: _Name in Nme, _Profile in prof, _State in Stat, _PinCode in pin.
    /// </summary>
    public int _CategoryID;
    public string _Name;
    public string _Profile;
    public string _Address1;
    public string _Address2;
    public string _Area;
    public string _CityDist;
    public string _State;
    public string _Country;
    public int _PinCode;
    public int _StdCode;
    public string _TelNo1;
    public string _TelNo2;
    public string _Fax;
    public string _EmailID;
    public string _Website;
    public string _Keywords;
}
