/// <summary>
/// Lets callers read the current stage and wave numbers as ints.
/// </summary>
public interface IStageGetter
{
    int get_current_stage();
    int get_current_wave();
}
