/// <summary>
/// Rules for categories: a name holding ".com" or ".ru" is not saved.
/// </summary>
public class BALCategory
{
    public static int insert(string categoryname)
    {
        if (categoryname.Contains(".com") || categoryname.Contains(".ru"))
        {
            return 0;
        }
        return DALCategory.insertcategory(categoryname);
    }
}
