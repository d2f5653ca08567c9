//  MonoBehaviour 상속하지 않을 경우
public abstract class CSingleton<T> where T : class, new()
{
    /// <summary>
    /// Created with new T() on the first read of Instance, then the same object is returned.
    /// </summary>
    private static T instance;

    protected CSingleton() { }

    public static T Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new T();
            }

            return instance;
        }
    }
}
