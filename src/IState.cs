/// <summary>
/// State contract with enter and exit hooks, plus messages keyed by enum and carrying arguments.
/// </summary>
public interface IState
{
	void on_enter();
	void on_exit();
	void on_message(System.Enum message, params object[] args);
}
