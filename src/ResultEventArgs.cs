/*
 * Carries a request code together with two permission arrays, denined and granted.
 */
using System;
 
public class ResultEventArgs: EventArgs { 

	public int requestCode { get;set;}

	public string[] denined { get;set;} 

	public string[] granted {get;set;}
}
