/// <summary>
/// Adds an error message to the request code and permission inherited from CheckEventArgs.
/// </summary>
public class ErrorEventArgs : CheckEventArgs {
    public string message {get;set;} 
}
