/// <summary>
/// Tutorial step contract: setup, appear and complete checks, then show and hide.
/// </summary>
public interface ITutorialElement
{
    void initialize();
    bool appear_condition();
    bool complete_condition();
    void show();
    void hide();
}
