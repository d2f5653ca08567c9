/// <summary>
/// Two callbacks an item implements, one on fast instantiation and one on destruction.
/// </summary>
public interface IFastPoolItem
{
    void OnFastInstantiate();
    void OnFastDestroy();
}
