/// <summary>
/// Plain (non-MonoBehaviour) singleton base: the first read of Instance creates the one T with
/// its public parameterless constructor.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T mInstance;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new T();
            }
            return mInstance;
        }
    }
}
