/// <summary>
/// Event data naming a permission and the request code it belongs to.
/// </summary>
public class CheckEventArgs: System.EventArgs {
 
 	public int requestCode { get;set;}

	public string permission { get; set;}

}
