/// <summary>
/// Plain singleton: Instance is made on first use, so T.Instance and XSingleton&lt;T&gt;.Instance are
/// the same object.
/// </summary>
public class XSingleton<T> where T : new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
